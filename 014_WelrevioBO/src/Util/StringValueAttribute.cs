/*
 * Attribute that attaches one fixed string to a code element, which can be read back through Value
 * once fetched by reflection.
 */
using System;

namespace Welrevio.BO.Util
{
    public class StringValueAttribute : System.Attribute
    {
        private string _value;

        public StringValueAttribute(string value)
        {
            _value = value;
        }

        public string Value
        {
            get { return _value; }
        }
    }
}
