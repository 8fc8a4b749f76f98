/*
 * Contract for account operations: checking credentials, creating a user with an email and getting
 * a MembershipCreateStatus back, changing a password, and exposing the minimum password length.
 */
using System.Web;
using System.Web.Security;

namespace TelerikMvcApplication1.Models
{
    public interface IMembershipService
    {
        int MinPasswordLength { get; }

        bool ValidateUser(string userName, string password);
        MembershipCreateStatus CreateUser(string userName, string password, string email);
        bool ChangePassword(string userName, string oldPassword, string newPassword);
    }
}
