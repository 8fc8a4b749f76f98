/*
 * Contract for signing a user in by name, optionally with a persistent cookie, and signing out.
 */
using System.Web;

namespace TelerikMvcApplication1.Models
{
    public interface IFormsAuthenticationService
    {
        void SignIn(string userName, bool createPersistentCookie);
        void SignOut();
    }
}
