/*
 * Serves the mobile version of the BACnet viewer: its single Index action renders a view named by
 * its full dotted resource-style name, with no model.
 */
using System;
using System.Web;
using System.Web.Mvc;
using Welrevio.Apps.Core.Infrastructure;
using Welrevio.Apps.Viewer.BACnet.Models;
using Welrevio.Web.Framework.Controllers.App;
using Welrevio.BO.Session;

namespace Welrevio.Apps.Viewer.BACnet.Areas.Mobile.Controllers
{
    public class AppsBACnetController : Controller
    {

        public ActionResult Index()
        {

            return View("Welrevio.Apps.Viewer.BACnet.Areas.Mobile.Views.ModulesBACnetMobile.Index");
        }

    }

}
