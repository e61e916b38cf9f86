using System;
using System.Web;
using System.Web.Mvc;
using Welrevio.Apps.Core.Infrastructure;
using Welrevio.Apps.Viewer.BACnet.Models;
using Welrevio.Apps.Core.Mvc.Utilities;
using Welrevio.Utilities.Security.Auditor;
using Welrevio.Apps.Core.Infrastructure.Mvc;
using Welrevio.Apps.Core.Infrastructure.Providers;
using Welrevio.Apps.Core.Mvc.Utilities.JQuery;
using Welrevio.BO.SharedResources;
using Welrevio.Web.Framework.Controllers.App;
using Welrevio.Web.Framework.Plugins.JQuery.Validation;
using Welrevio.BO.Session;
using Welrevio.Apps.Core.Mvc.Utilities.Notification;
using Welrevio.Apps.Core.Mvc.Utilities.Capability;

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
