/*
 * Serves the account pages: log-on, log-off, registration and password change. Each has a GET
 * action that shows the form and a POST action that checks the bound model. Credential checks and
 * account changes go to IMembershipService, and the sign-in cookie goes to
 * IFormsAuthenticationService. Initialize creates both services only when they are still null, so
 * a caller that sets them first, such as a test, keeps its own instances. After a successful
 * log-on or registration, ReturnTo sends the user back to the return URL only when that URL is
 * local.
 */
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.Security;
using TelerikMvcApplication1.Models;

namespace TelerikMvcApplication1.Controllers
{
    public class AccountController : Controller
    {
        public IFormsAuthenticationService FormsService { get; set; }
        public IMembershipService MembershipService { get; set; }

        protected override void Initialize(RequestContext requestContext)
        {
            if (FormsService == null) { FormsService = new FormsAuthenticationService(); }
            if (MembershipService == null) { MembershipService = new AccountMembershipService(); }

            base.Initialize(requestContext);
        }

        // GET: /Account/LogOn
        public ActionResult LogOn()
        {
            return View();
        }

        // POST: /Account/LogOn
        [HttpPost]
        public ActionResult LogOn(LogOnModel model, string returnUrl)
        {
            if (ModelState.IsValid)
            {
                if (MembershipService.ValidateUser(model.UserName, model.Password))
                {
                    FormsService.SignIn(model.UserName, model.RememberMe);
                    return ReturnTo(returnUrl);
                }
                // The empty key makes this a model-level error rather than one tied to a field.
                // The form is then shown again with the posted values.
                ModelState.AddModelError("", "The user name or password provided is incorrect.");
            }
            return View(model);
        }

        // GET: /Account/LogOff
        public ActionResult LogOff()
        {
            FormsService.SignOut();
            return RedirectToAction("LogOn");
        }

        // GET: /Account/Register
        public ActionResult Register()
        {
            // The views read PasswordLength to show the provider's minimum. Every action that
            // returns the Register or ChangePassword view sets it, because ViewData lasts for one
            // request only.
            ViewData["PasswordLength"] = MembershipService.MinPasswordLength;
            return View();
        }

        // POST: /Account/Register
        [HttpPost]
        public ActionResult Register(RegisterModel model, string returnUrl)
        {
            if (ModelState.IsValid)
            {
                MembershipCreateStatus createStatus = MembershipService.CreateUser(model.UserName, model.Password, model.Email);
                if (createStatus == MembershipCreateStatus.Success)
                {
                    // A new account is signed in with a session cookie, never a persistent one.
                    FormsService.SignIn(model.UserName, false);
                    return ReturnTo(returnUrl);
                }
                ModelState.AddModelError("", ErrorCodeToString(createStatus));
            }
            ViewData["PasswordLength"] = MembershipService.MinPasswordLength;
            return View(model);
        }

        // GET: /Account/ChangePassword
        [Authorize]
        public ActionResult ChangePassword()
        {
            ViewData["PasswordLength"] = MembershipService.MinPasswordLength;
            return View();
        }

        // POST: /Account/ChangePassword
        [Authorize]
        [HttpPost]
        public ActionResult ChangePassword(ChangePasswordModel model)
        {
            if (ModelState.IsValid)
            {
                // [Authorize] guarantees a signed-in user, so User.Identity.Name names the account
                // to change. The service also returns false for a new password below the minimum
                // length.
                if (MembershipService.ChangePassword(User.Identity.Name, model.OldPassword, model.NewPassword))
                    return RedirectToAction("ChangePasswordSuccess");
                ModelState.AddModelError("", "The current password is incorrect or the new password is invalid.");
            }
            ViewData["PasswordLength"] = MembershipService.MinPasswordLength;
            return View(model);
        }

        // GET: /Account/ChangePasswordSuccess
        public ActionResult ChangePasswordSuccess()
        {
            return View();
        }

        private ActionResult ReturnTo(string returnUrl)
        {
            if (Url.IsLocalUrl(returnUrl))
                return Redirect(returnUrl);
            return RedirectToAction("Choice", "Choice");
        }

        /// <summary>
        /// Only three statuses have their own messages. Any other status, e.g. DuplicateEmail,
        /// appears by its enum name, as in "The account could not be created (DuplicateEmail)."
        /// </summary>
        private static string ErrorCodeToString(MembershipCreateStatus createStatus)
        {
            switch (createStatus)
            {
                case MembershipCreateStatus.DuplicateUserName:
                    return "User name already exists. Please enter a different user name.";
                case MembershipCreateStatus.InvalidPassword:
                    return "The password provided is invalid. Please enter a valid password value.";
                case MembershipCreateStatus.InvalidUserName:
                    return "The user name provided is invalid. Please check the value and try again.";
                default:
                    return "The account could not be created (" + createStatus + ").";
            }
        }
    }
}
