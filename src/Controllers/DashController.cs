/*
 * An ASP.NET MVC dashboard controller for movements, which reads and writes data from two places:
 * session repositories of Movement and Comment objects feed the dashboard and grid, while Create
 * and Edit save MOVEMENT rows through the Entities database context. Index and PopulateStatus fill
 * ViewData with lookup lists for the view, and Delete removes an item from the session repository
 * and then redirects back to Index. The instance context in _entities is shared by the actions and
 * released in Dispose. The static findColor turns a waiting movement's severity and age into an
 * alert colour, using static day thresholds and refDate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Telerik.Web.Mvc;
using TelerikMvcApplication1.Models;
using System.Web.Script.Services;
using System.Web.Services;

namespace TelerikMvcApplication1.Controllers
{    
    public class DashController : Controller
    {
        /// <summary>
        /// One context per controller instance, used by Create and Edit and disposed in Dispose.
        /// </summary>
        Entities _entities = new Entities();

        //
        // GET: /Dash/
        public ActionResult Index(){
            // Runs before the repository reads below, so anything earlier requests stored in the
            // session is gone when they run.
            Session.Clear();
            PopulateStatus();
            ViewData["Movements"] = SessionMovementRepository.All();
            ViewData["Comments"] = GetCommentsForMovement("");
            ViewData["movementID"] = "";
            ViewData["filterSIG"] = "Signalisations";
            // refDate is set once, when the class's statics are initialised, not on each request.
            ViewData["refDate"] = refDate;
            return View();
        }

        //
        // GET: /Dash/Create
        public ActionResult Create(){
            return View();
        }

        [AcceptVerbs(HttpVerbs.Post)]
        [GridAction]
        public ActionResult Delete (string id){            	
                // If no item has this REFERENCE, nothing is deleted, but the redirect still
                // happens.
                Movement tmp = SessionMovementRepository.One(p => p.REFERENCE == id);
                if (tmp != null)
                {
                    SessionMovementRepository.Delete(tmp);                 
                }
                ViewData["filterSIG"] = "Signalisations";
            return RedirectToAction("Index");
        }
        
        //
        // POST: /Dash/Create
        [HttpPost]
        public ActionResult Create(FormCollection collection){
            try{
               MOVEMENT move = new MOVEMENT();
               // Any exception from binding or saving falls through to the catch, which shows the
               // form again with no model.
               UpdateModel(move, collection);
               _entities.AddToMOVEMENT(move);
               _entities.SaveChanges();
               return RedirectToAction("Index");
            }catch{
                return View();
            }          
        }
                
        //
        // GET: /Dash/Edit/5
        public ActionResult Edit(string id){
            
            // FirstOrDefault gives null when no row has this REFERENCE, which becomes a 404.
            MOVEMENT moveToEdit = _entities.MOVEMENT.Where(c => c.REFERENCE == id).FirstOrDefault();
            if (moveToEdit == null)
                return HttpNotFound();
            
            // These queries are deferred and run against _entities when the view enumerates them.
            // A null code on the movement is compared as an empty string.
            ViewData["severities"] = _entities.SEVERITY
                                    .Select(c => new SelectListItem
                                                     {
                                                         Selected = (c.SEVERITY_CODE == (moveToEdit.SEVERITY_CODE ?? "")), 
                                                         Text = c.SEVERITY_LABEL, 
                                                         Value = c.SEVERITY_CODE
                                                     });

            ViewData["typeSIG"] = _entities.TYPE_SIG
                                   .Select(c => new SelectListItem
                                                    {
                                                        Selected = (c.TYPE_SIG_CODE == (moveToEdit.TYPE_CODE_SIG ?? "")), 
                                                        Text = c.TYPE_SIG_LABEL, 
                                                        Value = c.TYPE_SIG_CODE
                                                    });
            ViewData["types"] = _entities.TYPE
                       .Select(c => new SelectListItem
                                        {
                                            Selected = (c.TYPE_CODE == (moveToEdit.TYPE_CODE ?? "")), 
                                            Text = c.TYPE_LABEL, 
                                            Value = c.TYPE_CODE
                                        });
            
            return View(moveToEdit);
        } 

        
        //
        // POST: /Dash/Edit/5
        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult Edit(MOVEMENT moveToEdit){
            
           // Calling the GET action rebuilds the movement and its dropdown lists for the form.
           if (!ModelState.IsValid)
                return Edit(moveToEdit.REFERENCE);            
            
            try{
                var originalmove = _entities.MOVEMENT.Where(c => c.REFERENCE == moveToEdit.REFERENCE).FirstOrDefault();
                                   
                // ApplyCurrentValues copies the posted scalar values onto the tracked row found
                // above. If no row matched, originalmove is null, and the exception is reported
                // through ModelState.
                _entities.ApplyCurrentValues(originalmove.EntityKey.EntitySetName, moveToEdit);
                _entities.SaveChanges();
                return RedirectToAction("Index");
            }
            catch (Exception e){
                ModelState.AddModelError("", e.Message);
                return Edit(moveToEdit.REFERENCE);
            }           
        }        

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _entities.Dispose();
            // The base class is disposed after the context.
            base.Dispose(disposing);
        }
       
        private void PopulateStatus()
        {
            // This local context hides the field. The queries below are deferred and run against
            // it when the view enumerates them.
            Entities _entities = new Entities();

            ViewData["stat"] = "";
            ViewData["sev"] = "";
            ViewData["type"] = "";
            ViewData["sig"] = "";

            // Each list is a set of anonymous Id/Name pairs sorted by label.
            ViewData["status"] = _entities.STATUS
                                .Select(e => new { Id = e.STATUS_CODE, Name = e.STATUS_LABEL })
                                .OrderBy(e => e.Name);
            ViewData["severities"] = _entities.SEVERITY
                                .Select(e => new { Id = e.SEVERITY_CODE, Name = e.SEVERITY_LABEL })
                                .OrderBy(e => e.Name);
            ViewData["typeSIG"] = _entities.TYPE_SIG
                                 .Select(e => new { Id = e.TYPE_SIG_CODE, Name = e.TYPE_SIG_LABEL })
                                 .OrderBy(e => e.Name);
            ViewData["types"] = _entities.TYPE
                                 .Select(e => new { Id = e.TYPE_CODE, Name = e.TYPE_LABEL })
                                 .OrderBy(e => e.Name); 
        }

        private static IEnumerable<Comment> GetCommentsForMovement(string movementID)
        {
            // ToList loads every comment, and the filter then runs in memory using exact string
            // equality.
            return SessionCommentRepository.All().ToList().Where(comm => comm.ID_MOVEMENT == movementID);
        }

        [GridAction]
        public ActionResult _SelectionMovements()
        {
            // GridAction returns this GridModel as the data for the grid's Ajax binding.
            return View(new GridModel<Movement>
            {
                Data = SessionMovementRepository.All()
            });
        }     

        /// <summary>
        /// Thresholds are in days. Because diff is an int, 'diff &gt; 4.5' means five days or more.
        /// </summary>
        static double daysForCritical = 4.5;
        static double daysForMajor = 7;
        static double daysForMinor = 7;
        static DateTime refDate = DateTime.Now.AddDays(-165);
            
        [WebMethod]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public static string findColor(Movement movement)
        {
            string alertColor = "";
            DateTime initialDate;

            // With no request date, initialDate equals refDate, so diff is 0.
            if (movement.REQUEST_DATE != null)
                initialDate = (DateTime)movement.REQUEST_DATE;
            else
                initialDate = refDate;

            // Age is measured up to the fixed refDate, not to the current time.
            DateTime currentDate = refDate;
            TimeSpan timeSpan = currentDate - initialDate;
            // The cast truncates the span: 4.9 days becomes 4, which is not above 4.5, so a
            // Critical item stays orange, while 5.0 days turns it red.
            int diff = (int)timeSpan.TotalDays;

            // A status other than Waiting, or a severity not listed below, returns the empty
            // string.
            if ("Waiting".Equals(movement.STATUS_CODE))
            {
                switch (movement.SEVERITY_CODE)
                {
                    case "Critical":
                        if (diff > daysForCritical)
                            alertColor = "red";
                        else
                            alertColor = "orange";
                        break;
                    case "Major":
                        // Major and Minor share 7 days: 7 days stays yellow or green, and 8 days
                        // is red.
                        if (diff > daysForMajor)
                            alertColor = "red";
                        else
                            alertColor = "yellow";
                        break;
                    case "Minor":
                        if (diff > daysForMinor)
                            alertColor = "red";
                        else
                            alertColor = "green";
                        break;
                }
            }
            return alertColor;
        }
    }
}
