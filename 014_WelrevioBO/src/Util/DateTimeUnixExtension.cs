/*
 * Converts between DateTime and Unix time (seconds or milliseconds since 1970-01-01 UTC), and from
 * UTC to the time of a named time zone (a TimeZoneInfo ID).
 */
using System;

namespace Welrevio.BO.Util
{
    public static class DateTimeUnixExtension
    {
        public enum UnixTimePrecision
        {
            Seconds,
            Milliseconds
        }

        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// The Unix time of the date, its clock time taken as UTC; dates before 1970 give a negative value.
        /// </summary>
        public static long ToUnixTime(this DateTime dateTime, UnixTimePrecision precision)
        {
            TimeSpan sinceEpoch = DateTime.SpecifyKind(dateTime, DateTimeKind.Utc) - UnixEpoch;
            return precision == UnixTimePrecision.Milliseconds
                ? (long)sinceEpoch.TotalMilliseconds
                : (long)sinceEpoch.TotalSeconds;
        }

        /// <summary>
        /// The time in the named time zone of the date, its clock time taken as UTC. Without a zone
        /// name the date stays UTC.
        /// </summary>
        public static DateTime ToLocalTime(this DateTime dateTime, string timeZoneName)
        {
            DateTime utc = DateTime.SpecifyKind(dateTime, DateTimeKind.Utc);
            if (string.IsNullOrEmpty(timeZoneName))
            {
                return utc;
            }
            return TimeZoneInfo.ConvertTimeFromUtc(utc, TimeZoneInfo.FindSystemTimeZoneById(timeZoneName));
        }

        /// <summary>
        /// The date of a Unix time, in the named time zone.
        /// </summary>
        public static DateTime FromUnixTimeToDateTime(ulong unixTime, UnixTimePrecision precision, string timeZoneName)
        {
            DateTime utc = precision == UnixTimePrecision.Milliseconds
                ? UnixEpoch.AddMilliseconds(unixTime)
                : UnixEpoch.AddSeconds(unixTime);
            return utc.ToLocalTime(timeZoneName);
        }
    }
}
