/*
 * Exported through MEF as an IRouteProvider, this class maps the Event Summary URLs to
 * AppsEventSummary actions. The two fixed paths, Configure and GridEventSummary, are added before
 * a general {action}/{id} pattern, and every route limits controller lookup to the app's
 * Controllers namespace. No ignore routes are added.
 */
using Welrevio.Apps.Core.Mvc.Routes;
using System.ComponentModel.Composition;
using System.Web.Mvc;
using System.Web.Routing;

namespace Welrevio.Apps.Viewer.EventSummary
{
    [Export(typeof(IRouteProvider))]
    public class RouteProvider : IRouteProvider
    {
        /// <summary>
        /// The constants build on each other: CONFIGURE is "App/EventSummary/Configure" and
        /// MOBIBLEINDEX is "Mobile/App/EventSummary/".
        /// </summary>
        public const string INDEX = "App/EventSummary/";
        public const string CONFIGURE = INDEX + "Configure";
        public const string GRID = INDEX + "GridEventSummary";
        public const string MOBIBLEINDEX = "Mobile/" + INDEX;

        public void RegisterRoutes(RouteCollection routes)
        {
            // Routes are matched in the order they are added, so these fixed paths are tried
            // before the general pattern below.
            routes.MapRoute(
                "Apps.EventSummary.Configure",
                CONFIGURE,
                new { controller = "AppsEventSummary", action = "Configure" },
                new[] { "Welrevio.Apps.Viewer.EventSummary.Controllers" }
            );

            routes.MapRoute(
                "Apps.EventSummary.GridEventSummary",
                GRID,
                new { controller = "AppsEventSummary", action = "GridEventSummary" },
                new[] { "Welrevio.Apps.Viewer.EventSummary.Controllers" }
            );

            // This is the catch-all. "App/EventSummary/" runs Load with no id, and
            // "App/EventSummary/Load/5" runs Load with id 5.
            routes.MapRoute(
                "Apps.EventSummary.Index_default",
                "App/EventSummary/{action}/{id}",
                new { controller = "AppsEventSummary", action = "Load", id = (int?)null },
                new[] { "Welrevio.Apps.Viewer.EventSummary.Controllers" }
            );
        }

        public void RegisterIgnoreRoutes(RouteCollection routes)
        {
            
        }
    }
}
