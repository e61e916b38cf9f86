/*
 * Groups several image and zone references under one CmImageInfo, tagged CmImageUriList.
 */
using System.Collections.Generic;

namespace Welrevio.Apps.Viewer.EventSummary.Models
{
    public class CmImageUriList : CmImageInfo
    {
        public CmImageUriList()
        {
            // The list starts empty, never null, so callers can add entries right away.
            ImageAndZoneList = new List<CmImageUri>();
        }

        public override CmImageInfoTag Tag
        {
            get { return CmImageInfoTag.CmImageUriList; }
        }

        public List<CmImageUri> ImageAndZoneList { get; set; }
    }
}
