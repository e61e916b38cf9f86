/*
 * Converts grid column options and colour options to and from text: the fields of one option are
 * separated by ':' and the options of a list by ';'.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Welrevio.Apps.Core.Mvc;

namespace Welrevio.Apps.Core.ComponentModel
{
    /// <summary>
    /// Subclasses supply only Parse and Format for a single option; this base does the ':' split,
    /// the null case and the ';' list forms that OptionListTypeConverter calls.
    /// </summary>
    public abstract class OptionTypeConverter<T> : TypeConverter
    {
        protected abstract T Parse(string[] fields);
        protected abstract string Format(T option);

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// The string is split on every ':' with empty fields kept, so each field stays at its
        /// position; Parse then reads the fields by index.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var text = value as string;
            return text == null ? base.ConvertFrom(context, culture, value) : Parse(text.Split(':'));
        }

        /// <summary>
        /// A null value becomes an empty string without reaching Format.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
                return value == null ? string.Empty : Format((T)value);
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// OptionListTypeConverter calls this only with a string. Empty entries between ';' are
        /// dropped, so "a:1:True:2;;b:0:False:1" yields two GridColumnOption items.
        /// </summary>
        public object ListFrom(object value)
        {
            return ((string)value).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(s => Parse(s.Split(':'))).ToList();
        }

        /// <summary>
        /// A value that is not an IEnumerable&lt;T&gt; gives an empty string; otherwise each option
        /// is formatted and the options are joined with ';'.
        /// </summary>
        public string ListTo(object value)
        {
            var list = value as IEnumerable<T>;
            return list == null ? string.Empty : string.Join(";", list.Select(Format));
        }
    }

    public class GridColumnOptionTypeConverter : OptionTypeConverter<GridColumnOption>
    {
        /// <summary>
        /// Expects the fields name, type, hidden and order, in that order; fewer than four throw
        /// IndexOutOfRangeException, a bad number or a hidden field that is not true or false
        /// throws FormatException, and extra fields are ignored.
        /// </summary>
        protected override GridColumnOption Parse(string[] f)
        {
            return new GridColumnOption { ColumnName = f[0], TypeColumn = int.Parse(f[1], CultureInfo.InvariantCulture), Hidden = bool.Parse(f[2]), Order = int.Parse(f[3], CultureInfo.InvariantCulture) };
        }

        /// <summary>
        /// bool.ToString writes True or False, which bool.Parse reads back, and both numbers use
        /// the invariant culture on both sides, so a column named Name with type 1, hidden, order 3
        /// becomes "Name:1:True:3" and parses back the same.
        /// </summary>
        protected override string Format(GridColumnOption o)
        {
            return string.Join(":", o.ColumnName, o.TypeColumn.ToString(CultureInfo.InvariantCulture), o.Hidden.ToString(), o.Order.ToString(CultureInfo.InvariantCulture));
        }
    }

    public class ColorOptionTypeConverter : OptionTypeConverter<ColorOption>
    {
        /// <summary>
        /// Fields are colour, minimum and maximum, so "#FF0000:0:50" gives HexaColor "#FF0000",
        /// MinValue 0 and MaxValue 50; fewer than three fields or a non-integer bound throw.
        /// </summary>
        protected override ColorOption Parse(string[] f)
        {
            return new ColorOption { HexaColor = f[0], MinValue = int.Parse(f[1], CultureInfo.InvariantCulture), MaxValue = int.Parse(f[2], CultureInfo.InvariantCulture) };
        }

        protected override string Format(ColorOption o)
        {
            return string.Join(":", o.HexaColor, o.MinValue.ToString(CultureInfo.InvariantCulture), o.MaxValue.ToString(CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// Turns an option converter into a converter for whole lists: one TConverter is created per
    /// list converter and does the ';' splitting and joining through ListFrom and ListTo.
    /// </summary>
    public class OptionListTypeConverter<T, TConverter> : TypeConverter where TConverter : OptionTypeConverter<T>, new()
    {
        private readonly TConverter item = new TConverter();

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Only a string goes to ListFrom, which is why ListFrom can cast without a check;
            // anything else falls to the base class.
            return value is string ? item.ListFrom(value) : base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            return destinationType == typeof(string) ? item.ListTo(value) : base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// Binds both type arguments, so this list converter can be named as a single type with no
    /// generic parameters.
    /// </summary>
    public class GridColumnOptionListTypeConverter : OptionListTypeConverter<GridColumnOption, GridColumnOptionTypeConverter> { }

    public class ColorOptionListTypeConverter : OptionListTypeConverter<ColorOption, ColorOptionTypeConverter> { }
}
