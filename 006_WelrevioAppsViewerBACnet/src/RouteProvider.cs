using System.ComponentModel.Composition;
using Welrevio.Apps.Core.Mvc.Routes;
using System.Web.Routing;
using System.Web.Mvc;

namespace Welrevio.Apps.Viewer.BACnet
{
    /// <summary>
    /// Registered for MEF export as an IRouteProvider; the constants also supply the URLs that
    /// AppDescriptor publishes.
    /// </summary>
    [Export(typeof(IRouteProvider))]
    public class RouteProvider : IRouteProvider
    {

        /// <summary>
        /// Base path of the desktop app; with the general route below, "App/BACnet/" reaches Load
        /// with id null.
        /// </summary>
        public const string INDEX = "App/BACnet/";

        public const string CONFIGURE = "App/BACnet/Configure";


        /// <summary>
        /// Mobile entry path, served by the Mobile area's route "Mobile/App/BACnet/{action}" with
        /// action defaulting to Index.
        /// </summary>
        public const string MOBIBLEINDEX = "Mobile/App/BACnet/";

        public void RegisterRoutes(RouteCollection routes)
        {
            // The explicit Configure route is added before the general pattern, so
            // "App/BACnet/Configure" is matched by this route first.
            routes.MapRoute("Apps.BACnet.Configure",
                CONFIGURE,
                new { controller = "AppsBACnet", action = "Configure" },
                    new string[] { "Welrevio.Apps.Viewer.BACnet.Controllers" }
                );

            // General route: "App/BACnet/Object/12" calls Object with id 12 and "App/BACnet/"
            // calls Load with a null id; the namespace list keeps the same-named mobile controller
            // out of the lookup.
            routes.MapRoute("Apps.BACnet.Index_default",
                "App/BACnet/{action}/{id}",
                new { controller = "AppsBACnet", action = "Load", id = (int?)null },
                new string[] { "Welrevio.Apps.Viewer.BACnet.Controllers" }
            ); 

        }

        public void RegisterIgnoreRoutes(RouteCollection routes)
        {

        }

    }
}
