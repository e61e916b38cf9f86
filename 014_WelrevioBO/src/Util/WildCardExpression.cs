/*
 * Converts a wildcard pattern into a regular expression and tests text against it, ignoring case.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Welrevio.BO.Util
{
    public class WildCardExpression
    {
        /// <summary>
        /// Letters, digits and underscores pass through, * becomes .*, ? becomes ., and every other
        /// character is escaped with a backslash so it matches literally. For example, "a?c.txt"
        /// becomes "a.c\.txt".
        /// </summary>
        public static String GetValidWildcardExpression(String test)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char ch in test)
            {
                if (char.IsDigit(ch))
                {
                    sb.Append(ch);
                }
                else if (char.IsLetter(ch))
                {
                    sb.Append(ch);
                }
                else if (ch == '_')
                {
                    sb.Append("_");
                }
                else if (ch == '*')
                {
                    sb.Append(".*");
                }
                else if (ch == '?')
                {
                    sb.Append(".");
                }
                else
                {
                    sb.Append(@"\" + ch);
                }
            }
            return sb.ToString();
        }

        public static bool IsMatch(String input, String pattern)
        {
            String regularExpression = GetValidWildcardExpression(pattern);
            // The pattern has no ^ or $ anchors, so it may match anywhere: "b?d" matches "abcde".
            return Regex.IsMatch(input, regularExpression, RegexOptions.IgnoreCase);
        }
    }
}
