/*
 * Shared constants for sizes, default ids and timeouts, plus SQL date bounds that the static
 * constructor computes once.
 */
using System;
using System.Data.SqlTypes;

namespace Welrevio.BO
{
	public class Constants
	{
		public static DateTime MIN_SQL_DATETIME;
		public static DateTime MAX_SQL_DATETIME;
		/// <summary>
		/// The bounds sit inside SqlDateTime's range, six years above its minimum and one day below
		/// its maximum. Subtracting up to six years from the minimum, or adding up to a day to the
		/// maximum, still stays within range.
		/// </summary>
		static Constants()
		{
			MIN_SQL_DATETIME = SqlDateTime.MinValue.Value.AddYears(6);
			MAX_SQL_DATETIME = SqlDateTime.MaxValue.Value.AddDays(-1);
		}

		public const int MAX_STRING_SIZE = 255;
        public const int MAX_LONGSTRING_SIZE = 1000;
        public const int MAX_NVARCHAR_SIZE = 28;
		public const int ID_UNDEFINED = -1;
        public const int DEFAULT_GROUP_ID = -1;
        public const int DEFAULT_TIMEZONEID = 29;
        public const int DEFAULT_INDEX_VALUE = 0;
		public const int DEFAULT_LANGUAGEID = 9;
		public const string SERVICENAMESPACE = "http://welrevio.com/services/";
		public const uint DEFAULT_CM_EVENT_TIMEOUT = 5;
	}
}
