/*
 * Exercises the account pages over HTTP against the running site, one Browser per user. Most tests
 * register a fresh, uniquely named user, whose cookie keeps them signed in. They then check the
 * resulting page for a stack heading, a refusal message, or the "Log off" link that only signed-in
 * pages show. The two helpers post the register and change-password forms with the field names the
 * controller actions bind.
 */
using Xunit;

namespace MyStack.Tests
{
    public class AccountTests
    {
        [Fact]
        public void RegisterReachesYourOwnStackThatTakesPushes()
        {
            var browser = new Browser();
            string name;
            // Registering redirects to the stack page already signed in.
            string page = browser.Register(out name);
            Assert.Contains("<h2>" + name + "'s stack</h2>", page);
            // The push is accepted only because the registration cookie is still held.
            Assert.Contains("A first story", browser.Post("Stack/Push", "Title", "A first story", "Content", "Text"));
        }

        [Fact]
        public void LogOffThenLogOnGoesToReturnUrl()
        {
            var browser = new Browser();
            string name;
            browser.Register(out name);
            // Once the cookie is dropped, the home page has no "Log off" link.
            Assert.DoesNotContain("Log off", browser.Get("Account/LogOff"));
            // returnUrl is an encoded "/Stack", so LogOn redirects there instead of to Home/Index.
            string page = browser.Post("Account/LogOn?returnUrl=%2FStack", "userName", name, "password", Browser.Password);
            Assert.Contains("<h2>" + name + "'s stack</h2>", page);
            Assert.Contains("Log off", page);
        }

        [Fact]
        public void ChangedPasswordLogsOnAndTheOldOneNoMore()
        {
            var browser = new Browser();
            string name;
            browser.Register(out name);
            Assert.Contains("Your password has been changed.", ChangePassword(browser, Browser.Password, "secret2", "secret2"));
            browser.Get("Account/LogOff");
            // The old password is now refused by ValidateUser, whose message contains "incorrect".
            Assert.Contains("incorrect", browser.Post("Account/LogOn", "userName", name, "password", Browser.Password));
            Assert.Contains("Log off", browser.Post("Account/LogOn", "userName", name, "password", "secret2"));
        }

        [Fact]
        public void RegisterRefusalsSayWhy()
        {
            string name;
            // This supplies an already taken name for the duplicate check at the end.
            new Browser().Register(out name);
            Assert.Contains("You must specify a user name.", Register("", Browser.Password, Browser.Password));
            Assert.Contains("You must specify a password of 6 or more characters.", Register(name + "x", "abc", "abc"));
            // These refusals stop before CreateUser, so name + "x" is never actually registered.
            Assert.Contains("The password and its confirmation do not match.", Register(name + "x", Browser.Password, "other1"));
            Assert.Contains("That user name is already taken.", Register(name, Browser.Password, Browser.Password));
        }

        [Fact]
        public void LogOnAndChangePasswordRefusalsSayWhy()
        {
            var browser = new Browser();
            string name;
            browser.Register(out name);
            // [Authorize] sends an anonymous browser to the log-on page.
            Assert.Contains("<h2>Log on</h2>", new Browser().Get("Account/ChangePassword"));
            // An empty password gets the first message, and ValidateUser is not called.
            Assert.Contains("You must specify a user name and a password.", new Browser().Post("Account/LogOn", "userName", name, "password", ""));
            Assert.Contains("The user name or password provided is incorrect.", new Browser().Post("Account/LogOn", "userName", name, "password", "wrong1"));
            Assert.Contains("The current password is incorrect.", ChangePassword(browser, "wrong1", "secret2", "secret2"));
            // The mismatch is refused before membership is asked, so the password stays unchanged.
            Assert.Contains("The password and its confirmation do not match.", ChangePassword(browser, Browser.Password, "secret2", "other1"));
        }

        /// <summary>
        /// Each call uses a fresh anonymous Browser, so no earlier cookie takes part.
        /// </summary>
        private static string Register(string userName, string password, string confirmPassword)
        {
            return new Browser().Post("Account/Register", "userName", userName, "email", "someone@example.org",
                "password", password, "confirmPassword", confirmPassword);
        }

        /// <summary>
        /// Uses the given browser, so its sign-in cookie satisfies [Authorize].
        /// </summary>
        private static string ChangePassword(Browser browser, string currentPassword, string newPassword, string confirmPassword)
        {
            return browser.Post("Account/ChangePassword", "currentPassword", currentPassword,
                "newPassword", newPassword, "confirmPassword", confirmPassword);
        }
    }
}
