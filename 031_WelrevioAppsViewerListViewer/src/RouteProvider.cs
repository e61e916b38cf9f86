/*
 * Registers the list viewer's MVC routes with the host through an MEF export. A fixed Configure
 * route comes first, then a general pattern under App/ListViewer/ that defaults to the Load
 * action. Both routes send requests to the AppsListViewer controller and limit the lookup to the
 * Controllers namespace. No ignore routes are added.
 */
using System.ComponentModel.Composition;
using System.Web.Mvc;
using System.Web.Routing;

using Welrevio.Apps.Core.Mvc.Routes;

namespace Welrevio.Apps.Viewer.ListViewer
{
    /// <summary>
    /// The Route Provider for the list viewer app
    /// </summary>
    [Export(typeof(IRouteProvider))]
    public class RouteProvider : IRouteProvider
    {
        public const string INDEX = "App/ListViewer/";
        public const string CONFIGURE = "App/ListViewer/Configure";
        public const string MOBIBLEINDEX = "App/Module/ListViewer/";

        public void RegisterRoutes(RouteCollection routes)
        {            
            // Routes are matched in the order they are registered, so this named route handles
            // App/ListViewer/Configure before the general pattern below is tried.
            routes.MapRoute("Apps.ListViewer.Configure"
                           , CONFIGURE
                           , new { controller = "AppsListViewer", action = "Configuration" }
                           , new[] { "Welrevio.Apps.Viewer.ListViewer.Controllers" }
                           );

            // Endpoint for Apps access
            routes.MapRoute("Apps.ListViewer.Index_default"
                           , "App/ListViewer/{action}/{id}"
                           , new { controller = "AppsListViewer", action = "Load", id = default(int?) }
                           , new[] { "Welrevio.Apps.Viewer.ListViewer.Controllers" }
                           );
        }

        public void RegisterIgnoreRoutes(RouteCollection routes)
        {
           
        }

    }
}
