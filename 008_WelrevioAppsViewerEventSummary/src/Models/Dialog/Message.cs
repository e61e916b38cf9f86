/*
 * Dialog model that carries only an ActionData, created in the constructor.
 */
using Welrevio.Apps.Viewer.CustomGrid.Models;

namespace Welrevio.Apps.Viewer.EventSummary.Models.Dialog
{
    public class Message
    {   
        public Message()
        {
            ActionData = new ActionData();
        }

        public ActionData ActionData { get; set; }
    }
}
