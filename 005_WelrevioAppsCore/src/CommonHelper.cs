/*
 * Converts values between types, using custom converters for lists of ints, decimals and strings,
 * grid column options and colour options, and the framework's TypeDescriptor converter for every
 * other type. The conversion tries the destination type's converter, then the source type's, then
 * maps an int to an enum, then uses Convert.ChangeType. It returns the value unchanged when it is
 * null or already assignable. Overloads without a culture use the invariant culture.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Collections.Generic;
using Welrevio.Apps.Core.ComponentModel;
using Welrevio.Apps.Core.Mvc;

namespace Welrevio.Apps.Core
{
    /// <summary>
    /// Utility class.
    /// </summary>
    public class CommonHelper
    {
        /// <summary>
        /// Gets a custom type converter for the certain type.
        /// </summary>
        /// <param name="type">Type.</param>
        /// <returns>Type converter.</returns>
        public static TypeConverter GetWelrevioCustomTypeConverter(Type type)
        {
            // Matches are on the exact type only, so a derived type or a List<long> falls through
            // to the default converter.
            if (type == typeof(List<int>))
            {
                return new GenericListTypeConverter<int>();
            }

            if (type == typeof(List<decimal>))
            {
                return new GenericListTypeConverter<decimal>();
            }

            if (type == typeof(List<string>))
            {
                return new GenericListTypeConverter<string>();
            }

            if (type == typeof(GridColumnOption))
            {
                return new GridColumnOptionTypeConverter();
            }

            // A property declared as either List or IList of GridColumnOption gets the same list
            // converter.
            if (type == typeof(List<GridColumnOption>) || type == typeof(IList<GridColumnOption>))
            {
                return new GridColumnOptionListTypeConverter();
            }

            if (type == typeof(ColorOption))
            {
                return new ColorOptionTypeConverter();
            }

            if (type == typeof(List<ColorOption>) || type == typeof(IList<ColorOption>))
            {
                return new ColorOptionListTypeConverter();
            }

            // no custom converter, so return default one
            return TypeDescriptor.GetConverter(type);
        }

        /// <summary>
        /// Converts a value to a destination type.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="destinationType">The type to convert the value to.</param>
        /// <returns>The converted value.</returns>
        public static object To(object value, Type destinationType)
        {
            return To(value, destinationType, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts a value to a destination type.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="destinationType">The type to convert the value to.</param>
        /// <param name="culture">Culture.</param>
        /// <returns>The converted value.</returns>
        public static object To(object value, Type destinationType, CultureInfo culture)
        {
            if (value != null)
            {
                var sourceType = value.GetType();

                TypeConverter destinationConverter = GetWelrevioCustomTypeConverter(destinationType);
                TypeConverter sourceConverter = GetWelrevioCustomTypeConverter(sourceType);
                // The destination's converter wins when both could handle the value, and the
                // source's converter is used only when the destination's cannot read the value's
                // type.
                if (destinationConverter != null && destinationConverter.CanConvertFrom(value.GetType()))
                {
                    return destinationConverter.ConvertFrom(null, culture, value);
                }

                if (sourceConverter != null && sourceConverter.CanConvertTo(destinationType))
                {
                    return sourceConverter.ConvertTo(null, culture, value, destinationType);
                }

                // An int maps through Enum.ToObject, so 2 becomes the member whose underlying
                // value is 2, even if no member is named for it. Other integer types such as long
                // do not take this path.
                if (destinationType.IsEnum && value is int)
                {
                    return Enum.ToObject(destinationType, (int)value);
                }

                // Convert.ChangeType needs a value that implements IConvertible and throws
                // otherwise.
                if (!destinationType.IsAssignableFrom(value.GetType()))
                {
                    return Convert.ChangeType(value, destinationType, culture);
                }
            }

            // A null value is returned as null whatever the destination type.
            return value;
        }

        /// <summary>
        /// Converts a value to a destination type.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <typeparam name="T">The type to convert the value to.</typeparam>
        /// <returns>The converted value.</returns>
        public static T To<T>(object value)
        {
            // Casting a null result to a non-nullable value type T throws a
            // NullReferenceException.
            return (T)To(value, typeof(T));
        }
    }
}
