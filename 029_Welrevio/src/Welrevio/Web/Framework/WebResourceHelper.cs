/*
 * Gives the URL under which ASP.NET serves a resource embedded in the assembly of T (the
 * WebResource.axd handler), e.g. an app's script.
 */
using System.Web.UI;

namespace Welrevio.Web.Framework
{
    public static class WebResourceHelper
    {
        public static string GetResourceUrl<T>(string resourceName)
        {
            return new Page().ClientScript.GetWebResourceUrl(typeof(T), resourceName);
        }
    }
}
