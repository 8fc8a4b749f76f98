/*
 * A controller with create, read, update and delete shaped actions that only render views or
 * redirect. Each GET action returns the view named after the action, with no model. Each POST
 * action redirects to Index without reading its id or its form values. No model, membership or
 * database type is used in any action.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using TelerikMvcApplication1.Models;
using System.Data.Entity;

namespace TelerikMvcApplication1.Controllers
{
    public class Default1Controller : Controller
    {
        //
        // GET: /Default1/

        public ActionResult Index()
        {
            return View();
        }

        //
        // GET: /Default1/Details/5

        public ActionResult Details(int id)
        {
            // The route id is not used, so every id renders the same Details view.
            return View();
        }

        //
        // GET: /Default1/Create

        public ActionResult Create()
        {
            return View();
        }

        //
        // POST: /Default1/Create

        [HttpPost]
        public ActionResult Create(FormCollection collection)
        {
            // The posted form collection is not read or stored. On success the browser is
            // redirected to Index. The catch shows the Create form again without any model data.
            try
            {
                return RedirectToAction("Index");
            }
            catch
            {
                return View();
            }
        }

        //
        // GET: /Default1/Edit/5

        public ActionResult Edit(int id)
        {
            return View();
        }

        //
        // POST: /Default1/Edit/5

        [HttpPost]
        public ActionResult Edit(int id, FormCollection collection)
        {
            // As with Create, the id and the form are ignored. The catch shows the Edit view again
            // with no model data.
            try
            {
                return RedirectToAction("Index");
            }
            catch
            {
                return View();
            }
        }

        //
        // GET: /Default1/Delete/5

        public ActionResult Delete(int id)
        {
            return View();
        }

        //
        // POST: /Default1/Delete/5

        [HttpPost]
        public ActionResult Delete(int id, FormCollection collection)
        {
            // Nothing is deleted here. The id and the form are ignored, and the action redirects
            // to Index.
            try
            {
                return RedirectToAction("Index");
            }
            catch
            {
                return View();
            }
        }
        
   
    }
}
