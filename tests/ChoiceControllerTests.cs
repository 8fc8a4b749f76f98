/*
 * Tests the choice page's actions on a new database: the filters handed to the view, movements
 * inserted from posted labels and stored as codes, refused duplicate references, saving and
 * deleting movements, and the comments of the chosen movement. Each controller reads its posted
 * fields from a FormCollection set as its value provider. Actions are called directly, so no
 * action filter turns their grid into JSON, and Grid unwraps the GridModel of the view. Where one
 * action chooses a movement for a later controller, both run through Request so TempData carries
 * the choice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Telerik.Web.Mvc;
using TelerikMvcApplication1.Controllers;
using TelerikMvcApplication1.Models;
using Xunit;

namespace TelerikMvcApplication1.Tests
{
    public class ChoiceControllerTests : TestDatabase
    {
        /// <summary>The controller for a request that posts these fields (name, value, name, value...).</summary>
        static ChoiceController Choice(params string[] fields)
        {
            ChoiceController controller = Controller(new ChoiceController());
            FormCollection form = new FormCollection();
            // Fields go in pairs: Choice("COMMENT", "x", "DATE", "y") posts COMMENT=x and DATE=y;
            // an odd count would read past the array.
            for (int i = 0; i < fields.Length; i += 2)
                form[fields[i]] = fields[i + 1];
            // Model binding in the action reads this value provider instead of the request's empty
            // form.
            controller.ValueProvider = form.ToValueProvider();
            return controller;
        }

        /// <summary>Runs the action as MVC runs a request: TempData is loaded before it and saved after it.</summary>
        static object Request(ChoiceController controller, Func<ChoiceController, object> action)
        {
            controller.TempData.Load(controller.ControllerContext, controller.TempDataProvider);
            // TempData is saved in finally, so what the action stored persists even when it
            // throws.
            try { return action(controller); }
            finally { controller.TempData.Save(controller.ControllerContext, controller.TempDataProvider); }
        }

        static IEnumerable<T> Grid<T>(ActionResult result)
        {
            return ((GridModel)((ViewResult)result).Model).Data.Cast<T>();
        }

        [Fact]
        public void CDSChoiceGivesTheFiltersAndTheirLists()
        {
            // The null arguments come back in ViewData as empty strings.
            ViewResult result = (ViewResult)Choice().CDSChoice("RE", null, "Signalisation", "Waiting", null);

            Assert.Equal(new object[] { "RE", "", "Signalisation", "Waiting", "" },
                new[] { "startsWith", "refe", "typ", "stat", "sev" }.Select(key => result.ViewData[key]));
            // The signalisation types are anonymous objects, so their Name is read by reflection.
            Assert.Equal(new[] { "AR", "TO" }, ((IEnumerable<object>)result.ViewData["typeSIG"]).Select(e => e.GetType().GetProperty("Name").GetValue(e, null)));
        }

        [Fact]
        public void AMovementAddedWithLabelsIsStoredWithCodesAndListed()
        {
            ActionResult result = Choice("REFERENCE", "C-1", "TITLE", "First", "SEVERITY_CODE", "Critical", "STATUS_CODE", "Waiting",
                "TYPE_CODE", "Signalisation", "TYPE_CODE_SIG", "AR", "REQUEST_DATE", "2011-05-12").Insert();

            Assert.Equal("AR/C-1", Grid<Movement>(result).Single().REFERENCE);
            // Labels are stored as codes (Critical as CRI, Waiting as WAI, Signalisation as SI),
            // the reference gets the signalisation type and a slash in front, C-1 becoming AR/C-1,
            // and the date gets a midnight time.
            Assert.Equal("AR/C-1|CRI|WAI|SI|AR|2011-05-12 00:00:00",
                Sql("SELECT REFERENCE || '|' || SEVERITY_CODE || '|' || STATUS_CODE || '|' || TYPE_CODE || '|' || TYPE_CODE_SIG || '|' || REQUEST_DATE FROM MOVEMENT"));
            Assert.Equal("AR/C-1", Grid<Movement>(Choice()._SelectionMovements()).Single().REFERENCE);
        }

        [Fact]
        public void AReferenceThatAlreadyExistsIsRefused()
        {
            Sql("INSERT INTO MOVEMENT (REFERENCE, TITLE) VALUES ('AR/C-2', 'Kept')");

            // C-2 with type AR builds AR/C-2, the row written above, so the repository returns its
            // message instead of throwing, and the existing title stays.
            Assert.Equal("The reference already exists", SessionMovementRepository.Insert(new Movement { REFERENCE = "C-2", TITLE = "Other", TYPE_CODE_SIG = "AR" }));
            Assert.Equal("Kept", Sql("SELECT group_concat(TITLE) FROM MOVEMENT"));
        }

        [Fact]
        public void AFailedInsertLeavesTheNextRequestsInsertWorking()
        {
            // The repository is used in this session before the conflicting row is written
            // straight to the database, and the insert of the same reference is then expected to
            // throw.
            SessionMovementRepository.All();
            Sql("INSERT INTO MOVEMENT (REFERENCE) VALUES ('AR/C-10')");
            Assert.ThrowsAny<Exception>(() => Choice("REFERENCE", "C-10", "TYPE_CODE_SIG", "AR").Insert());

            // A new request and session follow the failure; the next insert must succeed, leaving
            // both references.
            NewRequest();
            Choice("REFERENCE", "C-11", "TYPE_CODE_SIG", "AR").Insert();

            Assert.Equal("AR/C-10,AR/C-11", Sql("SELECT group_concat(REFERENCE) FROM MOVEMENT"));
        }

        [Fact]
        public void SavingAMovementWritesItsCodes()
        {
            Sql("INSERT INTO MOVEMENT (REFERENCE, TITLE, SEVERITY_CODE, STATUS_CODE, TYPE_CODE) VALUES ('C-3', 'Old', 'CRI', 'WAI', 'IN')");

            // TYPE_CODE isn't posted and keeps IN, while Minor and Closed are written as MIN and
            // CLO.
            Choice("TITLE", "New", "SEVERITY_CODE", "Minor", "STATUS_CODE", "Closed").Save("C-3");

            Assert.Equal("New|MIN|CLO|IN", Sql("SELECT TITLE || '|' || SEVERITY_CODE || '|' || STATUS_CODE || '|' || TYPE_CODE FROM MOVEMENT"));
        }

        [Fact]
        public void DeletingAMovementRemovesItAndAMissingOneChangesNothing()
        {
            Sql("INSERT INTO MOVEMENT (REFERENCE) VALUES ('C-4'), ('C-5')");

            Assert.Equal(new[] { "C-5" }, Grid<Movement>(Choice().Delete("C-4")).Select(m => m.REFERENCE));
            // Through the controller, a missing reference leaves the list as it was; the
            // repository's own Delete throws for it, as the next test shows.
            Assert.Equal(new[] { "C-5" }, Grid<Movement>(Choice().Delete("C-404")).Select(m => m.REFERENCE));
            Assert.Equal("C-5", Sql("SELECT group_concat(REFERENCE) FROM MOVEMENT"));
        }

        [Fact]
        public void DeletingAMovementMissingFromTheDatabaseThrows()
        {
            Assert.Throws<InvalidOperationException>(() => SessionMovementRepository.Delete(new Movement { REFERENCE = "C-405" }));
        }

        [Fact]
        public void CommentsAddedToTheChosenMovementTakeTheNextNumbersOfTheSequence()
        {
            Sql("INSERT INTO COMMENTS (ID_COMMENT, ID_MOVEMENT, \"COMMENT\") VALUES (40, 'C-6', 'first')");
            // Choosing C-6 through Request keeps it in TempData for the InsertComment requests
            // below.
            Assert.Equal(new[] { "first" }, Grid<Comment>((ActionResult)Request(Choice(), c => c._SelectionComments("C-6"))).Select(c => c.COMMENT));
            new ImportController().insertComments("10/05/2011", "imported", "C-6");

            Request(Choice("COMMENT", "second", "DATE", "2011-05-12"), c => c.InsertComment());
            Request(Choice("COMMENT", "third", "DATE", "2011-05-13"), c => c.InsertComment());
            new ImportController().insertComments("14/05/2011", "imported later", "C-6");

            // The new comments take 1 to 4 in the order they were added, from the import and the
            // page alike, not the highest ID plus one, which would have started at 41.
            Assert.Equal("1|imported,2|second,3|third,4|imported later,40|first",
                Sql("SELECT group_concat(ID_COMMENT || '|' || \"COMMENT\") FROM (SELECT * FROM COMMENTS ORDER BY ID_COMMENT)"));
        }

        [Fact]
        public void AnEmptyCommentIsRefusedWithItsMessages()
        {
            ChoiceController controller = Choice("COMMENT", "", "DATE", "");
            controller._SelectionComments("C-7");

            // The same controller chose C-7; both empty fields are reported, in field order, and
            // nothing is written.
            controller.InsertComment();

            Assert.Equal(new[] { "Empty comment", "Empty date" }, controller.ModelState.Values.SelectMany(v => v.Errors).Select(e => e.ErrorMessage));
            Assert.Equal(0L, Sql("SELECT count(*) FROM COMMENTS"));
        }

        [Fact]
        public void EditingAndDeletingACommentReachTheDatabase()
        {
            Sql("INSERT INTO COMMENTS (ID_COMMENT, ID_MOVEMENT, \"COMMENT\") VALUES (50, 'C-8', 'before'), (51, 'C-8', 'other')");

            Choice("COMMENT", "after", "DATE", "2011-05-12").SaveComment(50);
            Assert.Equal("after|2011-05-12 00:00:00", Sql("SELECT \"COMMENT\" || '|' || \"DATE\" FROM COMMENTS WHERE ID_COMMENT = 50"));

            Request(Choice(), c => c._SelectionComments("C-8"));
            Request(Choice(), c => c.DeleteComment(50));
            // Deleting 50 a second time doesn't throw; the JSON returned lists the remaining
            // comments of C-8.
            Assert.Equal(new[] { "other" }, ((IEnumerable<Comment>)((JsonResult)Request(Choice(), c => c.DeleteComment(50))).Data).Select(c => c.COMMENT));
            Assert.Equal("51", Sql("SELECT group_concat(ID_COMMENT) FROM COMMENTS"));
        }
    }
}
