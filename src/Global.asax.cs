/*
 * Sets up routing at application start. Requests for .axd handlers bypass MVC, and any other path
 * maps to controller/action/id, so "/" opens the Choice action of the Choice controller.
 */
using System.Web.Mvc;
using System.Web.Routing;

namespace TelerikMvcApplication1
{
    public class MvcApplication : System.Web.HttpApplication
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            routes.MapRoute(
                "Default",
                "{controller}/{action}/{id}",
                new { controller = "Choice", action = "Choice", id = UrlParameter.Optional }
            );
        }

        protected void Application_Start()
        {
            AreaRegistration.RegisterAllAreas();
            RegisterRoutes(RouteTable.Routes);
        }
    }
}
