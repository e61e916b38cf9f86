/*
 * Carries one page of grid data: page number, total, record count and rows that each hold an
 * integer id and a list of string cells, with every list created empty.
 */
using System.Collections.Generic;
namespace Welrevio.Apps.Viewer.ListViewer.Models
{
    public class JQGrid
    {
        public JQGrid()
        {
            rows = new List<Row>();
        }
        public int page { get; set; }
        public int total { get; set; }
        public int records { get; set; }
        public List<Row> rows { get; set; }
        public int lastRecId { get; set; }
        public int requestedTabId { get; set; }
 

        public class Row
        {
            public int id { get; set; }
            public List<string> cell { get; set; }

            public Row() { cell = new List<string>(); }
        }
    }
}
