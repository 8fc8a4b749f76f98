/*
 * Checks that posting Create, Edit or Delete to Default1Controller, with an empty form and id 3,
 * redirects to the Index action.
 */
using System.Web.Mvc;
using TelerikMvcApplication1.Controllers;
using Xunit;

namespace TelerikMvcApplication1.Tests
{
    public class Default1ControllerTests
    {
        [Fact]
        public void PostingCreateEditOrDeleteReturnsToIndex()
        {
            Default1Controller controller = new Default1Controller();
            FormCollection form = new FormCollection();

            // The three actions are called in order on one controller.
            foreach (ActionResult result in new[] { controller.Create(form), controller.Edit(3, form), controller.Delete(3, form) })
                Assert.Equal("Index", ((RedirectToRouteResult)result).RouteValues["action"]);
        }
    }
}
