/*
 * Describes one grid column by name, filter text and sort direction.
 */
using System;

namespace Welrevio.BO.Studio
{
    public class GridColumn
    {
        public String Name { get; set; }
        public String Filter { get; set; }
        public String SortDirection { get; set; }
    }
}
