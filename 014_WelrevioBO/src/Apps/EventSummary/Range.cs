/*
 * Stores an inclusive Begin..End pair and converts it to and from a single string of the form
 * |TypeName|begin|end|. ToString escapes backslashes and pipes in the two values. Parse splits
 * only on unescaped pipes, undoes the escaping and converts the text back to T.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;

namespace Welrevio.BO.Apps.EventSummary
{
    [Serializable]
    [DataContract]
    public class Range<T> where T : IComparable<T>
    {
        public Range()
        {
        }

        public Range(T begin, T end)
            : this()
        {
            Begin = begin;
            End = end;
        }

        public T Begin { get; set; }
        public T End { get; set; }

        /// <summary>
        /// A backslash and the character after it are copied together, so an escaped pipe stays in
        /// the current part, backslash included, for Decode to remove. Example: "|Int32|0|65535|"
        /// gives five parts: "", "Int32", "0", "65535" and "".
        /// </summary>
        private static string[] SplitUnescaped(string val)
        {
            var parts = new List<string>();
            var current = new StringBuilder();
            for (int i = 0; i < val.Length; i++)
            {
                char c = val[i];
                if (c == '\\' && i + 1 < val.Length)
                {
                    current.Append(c);
                    current.Append(val[++i]);
                }
                else if (c == '|')
                {
                    parts.Add(current.ToString());
                    current.Length = 0;
                }
                else
                {
                    current.Append(c);
                }
            }
            parts.Add(current.ToString());
            return parts.ToArray();
        }

        private static string Encode(string val)
        {
            string res = val;
            // Backslashes are doubled before pipes are escaped; in the other order, the backslash
            // added before a pipe would be doubled too.
            res = res.Replace("\\", "\\\\");
            res = res.Replace("|", "\\|");
            return res;
        }

        private static string Decode(string val)
        {
            string res = val;
            res = res.Replace("\\|", "|");
            res = res.Replace("\\\\", "\\");
            return res;
        }

        public override string ToString()
        {
            string begin = Begin.ToString();
            begin = Encode(begin);
            string end = End.ToString();
            end = Encode(end);
            var typeName = typeof(T).Name;
            return string.Format("|{0}|{1}|{2}|", typeName, begin, end);
        }

        /// <summary>
        /// Empty input also throws ArgumentNullException. The count of five parts requires both the
        /// leading and the trailing pipe. The type name must equal typeof(T).Name, so "|Int32|...|"
        /// cannot be read as Range&lt;UInt16&gt;. Convert.ChangeType throws if a value does not
        /// convert to T.
        /// </summary>
        public static Range<T> Parse(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }

            Range<T> res = new Range<T>();

            var splitted = SplitUnescaped(value);

            if (splitted.Length != 5)
            {
                throw new FormatException("string does not contain 'type name', 'begin' and 'end' values");
            }

            var typeName = typeof(T).Name;
            if (typeName != splitted[1])
            {
                throw new FormatException("parsed 'type name' does not match expected 'type name'");
            }

            var beginStr = Decode(splitted[2]);
            var endStr = Decode(splitted[3]);

            res.Begin = (T)Convert.ChangeType(beginStr, typeof(T));
            res.End = (T)Convert.ChangeType(endStr, typeof(T));

            return res;
        }

        /// <summary>
        /// Both bounds are included, and if Begin is greater than End, no value matches.
        /// </summary>
        public bool Contains(T value)
        {
            if (value.CompareTo(Begin) < 0)
            {
                return false;
            }
            if (value.CompareTo(End) > 0)
            {
                return false;
            }
            return true;
        }
    }
}
