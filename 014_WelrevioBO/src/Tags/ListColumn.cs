/*
 * Describes one list column: its position, its name and whether it is shown.
 */
using System;

namespace Welrevio.BO.Tags
{
    public class ListColumn
    {
        public Int32 Index { get; set; }
        public String Name { get; set; }
        public Boolean Displayed { get; set; }
    }
}
