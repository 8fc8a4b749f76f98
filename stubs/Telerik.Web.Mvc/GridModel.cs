// Stand-in for Telerik Extensions for ASP.NET MVC, which NuGet does not serve: the grid's model and
// its action filter, with only the members that the application calls. An AJAX request whose
// action returns a view of a GridModel is answered with the grid's JSON, { data, total }; one whose
// model did not bind is answered with the messages of its errors, { errors }.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace Telerik.Web.Mvc
{
    public class GridModel
    {
        public GridModel() { }

        public GridModel(IEnumerable data)
        {
            Data = data;
        }

        public IEnumerable Data { get; set; }
    }

    public class GridModel<T> : GridModel
    {
        public new IEnumerable<T> Data
        {
            get { return (IEnumerable<T>)base.Data; }
            set { base.Data = value; }
        }
    }

    public class GridActionAttribute : ActionFilterAttribute
    {
        public bool EnableCustomBinding { get; set; }

        public override void OnActionExecuted(ActionExecutedContext filterContext)
        {
            if (!filterContext.HttpContext.Request.IsAjaxRequest())
                return;
            ModelStateDictionary modelState = filterContext.Controller.ViewData.ModelState;
            if (!modelState.IsValid)
            {
                string[] errors = modelState.Values.SelectMany(v => v.Errors).Select(e => e.ErrorMessage).ToArray();
                filterContext.Result = new JsonResult { Data = new { errors = errors }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                return;
            }
            ViewResultBase view = filterContext.Result as ViewResultBase;
            GridModel model = view == null ? null : view.ViewData.Model as GridModel;
            if (model != null)
            {
                object[] data = model.Data.Cast<object>().ToArray();
                filterContext.Result = new JsonResult { Data = new { data = data, total = data.Length }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
        }
    }
}
