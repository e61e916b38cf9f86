/*
 * Dialog model that pairs the grid ActionData with a list of class names. The constructor fills
 * both, so neither is null unless it is set to null later.
 */
using System.Collections.Generic;
using Welrevio.Apps.Viewer.CustomGrid.Models;

namespace Welrevio.Apps.Viewer.EventSummary.Models.Dialog
{
    // ReSharper disable once InconsistentNaming
    public class AckClass
    {
        public AckClass()
        {
            ActionData = new ActionData();
            ClassNames = new List<string>();
        }

        public ActionData ActionData { get; set; }
        public List<string> ClassNames { get; set; }
    }
}
