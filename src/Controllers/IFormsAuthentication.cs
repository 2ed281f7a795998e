/*
 * Sign-in and sign-out, which AccountController reaches through its FormsAuth property.
 */
namespace MyStack.Controllers
{
    public interface IFormsAuthentication
    {
        void SignIn(string userName, bool createPersistentCookie);
        void SignOut();
    }
}
