/*
 * Registers two Mobile area routes that both send requests to the AppsCustomGridMobile controller,
 * restricting controller lookup to that controller's namespace.
 */
using Welrevio.Apps.Viewer.CustomGrid.Areas.Mobile.Controllers;
using System;
using System.Web.Mvc;
namespace Welrevio.Apps.Viewer.CustomGrid.Areas.Mobile
{
    public class MobileAreaRegistration : AreaRegistration
    {
        /// <summary>
        /// Returned name matches the area value set in both routes' defaults.
        /// </summary>
        public override string AreaName
        {
            get { return "Mobile"; }
        }

        public override void RegisterArea(AreaRegistrationContext context)
        {
            // CustomGrid
            context.MapRoute(
                "Apps.CustomGrid.Mobile.Index",
                "Mobile/App/CustomGrid/Index",
                new { area = "Mobile", controller = "AppsCustomGridMobile", action = "Index" },
                new[] { typeof(AppsCustomGridMobileController).Namespace }
            );

            // Catch-all for other actions: Mobile/App/CustomGrid/Foo calls action Foo, and
            // Mobile/App/CustomGrid alone falls back to Index through the defaults.
            context.MapRoute(
                "Apps.CustomGrid.Mobile.Index_default",
                "Mobile/App/CustomGrid/{action}",
                new { area = "Mobile", controller = "AppsCustomGridMobile", action = "Index" },
                new[] { typeof(AppsCustomGridMobileController).Namespace }
            );
        }
    }
}
