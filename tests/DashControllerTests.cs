/*
 * Tests the dashboard: the listed movements with codes turned into labels, their status level and
 * alert colour, the edit form and its selected values, saving, deleting and creating movements,
 * and findColor's thresholds. Rows are written straight to the database with SQL. Dates are set
 * relative to now, since findColor counts days from a reference 165 days back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using TelerikMvcApplication1.Controllers;
using TelerikMvcApplication1.Models;
using Xunit;

namespace TelerikMvcApplication1.Tests
{
    public class DashControllerTests : TestDatabase
    {
        // findColor measures from its reference date, 165 days before today.
        static readonly DateTime RefDate = DateTime.Now.AddDays(-165);

        [Fact]
        public void IndexListsTheMovementsWithTheirLabelsAndAlertColours()
        {
            // D-1 is critical, waiting and a year old, D-2 minor and waiting from today, and D-3
            // closed with no request date, giving red, green and no colour.
            Sql("INSERT INTO MOVEMENT (REFERENCE, TITLE, SEVERITY_CODE, STATUS_CODE, TYPE_CODE, TYPE_CODE_SIG, REQUEST_DATE) VALUES "
                + "('D-1', 'Old', 'CRI', 'WAI', 'SI', 'AR', '" + DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd") + "'), "
                + "('D-2', 'New', 'MIN', 'WAI', 'IN', NULL, '" + DateTime.Now.ToString("yyyy-MM-dd") + "'), "
                + "('D-3', 'Closed', 'MAJ', 'CLO', 'SI', 'TO', NULL)");

            ViewResult result = (ViewResult)Controller(new DashController()).Index();

            // The order of the list isn't asserted, so it is sorted by reference first.
            List<Movement> movements = ((IEnumerable<Movement>)result.ViewData["Movements"]).OrderBy(m => m.REFERENCE).ToList();
            Assert.Equal(new[] { "D-1", "D-2", "D-3" }, movements.Select(m => m.REFERENCE));
            Assert.Equal(new[] { "Critical", "Waiting", "Signalisation", "AR" },
                new[] { movements[0].SEVERITY_CODE, movements[0].STATUS_CODE, movements[0].TYPE_CODE, movements[0].TYPE_CODE_SIG });
            // The closed movement is listed with status level 3.
            Assert.Equal(3, movements[2].STATUS_LEVEL);
            Assert.Equal(new[] { "red", "green", "" }, movements.Select(m => m.COLOR));
        }

        [Fact]
        public void AStatusWithoutLevelListsItsMovementsAtLevelZero()
        {
            // With the level of PRO set to NULL, its movement is still listed, at level 0.
            Sql("UPDATE STATUS SET STATUS_LEVEL = NULL WHERE STATUS_CODE = 'PRO'");
            Movement("D-4", "MAJ", "PRO", "SI", "TO");

            ViewResult result = (ViewResult)Controller(new DashController()).Index();

            Assert.Equal(0, ((IEnumerable<Movement>)result.ViewData["Movements"]).Single().STATUS_LEVEL);
        }

        static void Movement(string reference, string severity, string status, string type, string typeSig)
        {
            // Every row gets the title Title, which the invalid edit test checks is kept.
            Sql("INSERT INTO MOVEMENT (REFERENCE, TITLE, SEVERITY_CODE, STATUS_CODE, TYPE_CODE, TYPE_CODE_SIG) VALUES ('"
                + reference + "', 'Title', '" + severity + "', '" + status + "', '" + type + "', '" + typeSig + "')");
        }

        [Fact]
        public void EditShowsTheMovementWithItsValuesSelected()
        {
            Movement("E-1", "MAJ", "WAI", "SI", "TO");

            // The GET edit gives the database entity as its model, with the stored codes selected
            // in the severity, type and signalisation lists.
            ViewResult result = (ViewResult)Controller(new DashController()).Edit("E-1");

            Assert.Equal("E-1", ((MOVEMENT)result.Model).REFERENCE);
            Assert.Equal("MAJ", ((IEnumerable<SelectListItem>)result.ViewData["severities"]).Single(i => i.Selected).Value);
            Assert.Equal("SI", ((IEnumerable<SelectListItem>)result.ViewData["types"]).Single(i => i.Selected).Value);
            Assert.Equal("TO", ((IEnumerable<SelectListItem>)result.ViewData["typeSIG"]).Single(i => i.Selected).Value);
        }

        [Fact]
        public void EditOpensAMovementWithoutSeverityOrSignalisationType()
        {
            // No severity or signalisation type is stored; the form still opens, with nothing
            // selected in those two lists.
            Sql("INSERT INTO MOVEMENT (REFERENCE, TITLE, TYPE_CODE) VALUES ('INS1', 'Installation', 'IN')");

            ViewResult result = (ViewResult)Controller(new DashController()).Edit("INS1");

            Assert.Equal("INS1", ((MOVEMENT)result.Model).REFERENCE);
            Assert.DoesNotContain((IEnumerable<SelectListItem>)result.ViewData["severities"], i => i.Selected);
            Assert.DoesNotContain((IEnumerable<SelectListItem>)result.ViewData["typeSIG"], i => i.Selected);
            Assert.Equal("IN", ((IEnumerable<SelectListItem>)result.ViewData["types"]).Single(i => i.Selected).Value);
        }

        [Fact]
        public void SavingAnEditWritesTheMovementAndReturnsToTheDashboard()
        {
            Movement("E-2", "MAJ", "WAI", "SI", "TO");
            MOVEMENT edited = new MOVEMENT { REFERENCE = "E-2", TITLE = "Edited", SEVERITY_CODE = "CRI", STATUS_CODE = "WAI", TYPE_CODE = "SI", TYPE_CODE_SIG = "AR", REQUEST_DATE = new DateTime(2011, 5, 12) };

            // The posted entity's title, severity, signalisation type and date are written, and
            // the action redirects to Index.
            ActionResult result = Controller(new DashController()).Edit(edited);

            Assert.Equal("Index", ((RedirectToRouteResult)result).RouteValues["action"]);
            Assert.Equal("Edited|CRI|AR|2011-05-12 00:00:00", Sql("SELECT TITLE || '|' || SEVERITY_CODE || '|' || TYPE_CODE_SIG || '|' || REQUEST_DATE FROM MOVEMENT"));
        }

        [Fact]
        public void AnInvalidEditShowsTheFormAgainAndSavesNothing()
        {
            Movement("E-3", "MAJ", "WAI", "SI", "TO");
            DashController controller = Controller(new DashController());
            // A model error added before the call stands for a value that failed to bind.
            controller.ModelState.AddModelError("REQUEST_DATE", "The value 'x' is not valid.");

            ViewResult result = (ViewResult)controller.Edit(new MOVEMENT { REFERENCE = "E-3", TITLE = "Edited" });

            Assert.Equal("E-3", ((MOVEMENT)result.Model).REFERENCE);
            // The lists are rebuilt from the stored row, whose severity MAJ is selected, as the
            // posted entity has none.
            Assert.Equal("MAJ", ((IEnumerable<SelectListItem>)result.ViewData["severities"]).Single(i => i.Selected).Value);
            Assert.False(result.ViewData.ModelState.IsValid);
            Assert.Equal("Title", Sql("SELECT TITLE FROM MOVEMENT"));
        }

        [Fact]
        public void DeleteRemovesTheMovementFromTheDatabaseAndTheList()
        {
            Movement("E-4", "MAJ", "WAI", "SI", "TO");
            Movement("E-5", "MAJ", "WAI", "SI", "TO");
            DashController controller = Controller(new DashController());

            Assert.Equal("Index", ((RedirectToRouteResult)controller.Delete("E-4")).RouteValues["action"]);
            Assert.Equal("E-5", Sql("SELECT group_concat(REFERENCE) FROM MOVEMENT"));
            // SessionMovementRepository.All no longer lists E-4 either.
            Assert.Equal(new[] { "E-5" }, SessionMovementRepository.All().Select(m => m.REFERENCE));
        }

        [Fact]
        public void CreateStoresTheMovementAndShowsTheFormAgainForAReferenceThatExists()
        {
            DashController controller = Controller(new DashController());
            FormCollection form = new FormCollection { { "REFERENCE", "C-1" }, { "TITLE", "Created" } };

            Assert.IsType<ViewResult>(controller.Create());
            Assert.Equal("Index", ((RedirectToRouteResult)controller.Create(form)).RouteValues["action"]);
            Assert.Equal("C-1|Created", Sql("SELECT group_concat(REFERENCE || '|' || TITLE) FROM MOVEMENT"));

            form["TITLE"] = "Again";
            // A second create of C-1 on a new controller shows the form again and leaves the first
            // title.
            Assert.IsType<ViewResult>(Controller(new DashController()).Create(form));
            Assert.Equal("C-1|Created", Sql("SELECT group_concat(REFERENCE || '|' || TITLE) FROM MOVEMENT"));
        }

        [Theory]
        [InlineData("Critical", 5, "red")]
        [InlineData("Critical", 4, "orange")]
        [InlineData("Major", 8, "red")]
        [InlineData("Major", 7, "yellow")]
        [InlineData("Minor", 8, "red")]
        [InlineData("Minor", 7, "green")]
        [InlineData("Unknown", 100, "")]
        public void AWaitingMovementTurnsRedPastItsSeverityDays(string severity, int daysBeforeRefDate, string color)
        {
            // The extra hour puts the date past the whole number of days, so a boundary case
            // doesn't depend on the time between computing RefDate and running findColor. For
            // Critical, 5 days gives red and 4 orange; Major and Minor turn red at 8 and show
            // yellow or green at 7; an unknown severity gives no colour.
            Movement movement = new Movement { STATUS_CODE = "Waiting", SEVERITY_CODE = severity, REQUEST_DATE = RefDate.AddDays(-daysBeforeRefDate).AddHours(-1) };

            Assert.Equal(color, DashController.findColor(movement));
        }

        [Fact]
        public void OnlyWaitingMovementsAndThoseWithoutRequestDateGetTheirColour()
        {
            // A closed movement gets no colour however old it is, while a waiting critical one
            // without request date gets orange.
            Assert.Equal("", DashController.findColor(new Movement { STATUS_CODE = "Closed", SEVERITY_CODE = "Critical", REQUEST_DATE = RefDate.AddYears(-1) }));
            Assert.Equal("orange", DashController.findColor(new Movement { STATUS_CODE = "Waiting", SEVERITY_CODE = "Critical" }));
        }
    }
}
