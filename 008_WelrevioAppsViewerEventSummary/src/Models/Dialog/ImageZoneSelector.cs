/*
 * Dialog model for choosing an image zone. The list is typed as object and starts empty, so its
 * entries can be of any type.
 */
using System.Collections.Generic;
using Welrevio.Apps.Viewer.CustomGrid.Models;

namespace Welrevio.Apps.Viewer.EventSummary.Models.Dialog
{
    public class ImageZoneSelector
    {
        public ImageZoneSelector()
        {
            ActionData = new ActionData();
            ImageAndZoneList = new List<object>();
        }

        public ActionData ActionData { get; set; }
        public List<object> ImageAndZoneList { get; set; }
    }
}
