/*
 * Dialog model that carries only the ActionData, created in the constructor.
 */
using Welrevio.Apps.Viewer.CustomGrid.Models;

namespace Welrevio.Apps.Viewer.EventSummary.Models.Dialog
{
    public class AlarmLevelInhibition
    {   
        public AlarmLevelInhibition()
        {
            ActionData = new ActionData();
        }

        public ActionData ActionData { get; set; }
    }
}
