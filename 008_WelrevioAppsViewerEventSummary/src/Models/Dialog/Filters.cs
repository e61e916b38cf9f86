/*
 * Model for the filters dialog, with the user name, key strings and name lists that the filter
 * view needs.
 */
using Welrevio.Apps.Viewer.CustomGrid.Models;
using System.Collections.Generic;

namespace Welrevio.Apps.Viewer.EventSummary.Models.Dialog
{
    public class Filters
    {
        public Filters()
        {
            // Only SimplifiedPeriods gets a value, an empty array; ActionData and the lists stay
            // null until set, unlike most other dialog models.
            SimplifiedPeriods = new object[]{};
        }

        public ActionData ActionData { get; set; }
        public string Modulus { get; set; }
        public string Exponent { get; set; }
        public string Username { get; set; }
        public List<string> ClassNames { get; set; }
        public List<string> AlarmUserFieldNames { get; set; }
        public List<string> AlarmUserStatusNames { get; set; }
        public object[] SimplifiedPeriods { get; set; }
    }
}
