/*
 * Dialog model with an ActionData, created at construction, and a HelpText that stays null until
 * set.
 */
using Welrevio.Apps.Viewer.CustomGrid.Models;
using Welrevio.BO.Apps.EventSummary;

namespace Welrevio.Apps.Viewer.EventSummary.Models.Dialog
{
    public class Assist
    {   
        public Assist()
        {
            ActionData = new ActionData();
        }

        public ActionData ActionData { get; set; }
        public HelpText HelpText { get; set; }
    }
}
