/*
 * Extension forms of CommonHelper's conversions, used by the settings store.
 */
using System;
using System.ComponentModel;

namespace Welrevio.Apps.Core
{
    public static class Extensions
    {
        public static TypeConverter GetWelrevioCustomTypeConverter(this Type type)
        {
            return CommonHelper.GetWelrevioCustomTypeConverter(type);
        }

        public static T To<T>(this object value)
        {
            return CommonHelper.To<T>(value);
        }
    }
}
