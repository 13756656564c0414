/*
 * Registers the MVC routes when the application starts: requests for .axd resources bypass
 * routing, and every other URL maps to controller/action/id, defaulting to the Login controller's
 * Default action.
 */
using System.Web.Mvc;
using System.Web.Routing;

namespace WLTGJ
{
    public class MvcApplication : System.Web.HttpApplication
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");
            routes.MapRoute("Default", "{controller}/{action}/{id}", new { controller = "Login", action = "Default", id = UrlParameter.Optional });
        }

        protected void Application_Start()
        {
            RegisterRoutes(RouteTable.Routes);
        }
    }
}
