/*
 * Evaluates custom periods. A custom period is stored as the JSON of a CustomPeriod; each of its
 * periods has a From and a To bound, either a date written in the period's DateFormat (From, To) or
 * an expression (FromExpression, ToExpression) evaluated against a reference date:
 *   an anchor: now, today, week (Monday 00:00), month (1st 00:00), year (1 January 00:00),
 *   then any number of offsets: + or -, a number and a unit: y (years), M (months), w (weeks),
 *   d (days), h (hours), m (minutes), s (seconds).
 * For example "today-1d" is yesterday at 00:00 and "month-1M" the start of the previous month.
 * A date format is a day, month and year part (d..., m/M..., y...) joined by a separator, as a
 * jQuery date picker or .NET writes it ("dd/mm/yy", "dd/MM/yyyy"); a date may carry a time
 * ("HH:mm" or "HH:mm:ss") after a space.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Welrevio.BO.CustomPeriods;

namespace Welrevio.BO.Util
{
    public static class CustomPeriodHelper
    {
        /// <summary>
        /// The date format of a custom period that names none.
        /// </summary>
        public const string DefaultDateFormat = "dd/MM/yyyy";

        private static readonly Regex ExpressionPattern = new Regex(
            @"^\s*(?<anchor>(?i:now|today|week|month|year))(?<offsets>(\s*[+-]\s*\d+\s*[yMwdhms])*)\s*$");

        private static readonly Regex OffsetPattern = new Regex(@"(?<sign>[+-])\s*(?<number>\d+)\s*(?<unit>[yMwdhms])");

        /// <summary>
        /// The custom period of the JSON, with the From and To of each period that has expressions
        /// set to the expressions' dates for the start date. Null when there is no JSON.
        /// </summary>
        public static CustomPeriod BuildFromJSON(string json, DateTime startDate)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return null;
            }
            CustomPeriod customPeriod = BOUtil.Deserialize<CustomPeriod>(json);
            if (customPeriod == null)
            {
                return null;
            }
            foreach (Period period in customPeriod.Periods)
            {
                DateTime? from = EvaluateExpression(period.FromExpression, customPeriod.Selections, startDate);
                if (from.HasValue)
                {
                    period.From = FormatJQueryDate(from.Value, customPeriod.DateFormat, "/");
                }
                DateTime? to = EvaluateExpression(period.ToExpression, customPeriod.Selections, startDate);
                if (to.HasValue)
                {
                    period.To = FormatJQueryDate(to.Value, customPeriod.DateFormat, "/");
                }
            }
            return customPeriod;
        }

        /// <summary>
        /// The from and to dates of the period for the reference date: each bound by its expression
        /// if it has one, else by its date (written in the default date format, or ISO). The
        /// selections are named values an expression takes as {Key}. A bound that can't be read is null.
        /// </summary>
        public static DateTime?[] EvaluateToDateTime(Period period, List<KeyValuePair> selections, DateTime reference)
        {
            DateTime? from = string.IsNullOrWhiteSpace(period.FromExpression)
                ? Evaluate(period.From, reference)
                : EvaluateExpression(period.FromExpression, selections, reference);
            DateTime? to = string.IsNullOrWhiteSpace(period.ToExpression)
                ? Evaluate(period.To, reference)
                : EvaluateExpression(period.ToExpression, selections, reference);
            return new DateTime?[] { from, to };
        }

        /// <summary>
        /// The date of an expression (or of a date) for the reference date (now if none). Null when
        /// the text is empty or neither an expression nor a date.
        /// </summary>
        public static DateTime? Evaluate(string expression, DateTime? reference)
        {
            if (string.IsNullOrWhiteSpace(expression))
            {
                return null;
            }
            DateTime now = reference ?? DateTime.Now;
            Match match = ExpressionPattern.Match(expression);
            if (!match.Success)
            {
                DateTime date;
                if (DateTime.TryParseExact(expression.Trim(), new[] { "yyyy-MM-dd", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-ddTHH:mm:ss" },
                    CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                {
                    return date;
                }
                return ParseJQueryDate(expression, DefaultDateFormat, "/");
            }

            DateTime result;
            switch (match.Groups["anchor"].Value.ToLowerInvariant())
            {
                case "today":
                    result = now.Date;
                    break;
                case "week":
                    result = now.Date.AddDays(-(((int)now.DayOfWeek + 6) % 7));
                    break;
                case "month":
                    result = new DateTime(now.Year, now.Month, 1, 0, 0, 0, now.Kind);
                    break;
                case "year":
                    result = new DateTime(now.Year, 1, 1, 0, 0, 0, now.Kind);
                    break;
                default:
                    result = now;
                    break;
            }
            foreach (Match offset in OffsetPattern.Matches(match.Groups["offsets"].Value))
            {
                int amount = int.Parse(offset.Groups["number"].Value, CultureInfo.InvariantCulture);
                if (offset.Groups["sign"].Value == "-")
                {
                    amount = -amount;
                }
                switch (offset.Groups["unit"].Value)
                {
                    case "y": result = result.AddYears(amount); break;
                    case "M": result = result.AddMonths(amount); break;
                    case "w": result = result.AddDays(7 * amount); break;
                    case "d": result = result.AddDays(amount); break;
                    case "h": result = result.AddHours(amount); break;
                    case "m": result = result.AddMinutes(amount); break;
                    default: result = result.AddSeconds(amount); break;
                }
            }
            return result;
        }

        /// <summary>
        /// The date written in the format, its parts joined by the separator, with an optional time
        /// after a space. Null when the text doesn't fit the format.
        /// </summary>
        public static DateTime? ParseJQueryDate(string date, string format, string separator)
        {
            if (string.IsNullOrWhiteSpace(date))
            {
                return null;
            }
            string[] formatParts = DatePart(format).Split(new[] { separator }, StringSplitOptions.None);
            string[] dateAndTime = date.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            string[] dateParts = dateAndTime[0].Split(new[] { separator }, StringSplitOptions.None);
            if (dateParts.Length != formatParts.Length)
            {
                return null;
            }

            int day = -1, month = -1, year = -1;
            for (int i = 0; i < formatParts.Length; i++)
            {
                int value;
                if (!int.TryParse(dateParts[i], NumberStyles.None, CultureInfo.InvariantCulture, out value))
                {
                    return null;
                }
                switch (char.ToLowerInvariant(formatParts[i].Trim().Length > 0 ? formatParts[i].Trim()[0] : ' '))
                {
                    case 'd': day = value; break;
                    case 'm': month = value; break;
                    case 'y': year = value < 100 ? 2000 + value : value; break;
                    default: return null;
                }
            }
            if (day < 1 || month < 1 || month > 12 || year < 1 || day > DateTime.DaysInMonth(year, month))
            {
                return null;
            }

            TimeSpan time = TimeSpan.Zero;
            if (dateAndTime.Length > 1
                && !TimeSpan.TryParseExact(dateAndTime[1].Trim(), new[] { @"h\:m\:s", @"h\:m" }, CultureInfo.InvariantCulture, out time))
            {
                return null;
            }
            if (time < TimeSpan.Zero || time >= TimeSpan.FromDays(1))
            {
                return null;
            }
            return new DateTime(year, month, day).Add(time);
        }

        /// <summary>
        /// A custom period JSON with one period of the last 24 hours: where the event viewer starts.
        /// </summary>
        public static string GetDefaultStartDateForEventViewer()
        {
            return RelativePeriodJSON("now-1d", "now");
        }

        /// <summary>
        /// A custom period JSON with one period from today 00:00 to now.
        /// </summary>
        public static string GetDefaultRelative()
        {
            return RelativePeriodJSON("today", "now");
        }

        private static string RelativePeriodJSON(string fromExpression, string toExpression)
        {
            CustomPeriod customPeriod = new CustomPeriod { DateFormat = DefaultDateFormat };
            customPeriod.Periods.Add(new Period
            {
                PeriodType = CustomPeriodType.RELATIVE,
                FromExpression = fromExpression,
                ToExpression = toExpression
            });
            return BOUtil.Serialize(customPeriod);
        }

        private static DateTime? EvaluateExpression(string expression, List<KeyValuePair> selections, DateTime reference)
        {
            if (string.IsNullOrWhiteSpace(expression))
            {
                return null;
            }
            if (selections != null)
            {
                foreach (KeyValuePair selection in selections)
                {
                    if (!string.IsNullOrEmpty(selection.Key))
                    {
                        expression = expression.Replace("{" + selection.Key + "}", selection.Value ?? string.Empty);
                    }
                }
            }
            return Evaluate(expression, reference);
        }

        private static string FormatJQueryDate(DateTime date, string format, string separator)
        {
            string[] formatParts = DatePart(format).Split(new[] { separator }, StringSplitOptions.None);
            string[] parts = new string[formatParts.Length];
            for (int i = 0; i < formatParts.Length; i++)
            {
                switch (char.ToLowerInvariant(formatParts[i].Trim().Length > 0 ? formatParts[i].Trim()[0] : ' '))
                {
                    case 'd': parts[i] = date.Day.ToString("00", CultureInfo.InvariantCulture); break;
                    case 'm': parts[i] = date.Month.ToString("00", CultureInfo.InvariantCulture); break;
                    default: parts[i] = date.Year.ToString("0000", CultureInfo.InvariantCulture); break;
                }
            }
            return string.Join(separator, parts) + " " + date.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
        }

        private static string DatePart(string format)
        {
            string dateFormat = string.IsNullOrWhiteSpace(format) ? DefaultDateFormat : format.Trim();
            int space = dateFormat.IndexOf(' ');
            return space < 0 ? dateFormat : dateFormat.Substring(0, space);
        }
    }
}
