/*
 * Builds a URL under the app's ~/Content/App/BACnet/ folder by plain concatenation; for example,
 * "js/a.js" becomes "/Content/App/BACnet/js/a.js" at the site root.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace Welrevio
{
    public class WebResourceLocal
    {
        public static MvcHtmlString Content(string url)
        {
            string folder = System.Web.VirtualPathUtility.ToAbsolute("~/Content/App/BACnet/");
            string path = folder + url;
            return MvcHtmlString.Create(path);
        }
    }
}
