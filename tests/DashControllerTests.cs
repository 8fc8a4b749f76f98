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
            Sql("INSERT INTO MOVEMENT (REFERENCE, TITLE, SEVERITY_CODE, STATUS_CODE, TYPE_CODE, TYPE_CODE_SIG, REQUEST_DATE) VALUES "
                + "('D-1', 'Old', 'CRI', 'WAI', 'SI', 'AR', '" + DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd") + "'), "
                + "('D-2', 'New', 'MIN', 'WAI', 'IN', NULL, '" + DateTime.Now.ToString("yyyy-MM-dd") + "'), "
                + "('D-3', 'Closed', 'MAJ', 'CLO', 'SI', 'TO', NULL)");

            ViewResult result = (ViewResult)Controller(new DashController()).Index();

            List<Movement> movements = ((IEnumerable<Movement>)result.ViewData["Movements"]).OrderBy(m => m.REFERENCE).ToList();
            Assert.Equal(new[] { "D-1", "D-2", "D-3" }, movements.Select(m => m.REFERENCE));
            Assert.Equal(new[] { "Critical", "Waiting", "Signalisation", "AR" },
                new[] { movements[0].SEVERITY_CODE, movements[0].STATUS_CODE, movements[0].TYPE_CODE, movements[0].TYPE_CODE_SIG });
            Assert.Equal(3, movements[2].STATUS_LEVEL);
            Assert.Equal(new[] { "red", "green", "" }, movements.Select(m => m.COLOR));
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
            Movement movement = new Movement { STATUS_CODE = "Waiting", SEVERITY_CODE = severity, REQUEST_DATE = RefDate.AddDays(-daysBeforeRefDate).AddHours(-1) };

            Assert.Equal(color, DashController.findColor(movement));
        }

        [Fact]
        public void OnlyWaitingMovementsAndThoseWithoutRequestDateGetTheirColour()
        {
            Assert.Equal("", DashController.findColor(new Movement { STATUS_CODE = "Closed", SEVERITY_CODE = "Critical", REQUEST_DATE = RefDate.AddYears(-1) }));
            Assert.Equal("orange", DashController.findColor(new Movement { STATUS_CODE = "Waiting", SEVERITY_CODE = "Critical" }));
        }
    }
}
