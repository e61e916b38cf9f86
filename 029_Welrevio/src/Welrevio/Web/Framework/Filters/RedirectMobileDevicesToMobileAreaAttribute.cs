/*
 * Sends a mobile browser from an app's page to the same page in the Mobile area
 * (App/X/Load becomes Mobile/App/X/Load).
 */
using System.Web.Mvc;

namespace Welrevio.Web.Framework.Filters
{
    public class RedirectMobileDevicesToMobileAreaAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            var request = filterContext.HttpContext.Request;
            if (request.Browser != null && request.Browser.IsMobileDevice && !"Mobile".Equals(filterContext.RouteData.DataTokens["area"]))
            {
                var url = UrlHelper.GenerateContentUrl("~/Mobile/" + request.AppRelativeCurrentExecutionFilePath.Substring(2), filterContext.HttpContext);
                filterContext.Result = new RedirectResult(url);
                return;
            }
            base.OnActionExecuting(filterContext);
        }
    }
}
