/*
 * Registers the Mobile area's two BACnet routes, both sent to AppsBACnetController; the namespace
 * list makes MVC use the controller in the mobile Controllers namespace and not the same-named
 * desktop controller in Welrevio.Apps.Viewer.BACnet.Controllers.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace Welrevio.Apps.Viewer.BACnet.Areas.Mobile
{
    public class MobileAreaRegistration : AreaRegistration
    {

        public override string AreaName
        {
            get
            {
                return "Mobile";
            }
        }

        public override void RegisterArea(AreaRegistrationContext context)
        {
            context.MapRoute(
                "Modules.BACnet.Mobile.Index",
                "Mobile/App/BACnet/Index",
                new { area = "Mobile", controller = "AppsBACnet", action = "Index" },
                new string[] { "Welrevio.Apps.Viewer.BACnet.Areas.Mobile.Controllers" }
            );

            // The general route maps "Mobile/App/BACnet/{action}" with action defaulting to Index,
            // so "Mobile/App/BACnet/" (RouteProvider.MOBIBLEINDEX) also reaches Index.
            context.MapRoute(
                "Modules.BACnet.Mobile.Index_default",
                "Mobile/App/BACnet/{action}",
                new { area = "Mobile", controller = "AppsBACnet", action = "Index" },
                new string[] { "Welrevio.Apps.Viewer.BACnet.Areas.Mobile.Controllers" }
            );
        }

    }

}
