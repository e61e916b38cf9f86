/*
 * Dialog model holding a handler name, which starts empty, plus an ActionData.
 */
using Welrevio.Apps.Viewer.CustomGrid.Models;

namespace Welrevio.Apps.Viewer.EventSummary.Models.Dialog
{
    public class Handler
    {
        public Handler()
        {
            ActionData = new ActionData();
            Name = string.Empty;
        }

        public ActionData ActionData { get; set; }
        public string Name { get; set; }
    }
}
