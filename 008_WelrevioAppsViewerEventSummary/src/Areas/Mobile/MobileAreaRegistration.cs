/*
 * Registers the "Mobile" area routes for the event-summary app. Both routes send requests to
 * AppsEventSummaryController, and controller lookup is limited to the Mobile controllers
 * namespace.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace Welrevio.Apps.Viewer.EventSummary.Areas.Mobile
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
            // Routes are tried in order, so this exact Index URL is matched by this named route
            // before the general pattern below.
            context.MapRoute(
                "Apps.EventSummary.Mobile.Index",
                "Mobile/App/EventSummary/Index",
                new { area = "Mobile", controller = "AppsEventSummary", action = "Index" },
                new[] { "Welrevio.Apps.Viewer.EventSummary.Areas.Mobile.Controllers" }
            );

            // Action defaults to Load and id is optional, so "Mobile/App/EventSummary" reaches
            // Load(null) and "Mobile/App/EventSummary/Load/7" reaches Load(7).
            context.MapRoute(
                "Apps.EventSummary.Mobile.Index_default",
                "Mobile/App/EventSummary/{action}/{id}",
                new { area = "Mobile", controller = "AppsEventSummary", action = "Load", id = (int?)null },
                new[] { "Welrevio.Apps.Viewer.EventSummary.Areas.Mobile.Controllers" }
            );
        }
    }
}
