/*
 * Serves the movement and comment grids of the choice pages. The grid actions bind posted fields
 * onto Movement or Comment objects, pass them to the session repositories and answer with the
 * refreshed data. CDSChoice clears the session and fills ViewData with lookup lists and filter
 * values before it renders the page. _SelectionComments has to run before the comment actions,
 * because it leaves the selected movement id in TempData. InsertComment, SaveComment and
 * DeleteComment read that id with Peek, so it survives across requests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using TelerikMvcApplication1.Models;
using Telerik.Web.Mvc;
using TelerikMvcApplication1.Controllers;
using Oracle.DataAccess.Client;
using Oracle.DataAccess.Types;
using System.Collections;

namespace TelerikMvcApplication1.Controllers
{
    public class ChoiceController : Controller
    {
        /// <summary>
        /// Fills ViewData with four lookup lists of Id/Name pairs sorted by Name, plus empty filter
        /// values. The queries are deferred, so they reach the database only when the view
        /// enumerates them. Disposing the context here would break that enumeration.
        /// </summary>
        private void PopulateAttributes()
        {
            Entities context = new Entities();

            // stat and sev start blank here; CDSChoice then replaces them with the request's
            // values.
            ViewData["stat"] = "";
            ViewData["sev"] = "";
            ViewData["type"] = "";
            ViewData["sig"] = "";

            ViewData["status"] =
                from e in context.STATUS
                select new { Id = e.STATUS_CODE, Name = e.STATUS_LABEL } into e
                orderby e.Name
                select e;
            ViewData["severities"] =
                from e in context.SEVERITY
                select new { Id = e.SEVERITY_CODE, Name = e.SEVERITY_LABEL } into e
                orderby e.Name
                select e;
            ViewData["typeSIG"] =
                from e in context.TYPE_SIG
                select new { Id = e.TYPE_SIG_CODE, Name = e.TYPE_SIG_LABEL } into e
                orderby e.Name
                select e;
            ViewData["types"] =
                from e in context.TYPE
                select new { Id = e.TYPE_CODE, Name = e.TYPE_LABEL } into e
                orderby e.Name
                select e;
        }

        /// <summary>
        /// TryUpdateModel copies the posted form values into a new Movement, and the Movement is
        /// inserted only when that binding succeeds. Either way the grid gets the whole list back,
        /// so a failed bind just redraws the unchanged rows.
        /// </summary>
        [AcceptVerbs(HttpVerbs.Post), GridAction]
        public ActionResult Insert()
        {
            Movement order = new Movement();

            if (TryUpdateModel(order))
            {
                // You can check ModelState.IsValid here.

                SessionMovementRepository.Insert(order);
            }
            return View(new GridModel(SessionMovementRepository.All()));
        }
        [AcceptVerbs(HttpVerbs.Post), GridAction]
        public ActionResult Save(String id)
        {
            // REFERENCE serves as the key. An unknown reference leaves order null, which skips
            // both the binding and the update.
            Movement order = SessionMovementRepository.One(p => p.REFERENCE == id);

            if (order != null && TryUpdateModel(order))
            {
                // You can check ModelState.IsValid here.

                SessionMovementRepository.Update(order);
            }

            return View(new GridModel(SessionMovementRepository.All()));
        }

        [AcceptVerbs(HttpVerbs.Post), GridAction]
        public ActionResult Delete(String id)
        {
            Movement order = SessionMovementRepository.One(p => p.REFERENCE == id);

            if (order != null)
            {
                SessionMovementRepository.Delete(order);
            }
            ViewData["filterSIG"] = "Signalisations";

            return View(new GridModel(SessionMovementRepository.All()));
        }

        //***********WORKFLOW CHOICE MOVEMENTS*************************//
        [Authorize]
        public ActionResult CDSChoice(String startsWith, String refe, String typ, String stat, String sev)
        {
            // Clearing the session also drops the "Comments" list that
            // SessionCommentRepository.All caches there, so the next comment read reloads from the
            // database. Every other session value is dropped too.
            Session.Clear();
            PopulateAttributes();

            // A missing query value becomes an empty string.
            ViewData["startsWith"] = startsWith ?? "";
            ViewData["refe"] = refe ?? "";
            ViewData["typ"] = typ ?? "";
            ViewData["stat"] = stat ?? "";
            ViewData["sev"] = sev ?? "";
            ViewData["Comments"] = GetCommentsForMovement("");
            return View();
        }

        public ActionResult Choice()
        {

            return View();
        }


        [GridAction]
        public ActionResult _SelectionComments(String movementID)
        {
            ViewData["Comments"] = GetCommentsForMovement(movementID);
            // TempData keeps the id for the later comment actions. They read it with Peek, so it
            // is not removed after one read.
            ViewData["movementID"] = TempData["movementID"] = movementID;

            return View(new GridModel<Comment>
            {
                Data = GetCommentsForMovement(movementID)
            });
        }

        [GridAction]
        public ActionResult _SelectionMovements()
        {
            return View(new GridModel<Movement>
            {
                Data = SessionMovementRepository.All()
            });
        }

        public ActionResult TPMChoice()
        {

            return View();
        }

        //COMMENTS
        private static IEnumerable<Comment> GetCommentsForMovement(String movementID)
        {
            // ToList copies the session list, so the query below filters that snapshot. Comments
            // added to the session afterwards do not show up in it.
            IList<Comment> list = SessionCommentRepository.All();
            list = list.ToList();
            // Deferred and matched by exact string equality on ID_MOVEMENT; no match yields an
            // empty sequence.
            return (from comm in list
                    where comm.ID_MOVEMENT == movementID
                    select comm);

        }

        [GridAction(EnableCustomBinding = true), AcceptVerbs(HttpVerbs.Post)]
        public JsonResult InsertComment()
        {
            Comment comment = new Comment();
            // Needs movementID stored earlier by _SelectionComments; if the key is missing, Peek
            // gives null and ToString throws. The id is set before binding, so a posted
            // ID_MOVEMENT field would replace it.
            comment.ID_MOVEMENT = TempData.Peek("movementID").ToString();

            if (TryUpdateModel(comment))
            {
                // You can check ModelState.IsValid here.

                SessionCommentRepository.Insert(comment);
            }

            return Json(GetCommentsForMovement(comment.ID_MOVEMENT), JsonRequestBehavior.AllowGet);
        }

        [AcceptVerbs(HttpVerbs.Post), GridAction(EnableCustomBinding = true)]
        public JsonResult SaveComment(int id)
        {
            // When no comment has this id, nothing is saved and the list for the movement kept in
            // TempData is returned.
            Comment post = SessionCommentRepository.One(p => p.ID_COMMENT == id);
            if (post == null)
            {
                return Json(GetCommentsForMovement((String)TempData.Peek("movementID")), JsonRequestBehavior.AllowGet);
            }
            post.ID_COMMENT = id;

            // The binding result is not checked, so Update runs whether or not every field bound.
            TryUpdateModel(post);

            SessionCommentRepository.Update(post);

            return Json(GetCommentsForMovement(post.ID_MOVEMENT), JsonRequestBehavior.AllowGet);
        }


        [AcceptVerbs(HttpVerbs.Post), GridAction(EnableCustomBinding = true)]
        public JsonResult DeleteComment(int id)
        {

            Comment post = SessionCommentRepository.One(p => p.ID_COMMENT == id);

            if (post != null)
            {
                SessionCommentRepository.Delete(post);
            }
            // The movement id comes from the deleted comment, or from TempData when the id matched
            // nothing, so the grid still receives that movement's list.
            ViewData["movementID"] = post != null ? post.ID_MOVEMENT : TempData.Peek("movementID");
            return Json(GetCommentsForMovement((String)ViewData["movementID"]), JsonRequestBehavior.AllowGet);
        }
    }
}
