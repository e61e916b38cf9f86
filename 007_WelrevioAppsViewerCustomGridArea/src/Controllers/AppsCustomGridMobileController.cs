/*
 * Controller whose Index action answers the mobile custom grid routes with a null result.
 */
using System;
using System.Web.Mvc;
namespace Welrevio.Apps.Viewer.CustomGrid.Areas.Mobile.Controllers
{
    public class AppsCustomGridMobileController : Controller
    {
        public ActionResult Index()
        {
            return null;
        }
    }
}
