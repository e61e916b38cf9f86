/*
 * Model for the acknowledge dialog. It has no constructor, so ActionData, the strings and the
 * status name list are all null until a caller sets them.
 */
using Welrevio.Apps.Viewer.CustomGrid.Models;
using System.Collections.Generic;

namespace Welrevio.Apps.Viewer.EventSummary.Models.Dialog
{
    public class AcknowledgeDialog
    {
        public ActionData ActionData { get; set; }
        public string Modulus { get; set; }
        public string Exponent { get; set; }
        public string Username { get; set; }
        public List<string> AlarmUserStatusNames { get; set; }
        public AcknowledgeButtonSet AcknowledgeButtonSet { get; set; }
    }
}
