/*
 * Thin adapter over ASP.NET forms authentication: signing in issues the auth cookie, optionally
 * persistent, and signing out removes it.
 */
using System.Web;
using System.Web.Security;

namespace MyStack.Controllers
{
    public class FormsAuthenticationService : IFormsAuthentication
    {
        public void SignIn(string userName, bool createPersistentCookie)
        {
            FormsAuthentication.SetAuthCookie(userName, createPersistentCookie);
        }

        public void SignOut()
        {
            FormsAuthentication.SignOut();
        }
    }
}
