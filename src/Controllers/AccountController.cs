/*
 * Serves the log-on, log-off, registration and password-change pages, and reaches forms
 * authentication and membership only through the FormsAuth and MembershipService interfaces. Each
 * POST action gathers its refusals in ModelState under the "_FORM" key and shows its view again
 * while any are present. Otherwise it signs the user in with a non-persistent cookie and
 * redirects. Registration writes to two stores: after membership accepts the account,
 * MyStackRepository records a User of the same name and creates that user's stack, and only then
 * is the user signed in.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using MyStack.Models;

namespace MyStack.Controllers
{
    public class AccountController : Controller
    {
        /// <summary>
        /// Chains to the injecting constructor with the concrete forms-authentication and
        /// membership services.
        /// </summary>
        public AccountController()
            : this(new FormsAuthenticationService(), new AccountMembershipService())
        {
        }

        public AccountController(IFormsAuthentication formsAuth, IMembershipService membershipService)
        {
            FormsAuth = formsAuth;
            MembershipService = membershipService;
        }

        public IFormsAuthentication FormsAuth { get; private set; }

        public IMembershipService MembershipService { get; private set; }

        //
        // GET: /Account/LogOn

        public ActionResult LogOn()
        {
            return View();
        }

        //
        // POST: /Account/LogOn

        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult LogOn(string userName, string password, string returnUrl)
        {
            // The emptiness check runs first, so ValidateUser is called only when both values are
            // present, and at most one of the two errors is added.
            if (String.IsNullOrEmpty(userName) || String.IsNullOrEmpty(password))
                ModelState.AddModelError("_FORM", "You must specify a user name and a password.");
            else if (!MembershipService.ValidateUser(userName, password))
                ModelState.AddModelError("_FORM", "The user name or password provided is incorrect.");

            // Any error from the checks above leaves the user signed out, on the same page.
            if (!ModelState.IsValid)
                return View();

            FormsAuth.SignIn(userName, false);
            if (!String.IsNullOrEmpty(returnUrl))
                return Redirect(returnUrl);
            return RedirectToAction("Index", "Home");
        }

        //
        // GET: /Account/LogOff

        public ActionResult LogOff()
        {
            FormsAuth.SignOut();
            return RedirectToAction("Index", "Home");
        }

        //
        // GET: /Account/Register

        public ActionResult Register()
        {
            ViewData["PasswordLength"] = MembershipService.MinPasswordLength;
            return View();
        }

        //
        // POST: /Account/Register

        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult Register(string userName, string email, string password, string confirmPassword)
        {
            // This is set before any early return, so every redisplay of the form can show the
            // minimum.
            ViewData["PasswordLength"] = MembershipService.MinPasswordLength;

            // A missing name adds an error but does not return. ValidatePassword then returns
            // ModelState.IsValid, which is now false, so even a good password stops before
            // CreateUser.
            if (String.IsNullOrEmpty(userName))
                ModelState.AddModelError("_FORM", "You must specify a user name.");
            if (!ValidatePassword(password, confirmPassword))
                return View();

            MembershipCreateStatus status = MembershipService.CreateUser(userName, password, email);
            if (status != MembershipCreateStatus.Success)
            {
                // Only a duplicate name gets its own wording. Any other status is named in the
                // message, as in "The user could not be created: InvalidEmail."
                ModelState.AddModelError("_FORM", status == MembershipCreateStatus.DuplicateUserName
                    ? "That user name is already taken." : "The user could not be created: " + status + ".");
                return View();
            }

            // The MyStack user and its stack
            MyStackRepository db = new MyStackRepository();
            User user = new User();
            user.Name = userName;
            // CreateStack is given what RegisterUser returns, so the user row exists before its
            // stack.
            db.CreateStack(db.RegisterUser(user));

            FormsAuth.SignIn(userName, false);
            return RedirectToAction("Index", "Stack");
        }

        //
        // GET: /Account/ChangePassword

        [Authorize]
        public ActionResult ChangePassword()
        {
            ViewData["PasswordLength"] = MembershipService.MinPasswordLength;
            return View();
        }

        //
        // POST: /Account/ChangePassword

        [Authorize, AcceptVerbs(HttpVerbs.Post)]
        public ActionResult ChangePassword(string currentPassword, string newPassword, string confirmPassword)
        {
            ViewData["PasswordLength"] = MembershipService.MinPasswordLength;

            if (ValidatePassword(newPassword, confirmPassword))
            {
                // User here is the controller's signed-in principal, not the User model.
                // [Authorize] ensures there is a name, and a null current password reaches
                // membership as an empty string.
                if (MembershipService.ChangePassword(User.Identity.Name, currentPassword ?? "", newPassword))
                    ViewData["Message"] = "Your password has been changed.";
                else
                    ModelState.AddModelError("_FORM", "The current password is incorrect.");
            }
            return View();
        }

        /// <summary>
        /// Adds at most one error: for a password shorter than MinPasswordLength (with 6, "abc"
        /// fails), or for one that differs from its confirmation. It returns the validity of the
        /// whole ModelState, so earlier errors also make it false.
        /// </summary>
        private bool ValidatePassword(string password, string confirmPassword)
        {
            if (password == null || password.Length < MembershipService.MinPasswordLength)
                ModelState.AddModelError("_FORM", "You must specify a password of " + MembershipService.MinPasswordLength + " or more characters.");
            else if (password != confirmPassword)
                ModelState.AddModelError("_FORM", "The password and its confirmation do not match.");
            return ModelState.IsValid;
        }
    }
}
