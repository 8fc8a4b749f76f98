/*
 * Tests the account actions, each test on a new database and request: a user is registered, then
 * logging on, logging off and changing the password are checked. The checks use the action
 * results, the model-wide error messages and the forms authentication cookie written to the
 * current response. Each password check needs the registration made earlier in the same test, and
 * ChangePassword runs only after the request's user is set to the registered name. The
 * confirmation rule is checked on the model alone, through its data annotations.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Security.Principal;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using TelerikMvcApplication1.Controllers;
using TelerikMvcApplication1.Models;
using Xunit;

namespace TelerikMvcApplication1.Tests
{
    public class AccountControllerTests : TestDatabase
    {
        /// <summary>
        /// Each call gives a new controller with an empty ModelState, initialized on the current
        /// HttpContext; tests keep the instance when they read its ModelState after the action.
        /// </summary>
        static AccountController Account()
        {
            return Controller(new AccountController());
        }

        static bool SignedIn()
        {
            HttpCookieCollection cookies = HttpContext.Current.Response.Cookies;
            // Response.Cookies is read by index, and a cookie with an empty value does not count,
            // so a cleared forms cookie isn't taken for a sign-in; the ticket must also decrypt to
            // the registered user's name.
            return Enumerable.Range(0, cookies.Count).Select(i => cookies[i]).Any(cookie =>
                cookie.Name == FormsAuthentication.FormsCookieName && cookie.Value != "" && FormsAuthentication.Decrypt(cookie.Value).Name == "alice");
        }

        static ActionResult LogOn(string password)
        {
            // The return URL is always /Import/Import, so a right password gives a RedirectResult
            // there and a wrong one the LogOn view.
            return Account().LogOn(new LogOnModel { UserName = "alice", Password = password }, "/Import/Import");
        }

        [Fact]
        public void RegisteringSignsInAndReturnsToThePageAsked()
        {
            RedirectResult result = (RedirectResult)Account().Register(
                new RegisterModel { UserName = "alice", Password = "secret1", ConfirmPassword = "secret1" }, "/Choice/CDSChoice");

            Assert.Equal("/Choice/CDSChoice", result.Url);
            Assert.True(SignedIn());
        }

        [Fact]
        public void OnlyTheRightPasswordSignsIn()
        {
            Account().Register(new RegisterModel { UserName = "alice", Password = "secret1", ConfirmPassword = "secret1" }, null);
            // Register signed the user in on this same response; clearing its cookies lets
            // SignedIn show whether the log on below writes a new one.
            HttpContext.Current.Response.Cookies.Clear();

            AccountController wrong = Account();
            Assert.IsType<ViewResult>(wrong.LogOn(new LogOnModel { UserName = "alice", Password = "secret2" }, "/Import/Import"));
            // The error is added under the empty key, the model-wide entry, not under a field.
            Assert.Equal("The user name or password provided is incorrect.", wrong.ModelState[""].Errors[0].ErrorMessage);
            Assert.False(SignedIn());

            Assert.Equal("/Import/Import", ((RedirectResult)LogOn("secret1")).Url);
            Assert.True(SignedIn());
        }

        [Fact]
        public void LoggingOffReturnsToTheLogOnPage()
        {
            Assert.Equal("LogOn", ((RedirectToRouteResult)Account().LogOff()).RouteValues["action"]);
        }

        [Fact]
        public void AfterChangePasswordOnlyTheNewPasswordSignsIn()
        {
            Account().Register(new RegisterModel { UserName = "alice", Password = "secret1", ConfirmPassword = "secret1" }, null);
            HttpContext.Current.User = new GenericPrincipal(new GenericIdentity("alice"), new string[0]);

            ActionResult result = Account().ChangePassword(new ChangePasswordModel { OldPassword = "secret1", NewPassword = "secret2", ConfirmPassword = "secret2" });

            Assert.Equal("ChangePasswordSuccess", ((RedirectToRouteResult)result).RouteValues["action"]);
            Assert.IsType<ViewResult>(LogOn("secret1"));
            Assert.IsType<RedirectResult>(LogOn("secret2"));
        }

        [Fact]
        public void APasswordShorterThanTheMinimumIsRefused()
        {
            AccountController register = Account();
            Assert.IsType<ViewResult>(register.Register(new RegisterModel { UserName = "alice", Password = "abc", ConfirmPassword = "abc" }, null));
            Assert.Equal("The password provided is invalid. Please enter a valid password value.", register.ModelState[""].Errors[0].ErrorMessage);

            HttpContext.Current.User = new GenericPrincipal(new GenericIdentity("alice"), new string[0]);
            // ChangePassword answers a three-character new password with its view, not a redirect.
            Assert.IsType<ViewResult>(Account().ChangePassword(new ChangePasswordModel { OldPassword = "secret1", NewPassword = "abc", ConfirmPassword = "abc" }));
        }

        [Fact]
        public void AConfirmationThatDiffersIsInvalid()
        {
            List<ValidationResult> errors = new List<ValidationResult>();
            RegisterModel model = new RegisterModel { UserName = "alice", Password = "secret1", ConfirmPassword = "secret2" };

            // The last argument, true, runs the property attributes too, so the mismatch is found
            // without any controller.
            Assert.False(Validator.TryValidateObject(model, new ValidationContext(model, null, null), errors, true));
            Assert.Equal("The password and confirmation password do not match.", errors[0].ErrorMessage);
        }
    }
}
