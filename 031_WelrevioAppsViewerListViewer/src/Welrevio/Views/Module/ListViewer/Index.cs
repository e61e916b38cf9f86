using Welrevio.Apps.Viewer.ListViewer.Properties;
using Welrevio.Web.Framework.Localization;

using System.Web.Mvc;
using System.Web;

namespace Welrevio.Views.Module.ListViewer {
    public class Index {
        public static MvcHtmlString CMTodButton {
            get {
                string serverIp = System.Web.HttpContext.Current.Request.Url.Host;

                // Only these two literal host strings match, so any other host name or address,
                // including the machine's own name, gets the empty fragment.
                if (serverIp == "127.0.0.1" || serverIp == "localhost") {
                    return MvcHtmlString.Create(string.Format("<button id='cmdShowCMTod2'><span class='ui-icon ui-icon-image' style='float: left'></span><span id='idTrends1'>{0}</span></button>", Localize.GetString("CMTOD")));
                } else {
                    return MvcHtmlString.Create("");
                }
            }
        }

        public static MvcHtmlString CMTodContextMenu {
            get {
                string serverIp = System.Web.HttpContext.Current.Request.Url.Host;

                if (serverIp == "127.0.0.1" || serverIp == "localhost") {
                    return MvcHtmlString.Create(string.Format("<li id='cmdShowCMTod'><span class='ui-icon ui-icon-image' style='float: left'></span><span id='idTrends2'>{0}</span> </li> ", Localize.GetString("CMTOD")));

                } else {
                    return MvcHtmlString.Create("");
                }
            }
        }

        /// <summary>
        /// Each getter reads Settings.Default when it is accessed, so the view gets the currently
        /// configured sizes.
        /// </summary>
        public static int TagBatchSize { get { return Settings.Default.ChunkSize; } }

        public static int BACnetChunkSize { get { return Settings.Default.BACnetChunkSize; } }

        public static int StaticLoadChunkSize { get { return Settings.Default.StaticLoadChunkSize; } }

        /// <summary>
        /// A script definition of lvlog is emitted in both cases, so page scripts can call lvlog
        /// whether or not UseLvLog is set, and when it is off the calls do nothing.
        /// </summary>
        public static MvcHtmlString DefineLvLog {
            get {
                if (Settings.Default.UseLvLog) {
                    // log message to console
                    return MvcHtmlString.Create(@"function lvlog(message) { try { if (console && console.log) { if (message) { console.log(message); } else { console.log('message empty'); } } } catch(e) { /* ignore */ } }");
                } else {
                    // dummy function, empty
                    return MvcHtmlString.Create(@"function lvlog(message) { /* empty */ }");
                }
            }
        }
    }
}
