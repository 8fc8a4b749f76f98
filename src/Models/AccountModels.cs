/*
 * Holds the form models that AccountController binds, whose data annotations drive ModelState
 * validation, and the two default services behind that controller's interfaces.
 * AccountMembershipService forwards to an ASP.NET MembershipProvider, either the one passed in or
 * the configured default. It checks the minimum password length itself before creating a user or
 * changing a password. FormsAuthenticationService sets and clears the forms-authentication cookie.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Web.Security;

namespace TelerikMvcApplication1.Models
{
    public class ChangePasswordModel
    {
        [Required]
        [DataType(DataType.Password)]
        [DisplayName("Current password")]
        public string OldPassword { get; set; }

        [Required]
        [DataType(DataType.Password)]
        [DisplayName("New password")]
        public string NewPassword { get; set; }

        /// <summary>
        /// ConfirmPassword has no [Required], yet Compare still fails whenever it differs from
        /// NewPassword, including when it is left empty while NewPassword is filled.
        /// </summary>
        [DataType(DataType.Password)]
        [DisplayName("Confirm new password")]
        [Compare("NewPassword", ErrorMessage = "The new password and confirmation password do not match.")]
        public string ConfirmPassword { get; set; }
    }

    public class LogOnModel
    {
        [Required]
        [DisplayName("User name")]
        public string UserName { get; set; }

        [Required]
        [DataType(DataType.Password)]
        [DisplayName("Password")]
        public string Password { get; set; }

        [DisplayName("Remember me?")]
        public bool RememberMe { get; set; }
    }

    public class RegisterModel
    {
        [Required]
        [DisplayName("User name")]
        public string UserName { get; set; }

        [DataType(DataType.EmailAddress)]
        [DisplayName("Email address")]
        public string Email { get; set; }

        [Required]
        [DataType(DataType.Password)]
        [DisplayName("Password")]
        public string Password { get; set; }

        [DataType(DataType.Password)]
        [DisplayName("Confirm password")]
        [Compare("Password", ErrorMessage = "The password and confirmation password do not match.")]
        public string ConfirmPassword { get; set; }
    }

    /// <summary>The membership provider configured in Web.config.</summary>
    public class AccountMembershipService : IMembershipService
    {
        private readonly MembershipProvider _provider;

        public AccountMembershipService()
            : this(null)
        {
        }

        public AccountMembershipService(MembershipProvider provider)
        {
            // A null provider, which is what the parameterless constructor passes, falls back to
            // Membership.Provider.
            _provider = provider ?? Membership.Provider;
        }

        public int MinPasswordLength
        {
            get { return _provider.MinRequiredPasswordLength; }
        }

        public bool ValidateUser(string userName, string password)
        {
            return _provider.ValidateUser(userName, password);
        }

        public MembershipCreateStatus CreateUser(string userName, string password, string email)
        {
            MembershipCreateStatus status;
            // Short passwords are turned away before the provider sees them. With a minimum of 7,
            // a 6-character password returns InvalidPassword and no user is created. The password
            // must not be null here; [Required] on RegisterModel keeps it set whenever the model
            // is valid.
            if (password.Length < MinPasswordLength)
                return MembershipCreateStatus.InvalidPassword;
            // The null arguments are the password question, the answer and the provider user key.
            // The true argument makes the account approved at once, and status carries the
            // provider's outcome.
            _provider.CreateUser(userName, password, email, null, null, true, null, out status);
            return status;
        }

        public bool ChangePassword(string userName, string oldPassword, string newPassword)
        {
            // This applies the same length check as CreateUser. A short new password returns
            // false, which the controller reports in the same way as a wrong current password.
            if (newPassword.Length < MinPasswordLength)
                return false;
            return _provider.ChangePassword(userName, oldPassword, newPassword);
        }
    }

    /// <summary>The forms authentication cookie.</summary>
    public class FormsAuthenticationService : IFormsAuthenticationService
    {
        public void SignIn(string userName, bool createPersistentCookie)
        {
            // A persistent cookie outlives the browser session; otherwise the cookie ends when the
            // browser closes.
            FormsAuthentication.SetAuthCookie(userName, createPersistentCookie);
        }

        public void SignOut()
        {
            FormsAuthentication.SignOut();
        }
    }
}
