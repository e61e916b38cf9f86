/*
 * Converts a comma separated string to a List<T> and back, each item through T's own converter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace Welrevio.Apps.Core.ComponentModel
{
    public class GenericListTypeConverter<T> : TypeConverter
    {
        /// <summary>
        /// Looked up once per converter instance from T and used for every item, in both
        /// directions.
        /// </summary>
        protected readonly TypeConverter typeConverter = TypeDescriptor.GetConverter(typeof(T));

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// A value that is not a string goes to the base TypeConverter. Empty entries are dropped
        /// and each piece is trimmed before T's converter parses it with the invariant culture, so
        /// "1, 2,,3" becomes 1, 2 and 3 for an int list; the culture argument is not used.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var text = value as string;
            if (text == null)
                return base.ConvertFrom(context, culture, value);
            return text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => (T)typeConverter.ConvertFromInvariantString(s.Trim())).ToList();
        }

        /// <summary>
        /// A value that is not an IEnumerable&lt;T&gt;, null included, gives an empty string;
        /// otherwise items are formatted invariantly and joined with "," and no spaces, e.g. 1, 2
        /// and 3 give "1,2,3".
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                var list = value as IEnumerable<T>;
                return list == null ? string.Empty : string.Join(",", list.Select(i => typeConverter.ConvertToInvariantString(i)));
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
