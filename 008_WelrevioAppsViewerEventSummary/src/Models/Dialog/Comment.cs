/*
 * Model for the comment dialog. ActionData and Alarm are created at construction and
 * PreviousComment starts empty rather than null; IsOnline defaults to false.
 */
using Welrevio.Apps.Viewer.CustomGrid.Models;
using Welrevio.CGPlugins.EventViewer;

namespace Welrevio.Apps.Viewer.EventSummary.Models.Dialog
{   
    public class Comment
    {
        public Comment()
        {
            ActionData = new ActionData();
            Alarm = new VfiLrmFlatMetaColumns();
            PreviousComment = string.Empty;
        }

        public ActionData ActionData { get; set; }
        public VfiLrmFlatMetaColumns Alarm { get; set; }
        public string PreviousComment { get; set; }
        public bool IsOnline { get; set; }
    }
}
