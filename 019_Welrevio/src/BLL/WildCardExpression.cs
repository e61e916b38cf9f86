using System.Text.RegularExpressions;
using System.Text;



namespace Welrevio.BLL
{
    #region WildCardExpression

    /// <summary>
    /// Wildcard expression evaluator implementation written in C#.
    /// Wildcard comparisons are case insensitive.
    /// <b>Valid wildcard specifiers are:</b>
    /// * = Matches any number of any character.
    /// ? = Matches exactly one character.
    /// <b>All other characters are matched as is.</b>
    /// </summary>
    public class WildCardExpression
    {
        public static string GetValidWildcardExpression(string test)
        {
            StringBuilder finalExpression = new StringBuilder();
            char ch;
            foreach (char c in test)
            {
                ch = c;
                if (char.IsDigit(ch))
                {
                    finalExpression.Append(ch);
                }
                else if (char.IsLetter(ch))
                {
                    finalExpression.Append(ch);
                }
                else if (ch == '_')
                {
                    finalExpression.Append("_");
                }
                else if (ch == '*')
                {
                    finalExpression.Append(".*");
                }
                else if (ch == '?')
                {
                    finalExpression.Append(".");
                }
                else
                {
                    finalExpression.Append("\\" + ch);
                }
            }
            return finalExpression.ToString();
        }


        /// <summary>
        /// This method checks to see if the given string matches the specified wildcard
        /// pattern. The match is case insensitive.
        /// </summary>
        /// <param name="input">Input string.</param>
        /// <param name="pattern">Wildcard pattern.</param>
        /// <returns>True if the input matches the pattern.</returns>
        public static bool IsMatch(string input, string pattern)
        {
            string regularExpressionPattern = GetValidWildcardExpression(pattern);
            return Regex.IsMatch(input, regularExpressionPattern, RegexOptions.IgnoreCase);
        }
    }

    #endregion
}
