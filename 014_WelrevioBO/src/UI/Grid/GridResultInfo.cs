/*
 * Builds one page of grid records from an in-memory sequence. CreateGridResultInfo passes the
 * entities and settings to GridQuery.Apply, which filters by the search rules, sorts by a property
 * read through reflection and caps the record count. It then counts records and pages and cuts out
 * the requested page. The two-parameter subclass reuses that page and adds a Data object.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace Welrevio.BO.UI.Grid
{
    /// <summary>
    /// One page of a grid's records with the total count of records and pages.
    /// </summary>
    [DataContract]
    public class GridResultInfo<T> : ResultInfo
    {
        public GridResultInfo()
        {
        }

        public GridResultInfo(ResultInfo resultInfo)
            : base(resultInfo.ObjectID, resultInfo.ResultCode, resultInfo.Message, resultInfo.TextKey, resultInfo.IsSuccessful, resultInfo.IsCreation, resultInfo.AlreadyExists)
        {
        }

        public GridResultInfo(List<T> resultArray, ResultInfo resultInfo, uint totalRecords, uint totalPages)
            : this(resultInfo)
        {
            ResultArray = resultArray;
            TotalRecords = totalRecords;
            TotalPages = totalPages;
        }

        public GridResultInfo(List<T> resultArray, uint totalRecords, uint totalPages, int resultCode, string message, string textKey)
            : base(resultCode, message, textKey)
        {
            ResultArray = resultArray;
            TotalRecords = totalRecords;
            TotalPages = totalPages;
        }

        [DataMember]
        public List<T> ResultArray { get; set; }

        [DataMember]
        public uint TotalRecords { get; set; }

        [DataMember]
        public uint TotalPages { get; set; }

        /// <summary>
        /// Searches, sorts and pages the entities as the settings say; without settings every
        /// entity is returned on one page.
        /// </summary>
        public static GridResultInfo<T> CreateGridResultInfo(IEnumerable<T> entities, GridSettings gridSettings, object options = null)
        {
            List<T> records = GridQuery.Apply(entities ?? new T[0], gridSettings);
            // Counted after search and the MaxNumberRecords cap but before paging, so this is the
            // size of the whole result, not of the page.
            uint totalRecords = (uint)records.Count;
            uint totalPages = 1;
            if (gridSettings != null && gridSettings.PageSize > 0)
            {
                // Ceiling division: 45 records with a page size of 20 give (45 + 19) / 20 = 3
                // pages, and no records give 0 pages.
                totalPages = (uint)((records.Count + gridSettings.PageSize - 1) / gridSettings.PageSize);
                // A PageIndex of 0 or below is read as page 1. An index past the last page yields
                // an empty list.
                int pageIndex = Math.Max(gridSettings.PageIndex, 1);
                // Page 3 of size 20 skips 40 records and takes the remaining 5 of 45.
                records = records.Skip((pageIndex - 1) * gridSettings.PageSize).Take(gridSettings.PageSize).ToList();
            }
            return new GridResultInfo<T>(records, Results.SUCCESS, totalRecords, totalPages);
        }
    }

    /// <summary>
    /// A grid result that also carries the object its records were taken from.
    /// </summary>
    [DataContract]
    public class GridResultInfo<T, U> : GridResultInfo<T>
    {
        public GridResultInfo()
        {
        }

        public GridResultInfo(ResultInfo resultInfo)
            : base(resultInfo)
        {
        }

        [DataMember]
        public U Data { get; set; }

        public static GridResultInfo<T, U> CreateGridResultInfo(IEnumerable<T> entities, U data, GridSettings gridSettings, object options)
        {
            GridResultInfo<T> page = GridResultInfo<T>.CreateGridResultInfo(entities, gridSettings, options);
            // The ResultInfo constructor copies only the result fields, so the page's records and
            // counts are copied in the initializer.
            return new GridResultInfo<T, U>(page)
            {
                ResultArray = page.ResultArray,
                TotalRecords = page.TotalRecords,
                TotalPages = page.TotalPages,
                Data = data
            };
        }
    }

    internal static class GridQuery
    {
        internal static List<T> Apply<T>(IEnumerable<T> entities, GridSettings gridSettings)
        {
            IEnumerable<T> records = entities;
            if (gridSettings == null)
            {
                return records.ToList();
            }
            if (gridSettings.IsSearch && gridSettings.Where != null && gridSettings.Where.rules != null && gridSettings.Where.rules.Length > 0)
            {
                // Only "or", in any case, makes one matching rule enough. Any other groupOp,
                // including null, requires every rule to match.
                bool any = string.Equals(gridSettings.Where.groupOp, "or", StringComparison.OrdinalIgnoreCase);
                Rule[] rules = gridSettings.Where.rules;
                // The filter runs lazily: the rules are evaluated when ToList enumerates the
                // records.
                records = records.Where(e => any ? rules.Any(r => Matches(e, r)) : rules.All(r => Matches(e, r)));
            }
            if (!string.IsNullOrEmpty(gridSettings.SortColumn))
            {
                // Keys are compared with Comparer<object>.Default, which needs IComparable values
                // and puts null first. A missing property gives null for every entity.
                Func<T, object> key = e => Value(e, gridSettings.SortColumn);
                records = string.Equals(gridSettings.SortOrder, "desc", StringComparison.OrdinalIgnoreCase)
                    ? records.OrderByDescending(key, Comparer<object>.Default)
                    : records.OrderBy(key, Comparer<object>.Default);
            }
            // The cap comes after sorting, so it keeps the first records of the sorted order.
            if (gridSettings.MaxNumberRecords > 0)
            {
                records = records.Take(gridSettings.MaxNumberRecords);
            }
            return records.ToList();
        }

        private static object Value(object entity, string field)
        {
            if (entity == null)
            {
                return null;
            }
            // The property name is matched case-insensitively. An unknown name gives null, which
            // Matches treats as an empty string.
            PropertyInfo property = entity.GetType().GetProperty(field, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            return property == null ? null : property.GetValue(entity, null);
        }

        private static bool Matches(object entity, Rule rule)
        {
            object value = Value(entity, rule.field);
            string text = value == null ? string.Empty : Convert.ToString(value, CultureInfo.InvariantCulture);
            string data = rule.data ?? string.Empty;
            double number, dataNumber;
            // Numbers compare numerically only when both sides parse. For example, "10" against
            // "9" gives gt true, where an ordinal text comparison would put "10" first.
            int compare = double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number)
                && double.TryParse(data, NumberStyles.Float, CultureInfo.InvariantCulture, out dataNumber)
                ? number.CompareTo(dataNumber)
                : string.Compare(text, data, StringComparison.OrdinalIgnoreCase);
            switch (rule.op)
            {
                case "ne": return compare != 0;
                case "lt": return compare < 0;
                case "le": return compare <= 0;
                case "gt": return compare > 0;
                case "ge": return compare >= 0;
                // bw, ew and cn always work on the text, even when both sides are numbers.
                case "bw": return text.StartsWith(data, StringComparison.OrdinalIgnoreCase);
                case "ew": return text.EndsWith(data, StringComparison.OrdinalIgnoreCase);
                case "cn": return text.IndexOf(data, StringComparison.OrdinalIgnoreCase) >= 0;
                // eq, a null op and any unknown op all test for equality.
                default: return compare == 0;
            }
        }
    }
}
