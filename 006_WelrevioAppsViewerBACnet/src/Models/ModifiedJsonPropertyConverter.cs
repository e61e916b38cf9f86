/*
 * Turns an edited property whose values are strings into a BACnetProperty, copying its descriptive
 * fields and parsing each value by the property's data type. GetInstance hands out one shared
 * converter, whose ToJsonProperty picks single or list handling and sends each string through
 * ConvertValue.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Welrevio.BO;
using System.Runtime.CompilerServices;

namespace Welrevio.Apps.Viewer.BACnet.Models
{
    public class ModifiedJsonPropertyConverter
    {
        private static ModifiedJsonPropertyConverter _instance = null;

        /// <summary>
        /// A fixed US culture makes the numeric parses read "12.5" as 12.5 whatever the server's
        /// culture is.
        /// </summary>
        private IFormatProvider GetCulture()
        {            
            return new CultureInfo("en-us");
        }

        static ModifiedJsonPropertyConverter()
        {
        }

        /// <summary>
        /// Creates the instance on the first call and returns that same one afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static ModifiedJsonPropertyConverter GetInstance()
        {
            if (_instance == null)
            {
                _instance = new ModifiedJsonPropertyConverter();
            }
            return _instance;
        }

        public BACnetProperty ToJsonProperty(ModifiedBACnetProperty prop)
        {
            BACnetProperty jProp = new BACnetProperty();
            jProp.displayText = prop.displayText;
            jProp.id = prop.id;
            jProp.name = prop.name;
            jProp.type = prop.type;
            jProp.array = prop.array;
            // A list value becomes a List<object> holding one converted entry per string, in
            // order; otherwise only value1[0] is read, so value1 needs at least one item.
            if (prop.valueIsArray)
            {
                List<object> values = new List<object>();
                foreach (string value in prop.value1)
                {
                    values.Add(ConvertValue(value, prop));
                }
                jProp.value = values;
            }
            else
            {
                jProp.value = ConvertValue(prop.value1[0], prop);
            }
            return jProp;
        }

        /// <summary>
        /// Bad text throws, for example Boolean.Parse("yes"); types not listed return the text
        /// unchanged.
        /// </summary>
        private Object ConvertValue(Object value, ModifiedBACnetProperty prop)
        {
            switch((BACnetDataType)prop.type)
            {
                case BACnetDataType.BOOLEAN:
                    return Boolean.Parse(value.ToString());
                case BACnetDataType.BIT_STRING:
                    return Boolean.Parse(value.ToString());
                case BACnetDataType.REAL:
                    return Single.Parse(value.ToString(), GetCulture());
                case BACnetDataType.DOUBLE:
                    return Double.Parse(value.ToString(), GetCulture());
                case BACnetDataType.SIGNED:
                    return Int32.Parse(value.ToString(), GetCulture());
                case BACnetDataType.UNSIGNED:
                    return UInt32.Parse(value.ToString(), GetCulture());
                case BACnetDataType.ENUMERATED:
                    // This parse uses the current thread culture rather than GetCulture.
                    return Int32.Parse(value.ToString());
                default:
                    return value;
            }
        }
    }
}
