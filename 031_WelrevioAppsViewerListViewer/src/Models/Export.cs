/*
 * Holds tabular export data as a header list plus rows of string cells; the constructors create
 * every list empty, so callers can append without null checks.
 */
using System.Collections.Generic;
namespace Welrevio.Apps.Viewer.ListViewer.Models
{
    public class Export
    {
        public Export()
        {
            Headers = new System.Collections.Generic.List<string>();
            Rows = new System.Collections.Generic.List<Row>();
        }
        public List<string> Headers { get; set; }
        public List<Row> Rows { get; set; }

        public class Row
        {
            public List<string> Cells { get; set; }
            public Row() { Cells = new System.Collections.Generic.List<string>(); }
        }
    }
}
