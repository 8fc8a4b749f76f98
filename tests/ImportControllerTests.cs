/*
 * Tests the import of workbooks from tests/Data: an upload is saved into the import's folder, its
 * rows become movements with codes, and the dated parts of each comment cell become separate
 * comments. Results are read back as one string per table, with NULL fields shown as empty. A
 * second import must leave the same rows, and an installation workbook is uploaded under a full
 * client path. Reset is checked both through MVC's invoker, with its filters, and as a plain call.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Web;
using System.Web.Mvc;
using TelerikMvcApplication1.Controllers;
using Xunit;

namespace TelerikMvcApplication1.Tests
{
    public class ImportControllerTests : TestDatabase
    {
        const string Folder = "D:\\Documents and Settings\\pelvevio\\Bureau\\Stage 2011\\QueryExtenderTest\\QueryExtenderTest\\";

        /// <summary>A workbook of tests/Data, uploaded under the name that the browser gives.</summary>
        class Workbook : HttpPostedFileBase
        {
            readonly string name;

            public Workbook(string name)
            {
                this.name = name;
            }

            public override string FileName { get { return name; } }

            public override void SaveAs(string filename)
            {
                // Only the last segment of the name is used, so a full client path ending in Batch
                // 4 - Installation.xls still finds its file; an existing target is overwritten.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", Path.GetFileName(name)), filename, true);
            }
        }

        /// <summary>Uploads the workbook, with no copy of it left in the import's folder by an earlier upload.</summary>
        static ActionResult Upload(string name)
        {
            File.Delete(Folder + Path.GetFileName(name));
            return new ImportController().Upload(new Workbook(name));
        }

        /// <summary>
        /// coalesce turns NULL fields into empty text, since concatenating NULL with || gives NULL
        /// and group_concat would drop the whole row; REFERENCE, TITLE and TYPE_CODE are left bare.
        /// </summary>
        const string Movements = "SELECT group_concat(REFERENCE || '|' || TITLE || '|' || coalesce(SEVERITY_CODE, '') || '|' || coalesce(STATUS_CODE, '') || '|' || TYPE_CODE || '|' "
            + "|| coalesce(TYPE_CODE_SIG, '') || '|' || coalesce(IN_CHARGE, '') || '|' || coalesce(REQUEST_DATE, '') || '|' || coalesce(PROCESSING_DATE, '') || '|' "
            + "|| coalesce(DELIVERY_DATE, '') || '|' || coalesce(CLOSING_DATE, ''), ';') FROM (SELECT * FROM MOVEMENT ORDER BY REFERENCE)";
        const string Comments = "SELECT group_concat(ID_MOVEMENT || '|' || \"COMMENT\" || '|' || \"DATE\", ';') FROM (SELECT * FROM COMMENTS ORDER BY ID_COMMENT)";

        [Fact]
        public void ASigWorkbookAddsItsMovementsWithCodesAndOneCommentPerDatedPart()
        {
            ActionResult result = Upload("Movements SIG.xls");

            Assert.Equal("CDSChoice", ((RedirectToRouteResult)result).RouteValues["action"]);
            // Rows are compared field by field in reference order; an empty field is NULL in the
            // database.
            Assert.Equal("AR001|Stopped line|CRI|WAI|SI|AR|Ann|2011-05-01 00:00:00|2011-05-02 00:00:00||;"
                + "AR002|Slow line|MIN|CLO|SI|AR|Bob|2011-05-03 00:00:00||2011-05-20 00:00:00|2011-06-01 00:00:00;"
                + "TO001|Noisy line|MAJ|PRO|SI|TO|Carl|2011-05-04 00:00:00|||", Sql(Movements));
            // Each dated part of a cell gives one comment with the date of its part, the first
            // part keeping its trailing newline.
            Assert.Equal("AR001|First part\n|2011-05-10 00:00:00;AR001|Second part|2011-05-12 00:00:00;TO001|Only part|2011-05-11 00:00:00", Sql(Comments));
        }

        [Fact]
        public void ASecondImportUpdatesTheMovementsAndReplacesTheirComments()
        {
            Sql("INSERT INTO MOVEMENT (REFERENCE, TITLE, SEVERITY_CODE, TYPE_CODE) VALUES ('AR001', 'Old title', 'MIN', 'IN')");
            Sql("INSERT INTO COMMENTS (ID_COMMENT, ID_MOVEMENT, \"COMMENT\") VALUES (100, 'AR001', 'old')");

            // The first import overwrites AR001's old title, severity and type and drops its old
            // comment; the second must leave both tables exactly as the first did.
            Upload("Movements SIG.xls");
            string movements = (string)Sql(Movements), comments = (string)Sql(Comments);
            Upload("Movements SIG.xls");

            Assert.StartsWith("AR001|Stopped line|CRI|WAI|SI|AR|", movements);
            Assert.Equal(movements, Sql(Movements));
            Assert.Equal(comments, Sql(Comments));
            Assert.DoesNotContain("old", comments);
        }

        [Fact]
        public void AnInstallationWorkbookAddsInstallations()
        {
            Upload("C:/Users/ann/Batch 4 - Installation.xls");

            Assert.Equal("INS001|First installation|||IN|||2011-03-01 00:00:00||2011-04-15 00:00:00|;"
                + "INS002|Second installation|||IN|||2011-03-02 00:00:00|||", Sql(Movements));
        }

        [Fact]
        public void ACommentCellOfMoreThanTwentyDatedPartsGivesOneCommentEach()
        {
            // Twenty-one parts, each a date from 01/05/2011 to 21/05/2011 followed by a line, must
            // give twenty-one comments.
            new ImportController().splitComments(string.Concat(Enumerable.Range(1, 21).Select(day => day.ToString("00") + "/05/2011\npart\n")), "AR001");

            Assert.Equal(21L, Sql("SELECT count(*) FROM COMMENTS"));
        }

        [Fact]
        public void ResetAsksForAUser()
        {
            Sql("INSERT INTO MOVEMENT (REFERENCE) VALUES ('R-1')");
            // An identity with an empty name isn't authenticated.
            HttpContext.Current.User = new GenericPrincipal(new GenericIdentity(""), new string[0]);

            // The invoker runs the action's filters, which a direct call skips; the request is
            // answered with 401 and the row stays.
            new ControllerActionInvoker().InvokeAction(Controller(new ImportController()).ControllerContext, "Reset");

            Assert.Equal(401, HttpContext.Current.Response.StatusCode);
            Assert.Equal(1L, Sql("SELECT count(*) FROM MOVEMENT"));
        }

        [Fact]
        public void ResetEmptiesTheMovements()
        {
            Sql("INSERT INTO MOVEMENT (REFERENCE) VALUES ('R-1'), ('R-2')");

            // Called directly, Reset runs without its filters and needs no user.
            Assert.Equal("CDSChoice", ((RedirectToRouteResult)new ImportController().Reset()).RouteValues["action"]);
            Assert.Equal(0L, Sql("SELECT count(*) FROM MOVEMENT"));
        }
    }
}
