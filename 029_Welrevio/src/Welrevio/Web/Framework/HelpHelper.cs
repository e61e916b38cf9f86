/*
 * Builds HTML that opens a help page in a window named helpPage, as either a link or a button. The
 * target is the application root plus Help/Index, with the page name in the query. A null name
 * gives an empty string.
 */
namespace Welrevio.Web.Framework 
{
	using System;
	using System.Web;
	using System.Web.Mvc;
	using System.Web.Mvc.Html;
	using System.Web.Security;

	public class HelpHelper
	{	

		public static MvcHtmlString HelpLink(string helpLink)
        {
			if (helpLink != null)
			{
				// With the app at "/app/" and "intro", the URL is
				// "/app/Help/Index?helpPage=intro".
				var url = VirtualPathUtility.ToAbsolute("~/") + "Help/Index?helpPage=" + helpLink;
				return MvcHtmlString.Create(string.Format("<a href='{0}' target='helpPage'>Help</a>", url));
			}
			else
            {
				return MvcHtmlString.Create("");
            }
		}

		public static MvcHtmlString HelpButton(string helpLink)
		{
			if (helpLink != null)
			{
				var url = VirtualPathUtility.ToAbsolute("~/") + "Help/Index?helpPage=" + helpLink;
				return MvcHtmlString.Create(string.Format("<button onclick=\"window.open('{0}', 'helpPage');\">Help</button>", url));
			}
			else
			{
				return MvcHtmlString.Create("");
			}
		}
	}
}
