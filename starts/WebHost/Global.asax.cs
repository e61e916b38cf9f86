/*
 * Starts the web application: registers the apps' areas, serves the views embedded in the app
 * assemblies, composes the apps with the MEF engine (which registers their routes) and maps the
 * host's own start page. ProtectionModule (the web-client licence limit) is registered in Web.config.
 */
using System;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;
using System.Web.Routing;
using Welrevio.Apps.Core.Infrastructure;
using Welrevio.BO.Applications;
using Welrevio.Web.Framework.EmbeddedViews;
using Welrevio.Web.Framework.Filters;

namespace Welrevio.WebHost
{
    public class Global : HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            AreaRegistration.RegisterAllAreas();

            HostingEnvironment.RegisterVirtualPathProvider(new EmbeddedViewVirtualPathProvider(new EmbeddedViewResolver().GetEmbeddedViews()));
            ViewEngines.Engines.Add(new EmbeddedViewEngine());

            GlobalFilters.Filters.Add(new MaestroExceptionFilterAttribute());

            EngineContext.InitializeMEF(false);
            EngineContext.Current.Application.TypeApplication = TypeApplication.MaestroApplication;

            RouteTable.Routes.MapRoute("Default", "", new { controller = "Home", action = "Index" }, new[] { typeof(HomeController).Namespace });
        }
    }

    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            return View("Welrevio.WebHost.Views.Home.Index", EngineContext.Current);
        }
    }
}
