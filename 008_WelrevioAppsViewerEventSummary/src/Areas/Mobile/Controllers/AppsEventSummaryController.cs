/*
 * Renders the mobile event-summary views: Load builds a list model from the app environment and
 * renders the list view, and Index renders a plain index view. Load also switches the module path
 * to the mobile portal and clears stored event-summary settings before rendering.
 */
using System;
using Welrevio.Web.Framework.Controllers.App;
using System.Web.Mvc;
using Welrevio.Apps.Viewer.EventSummary.Models;

namespace Welrevio.Apps.Viewer.EventSummary.Areas.Mobile.Controllers
{
    public class AppsEventSummaryController : AbstractAppController
    {
        public override ActionResult Load(Int32? id)
        {
            EventSummaryListModel p = new EventSummaryListModel();
            p.Context = AppEnvironment.Context;
            p.Environment = this.Environment;
            p.AppContainerID = AppEnvironment.AppContainerID;
            // The control ID joins the container ID, a fixed marker and the id; for example
            // container "C1" with id 5 gives "C1EventSummaryList5", and a null id gives
            // "C1EventSummaryListempty".
            p.ControlID = p.AppContainerID + "EventSummaryList" + (!id.HasValue ? "empty" : id.Value.ToString());

            this.ModulePath = ModuleTypes.MobilePortal;

            // Drops any event-summary settings left in the session by an earlier request.
            Session["EventSummarySettings"] = null;

            return View("Welrevio.Apps.Viewer.EventSummary.Areas.Mobile.Views.AppsEventSummaryMobile.List", p);
        }

        public ActionResult Index()
        {
            return View("Welrevio.Apps.Viewer.EventSummary.Areas.Mobile.Views.AppsEventSummaryMobile.Index");
        }
    }
}
