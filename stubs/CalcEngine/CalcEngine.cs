// Stand-in for the third-party CalcEngine library (Excel-like expression engine: IF, AND, OR, NOT, SUM,
// comparisons with = and <>, quoted strings). Only the members the custom-grid code calls; the parsing and
// evaluation are handed on to NCalc.
using System;
using System.Linq;
using System.Text;
using NCalc;

namespace CalcEngine
{
    public class CalcEngine
    {
        /// <summary>
        /// Evaluates an Excel-like expression. Numbers come back as double, comparisons as bool, text as string.
        /// </summary>
        public object Evaluate(string expression)
        {
            if (expression == null)
                throw new ArgumentNullException("expression");

            string text = expression.Trim();
            if (text.StartsWith("="))
                text = text.Substring(1);

            Expression e = new Expression(ToSingleQuotedStrings(text), EvaluateOptions.IgnoreCase);
            e.EvaluateFunction += EvaluateExcelFunction;
            e.EvaluateParameter += EvaluateExcelConstant;

            return Normalize(e.Evaluate());
        }

        private static object Normalize(object value)
        {
            if (value is bool || value is string || value == null)
                return value;
            if (value is IConvertible)
                return Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
            return value;
        }

        // Excel writes text between double quotes ("" for a quote inside); NCalc reads text between single quotes.
        private static string ToSingleQuotedStrings(string text)
        {
            StringBuilder sb = new StringBuilder(text.Length);
            bool inString = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '"')
                {
                    if (inString && i + 1 < text.Length && text[i + 1] == '"')
                    {
                        sb.Append('"');
                        i++;
                        continue;
                    }
                    inString = !inString;
                    sb.Append('\'');
                }
                else if (inString && (c == '\'' || c == '\\'))
                {
                    sb.Append('\\').Append(c);
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        private static void EvaluateExcelConstant(string name, ParameterArgs args)
        {
            if (string.Equals(name, "TRUE", StringComparison.OrdinalIgnoreCase))
                args.Result = true;
            else if (string.Equals(name, "FALSE", StringComparison.OrdinalIgnoreCase))
                args.Result = false;
        }

        private static void EvaluateExcelFunction(string name, FunctionArgs args)
        {
            switch (name.ToUpperInvariant())
            {
                case "AND":
                    args.Result = args.EvaluateParameters().All(p => Convert.ToBoolean(p));
                    break;
                case "OR":
                    args.Result = args.EvaluateParameters().Any(p => Convert.ToBoolean(p));
                    break;
                case "NOT":
                    args.Result = !Convert.ToBoolean(args.Parameters[0].Evaluate());
                    break;
                case "SUM":
                    args.Result = args.EvaluateParameters().Sum(p => Convert.ToDouble(p));
                    break;
                case "AVERAGE":
                    args.Result = args.EvaluateParameters().Average(p => Convert.ToDouble(p));
                    break;
            }
        }
    }
}
