/*
 * One BACnet property as read from or written to the BACnet service; value holds whatever the
 * reply deserialized to, a scalar or a sequence.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Welrevio.Apps.Viewer.BACnet.Models
{
    public class BACnetProperty
    {
        public BACnetProperty() { }
        public bool array { get; set; }
        public string displayText { get; set; }
        public int id { get; set; }
        public string name { get; set; }
        public int type { get; set; }
        public object value { get; set; }

        public override string ToString()
        {
            
            String strValue = "";
            // Strings are excluded because string itself implements IEnumerable; any other
            // sequence is printed as "LIST:" followed by its items joined with ";", for example
            // values 1, 2 and 3 give "LIST:1;2;3".
            if(value is IEnumerable && value.GetType() != typeof(string))
            {
                string separator = "";
                strValue += "LIST:";
                foreach (object obj in (IEnumerable)value)
                {
                    strValue += separator;
                    strValue += obj;
                    separator = ";";
                }
            }else
            {
                // A null value prints as an empty string rather than throwing.
                strValue = value?.ToString() ?? "";
            }
            return String.Format("{0}, {1}, {2}, {3}, {4} ", displayText, id, name, type, strValue);
        }
    }
}
