/*
 * What a custom-grid action posts: the grid instance, the selected rows (encoded) and extra named
 * values.
 */
using System;
using System.Collections.Generic;

namespace Welrevio.Apps.Viewer.CustomGrid.Models
{
    public class ActionData
    {
        public ActionData()
        {
            EncodedRows = new string[0];
            ExtraInformation = new Dictionary<string, string>();
        }

        public int InstanceId { get; set; }
        public string[] EncodedRows { get; set; }
        public Dictionary<string, string> ExtraInformation { get; set; }

        public void AssertValid()
        {
            if (EncodedRows == null)
                throw new ArgumentNullException("EncodedRows");
            if (ExtraInformation == null)
                throw new ArgumentNullException("ExtraInformation");
        }
    }
}
