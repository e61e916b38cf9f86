/*
 * Archive data access for SQL Server. Each archive database (ArchiveDatabaseConfig) holds the
 * tables of ArchiveDatabase.sql: ArchivedValues (numeric values of an object property, one row per
 * timestamp and array index) and ArchivedStringValues (the same for strings). Writes go to the
 * database whose connection string the caller gives; reads go through every database set up by
 * InitializeDatabases whose date range meets the requested range. Timestamps are stored as given.
 * A status ID of 0 or less reads values of any status.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using NLog;
using Welrevio.BO;
using Welrevio.BO.ArchiveDatabaseConfig;
using Welrevio.BO.CustomPeriods;
using Welrevio.BO.Data;
using Welrevio.BO.DataManipulators;
using Welrevio.BO.Objects;
using Welrevio.Utilities;

namespace Welrevio.DALArchive.AdoNet.SqlServer
{
	/// <summary>
	/// Stores and reads the archived values of object properties in one or more SQL Server
	/// databases. Writes go to the connection string the caller gives, using parameterized
	/// commands. Reads go through ReadRows, which queries each database in _databases whose date
	/// range meets the request, merges the rows and sorts them. ToHistoryValues then groups them
	/// into per-timestamp arrays, and ReadSeries reduces them to index-0 numbers for aggregation
	/// and statistics. InitializeDatabases must run before any read, since _databases starts empty
	/// and reads then find no rows. Failures are logged and returned as null, zero, an empty array
	/// or a failure ResultInfo, not thrown.
	/// </summary>
	public class SQLServerObjectDao : IObjectHistoryDao
	{
		private static Logger logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// These table names are put into the SQL text and also act as the switch in ReadRows that
		/// picks the [Value] or [StringValue] column.
		/// </summary>
		private const string NumericTable = "ArchivedValues";
		private const string StringTable = "ArchivedStringValues";

		/// <summary>
		/// Leaves _connectionString empty, so InitializeDatabase falls back to the local default
		/// server with integrated security.
		/// </summary>
		public SQLServerObjectDao()
			: this(string.Empty)
		{
		}

		/// <summary>
		/// Only InitializeDatabase reads this field; reads use each config's connection string and
		/// writes use the caller's.
		/// </summary>
		private string _connectionString = string.Empty;
		public SQLServerObjectDao(string connectionString)
		{
			// A null argument passes this test and is stored as null; InitializeDatabase uses
			// IsNullOrEmpty, so null also gets the local default.
			if (connectionString != string.Empty)
			{
				_connectionString = connectionString;
			}
		}

		public string ConnectionSring
		{
			get
			{
				return _connectionString;
			}
		}

		/// <summary>
		/// Set by InitializeDatabases and read by ReadRows; there is no other way to add a database
		/// to the read path.
		/// </summary>
		private ArchiveDatabaseConfig[] _databases = new ArchiveDatabaseConfig[0];

		#region Initialize Db

		/// <summary>
		/// With a year the name gets an underscore and the year appended. The database is created
		/// but not added to _databases, so reads do not see it.
		/// </summary>
		public ResultInfo InitializeDatabase(string databaseName, string path, int? year = null, bool toUpdate = false)
		{
			string name = year.HasValue ? databaseName + "_" + year.Value : databaseName;
			return CreateDatabase(string.IsNullOrEmpty(_connectionString) ? "Data Source=.;Integrated Security=True" : _connectionString, name, path);
		}

		/// <summary>
		/// _databases is replaced before any creation, and null becomes an empty array. Creation
		/// stops at the first failure, but every config stays in _databases and is still queried by
		/// reads.
		/// </summary>
		public ResultInfo InitializeDatabases(ArchiveDatabaseConfig[] archiveDatabases, bool toUpdate = false)
		{
			_databases = archiveDatabases ?? new ArchiveDatabaseConfig[0];
			foreach (ArchiveDatabaseConfig config in _databases)
			{
				ResultInfo result = CreateDatabase(config.ConnectionString, config.DatabaseName, config.Path);
				if (result.IsFailure)
				{
					return result;
				}
			}
			return Results.SUCCESS;
		}

		/// <summary>
		/// Runs the embedded ArchiveDatabase.sql on the server of the connection string, its
		/// DATABASE_NAME and %PATH% replaced.
		/// </summary>
		private static ResultInfo CreateDatabase(string connectionString, string databaseName, string path)
		{
			try
			{
				// databaseName is passed by ref, so the name in the messages below is the value
				// SQLUtil hands back.
				if (!SQLUtil.CreateDatabase(connectionString, ref databaseName, path, Assembly.GetExecutingAssembly().GetManifestResourceStream("Welrevio.DALArchive.AdoNet.SqlServer.ArchiveDatabase.sql")))
				{
					return new ResultInfo(-1, "Could not create the archive database " + databaseName, "DAL_ARCHIVE_INIT");
				}
				return Results.SUCCESS;
			}
			catch (Exception ex)
			{
				// Any exception, including one from SQLUtil, becomes a failure result with the
				// DAL_ARCHIVE_INIT code.
				logger.ErrorException("InitializeDatabase failed for archive database '" + databaseName + "'", ex);
				return new ResultInfo(-1, "Could not create the archive database " + databaseName + ": " + ex.Message, "DAL_ARCHIVE_INIT");
			}
		}

		#endregion

		#region Reading

		/// <summary>
		/// One row of either table. Value is filled only for the numeric table and StringValue only
		/// for the string table.
		/// </summary>
		private class ArchiveRow
		{
			public DateTime Timestamp;
			public int Index;
			public double? Value;
			public string StringValue;
			public int StatusID;
		}

		/// <summary>
		/// Sets Initial Catalog to the config's DatabaseName when one is given, so the config's
		/// connection string may name only the server.
		/// </summary>
		private static string ConnectionStringOf(ArchiveDatabaseConfig config)
		{
			SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(config.ConnectionString);
			if (!string.IsNullOrEmpty(config.DatabaseName))
			{
				builder.InitialCatalog = config.DatabaseName;
			}
			return builder.ConnectionString;
		}

		/// <summary>
		/// Reads the rows of one object property from every configured database that meets the range.
		/// </summary>
		private List<ArchiveRow> ReadRows(string table, int objectPropertyID, DateTime startDate, DateTime endDate, int statusID, string extraCondition = "", Action<SqlCommand> addParameters = null)
		{
			List<ArchiveRow> rows = new List<ArchiveRow>();
			// Only the constant table names and extraCondition are concatenated; every value is
			// bound as a parameter. With a status ID of 0 or less the OR short-circuits and every
			// status matches.
			string sql = "SELECT [TimestampGMT], [Index], " + (table == NumericTable ? "[Value]" : "[StringValue]") + ", [StatusID] FROM [" + table + "]" +
				" WHERE [ObjectPropertyID] = @objectPropertyID AND [TimestampGMT] >= @startDate AND [TimestampGMT] <= @endDate" +
				" AND (@statusID <= 0 OR [StatusID] = @statusID)" + extraCondition +
				" ORDER BY [TimestampGMT], [Index]";
			foreach (ArchiveDatabaseConfig config in _databases)
			{
				// Overlap test: a database is skipped when it ends before the range starts or
				// starts after it ends. A missing StartDate or EndDate counts as open on that
				// side.
				if ((config.EndDate.HasValue && config.EndDate.Value < startDate) || (config.StartDate.HasValue && config.StartDate.Value > endDate))
				{
					continue;
				}
				// Each database gets its own connection, opened and disposed inside this
				// iteration.
				using (SqlConnection connection = new SqlConnection(ConnectionStringOf(config)))
				using (SqlCommand command = new SqlCommand(sql, connection))
				{
					command.Parameters.AddWithValue("@objectPropertyID", objectPropertyID);
					command.Parameters.AddWithValue("@startDate", startDate);
					command.Parameters.AddWithValue("@endDate", endDate);
					command.Parameters.AddWithValue("@statusID", statusID);
					// The callback must bind every parameter that extraCondition uses, or the
					// command fails.
					if (addParameters != null)
					{
						addParameters(command);
					}
					connection.Open();
					using (SqlDataReader reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							rows.Add(new ArchiveRow
							{
								Timestamp = reader.GetDateTime(0),
								Index = reader.GetInt32(1),
								Value = table == NumericTable && !reader.IsDBNull(2) ? reader.GetDouble(2) : (double?)null,
								StringValue = table == StringTable && !reader.IsDBNull(2) ? reader.GetString(2) : null,
								StatusID = reader.GetInt32(3)
							});
						}
					}
				}
			}
			// Each query is sorted only within its own database, so the merged list is sorted
			// again. OrderBy is stable, so equal keys from several databases keep database order.
			return rows.OrderBy(r => r.Timestamp).ThenBy(r => r.Index).ToList();
		}

		/// <summary>
		/// Groups rows by timestamp into history values, the array index of each row giving its place.
		/// </summary>
		private static ObjectHistoryValue[] ToHistoryValues(IEnumerable<ArchiveRow> rows, bool strings)
		{
			List<ObjectHistoryValue> values = new List<ObjectHistoryValue>();
			foreach (IGrouping<DateTime, ArchiveRow> group in rows.GroupBy(r => r.Timestamp))
			{
				// The array length comes from the highest index, and missing indexes stay null.
				// For example, rows with indexes 0 and 2 give an array of 3 with slot 1 null.
				// GroupBy keeps first-seen order, so sorted input gives timestamp order.
				int length = group.Max(r => r.Index) + 1;
				// When rows of one timestamp differ in status, the highest status is kept.
				ObjectHistoryValue value = new ObjectHistoryValue { Timestamp = group.Key, StatusID = group.Max(r => r.StatusID) };
				if (strings)
				{
					value.StringValue = new string[length];
					foreach (ArchiveRow row in group) value.StringValue[row.Index] = row.StringValue;
				}
				else
				{
					value.Value = new double?[length];
					foreach (ArchiveRow row in group) value.Value[row.Index] = row.Value;
				}
				values.Add(value);
			}
			return values.ToArray();
		}

		public ObjectHistoryValue[] GetArchivedValues(int objectPropertyID, int timezoneID, DateTime startDate, DateTime endDate,
			int statusID, int? recordOnChange = 0, double? lowThreshold = null, double? highThreshold = null)
		{
			try
			{
				// The thresholds filter single rows, so an array can lose some indexes. A dropped
				// middle index becomes null, and a dropped top index shortens the array.
				List<ArchiveRow> rows = ReadRows(NumericTable, objectPropertyID, startDate, endDate, statusID,
					" AND (@low IS NULL OR [Value] >= @low) AND (@high IS NULL OR [Value] <= @high)",
					c =>
					{
						// Explicit Float types let a missing threshold be bound as a typed NULL.
						// The object cast is what lets ?? fall back to DBNull.
						c.Parameters.Add("@low", SqlDbType.Float).Value = (object)lowThreshold ?? DBNull.Value;
						c.Parameters.Add("@high", SqlDbType.Float).Value = (object)highThreshold ?? DBNull.Value;
					});
				ObjectHistoryValue[] values = ToHistoryValues(rows, false);
				// ToArray runs before the assignment, so each value is compared with its direct
				// predecessor in the unfiltered array. For example, 1,1,2,2 gives 1,2.
				if (recordOnChange.HasValue && recordOnChange.Value > 0)
				{
					// keep a value only where it differs from the one before
					values = values.Where((v, i) => i == 0 || !v.Value.SequenceEqual(values[i - 1].Value)).ToArray();
				}
				return values;
			}
			catch (Exception ex)
			{
				logger.ErrorException("GetArchivedValues failed for object property #" + objectPropertyID, ex);
				// A null return means a failure; a range without rows gives an empty array.
				return null;
			}
		}

		public ObjectHistoryValue GetArchivedValue(int objectPropertyID, int timezoneID, DateTime date)
		{
			// Reads from the lowest SQL Server datetime up to date with any status, then takes the
			// last element, which is the latest timestamp at or before date.
			ObjectHistoryValue[] values = GetArchivedValues(objectPropertyID, timezoneID, SqlDateTimeMin, date, 0);
			return values != null && values.Length > 0 ? values[values.Length - 1] : null;
		}

		public ObjectHistoryValue[] GetStringValues(int objectPropertyID, int timezoneID, DateTime startDate, DateTime endDate, int statusID)
		{
			try
			{
				return ToHistoryValues(ReadRows(StringTable, objectPropertyID, startDate, endDate, statusID), true);
			}
			catch (Exception ex)
			{
				logger.ErrorException("GetStringValues failed for object property #" + objectPropertyID, ex);
				return null;
			}
		}

		public ObjectHistoryValue GetStringValue(int objectPropertyID, int timezoneID, DateTime date)
		{
			// Same as GetArchivedValue but on the string table; null when nothing is found or the
			// read failed.
			ObjectHistoryValue[] values = GetStringValues(objectPropertyID, timezoneID, SqlDateTimeMin, date, 0);
			return values != null && values.Length > 0 ? values[values.Length - 1] : null;
		}

		/// <summary>
		/// The lowest value of the SQL Server datetime type; DateTime.MinValue would be out of
		/// range as a datetime parameter.
		/// </summary>
		private static readonly DateTime SqlDateTimeMin = new DateTime(1753, 1, 1);

		public int[] GetStatus(int objectPropertyID, int timezoneID, DateTime startDate, DateTime endDate)
		{
			try
			{
				// Reads both tables with status 0, so every status is collected. The result is
				// distinct and ascending, and empty on failure.
				return ReadRows(NumericTable, objectPropertyID, startDate, endDate, 0)
					.Concat(ReadRows(StringTable, objectPropertyID, startDate, endDate, 0))
					.Select(r => r.StatusID).Distinct().OrderBy(s => s).ToArray();
			}
			catch (Exception ex)
			{
				logger.ErrorException("GetStatus failed for object property #" + objectPropertyID, ex);
				return new int[0];
			}
		}

		/// <summary>
		/// The highest status found in the range, null when the range holds no value.
		/// </summary>
		public int? GetPeriodStatus(int objectPropertyID, int timezoneID, DateTime startDate, DateTime endDate)
		{
			int[] status = GetStatus(objectPropertyID, timezoneID, startDate, endDate);
			// status is sorted ascending, so Max is its last element.
			return status.Length > 0 ? status.Max() : (int?)null;
		}

		#endregion

		#region Aggregation and statistics

		/// <summary>
		/// First-index values of the range as (timestamp, value) pairs, nulls left out.
		/// </summary>
		private List<KeyValuePair<DateTime, double>> ReadSeries(int objectPropertyID, DateTime startDate, DateTime endDate, int statusID)
		{
			// Only index 0 and non-null values are kept. The rows come from ReadRows, so the
			// series is in ascending time order.
			return ReadRows(NumericTable, objectPropertyID, startDate, endDate, statusID)
				.Where(r => r.Index == 0 && r.Value.HasValue)
				.Select(r => new KeyValuePair<DateTime, double>(r.Timestamp, r.Value.Value)).ToList();
		}

		private static double? Aggregate(AggregationMethods method, IList<double> values)
		{
			if (values.Count == 0)
			{
				// With no values, COUNT and SUM give 0 and every other method gives null.
				return method == AggregationMethods.COUNT || method == AggregationMethods.SUM ? 0 : (double?)null;
			}
			double average = values.Average();
			switch (method)
			{
				case AggregationMethods.MIN: return values.Min();
				case AggregationMethods.MAX: return values.Max();
				case AggregationMethods.SUM: return values.Sum();
				case AggregationMethods.COUNT: return values.Count;
				case AggregationMethods.RANGE: return values.Max() - values.Min();
				// Sample deviation, dividing by n−1, so a single value gives null. For values 2
				// and 4 the average is 3 and the squares sum to 2, so STDEV is √2 ≈ 1.414 and
				// STDEVP is √(2/2) = 1.
				case AggregationMethods.STDEV: return values.Count > 1 ? Math.Sqrt(values.Sum(v => (v - average) * (v - average)) / (values.Count - 1)) : (double?)null;
				case AggregationMethods.STDEVP: return Math.Sqrt(values.Sum(v => (v - average) * (v - average)) / values.Count);
				case AggregationMethods.LAST_VALUE: return values[values.Count - 1];
				// AVG and any method without its own case get the mean.
				default: return average;
			}
		}

		/// <summary>
		/// Aggregates the values of each period of granularity minutes (the whole range without
		/// one). A demand property sums its values; the day filter keeps the values whose time of
		/// day lies between its TimeMin and TimeMax minutes.
		/// </summary>
		public ObjectHistoryValue[] GetAggregatedValues(int objectPropertyID, int timezoneID, DateTime startDate, DateTime endDate, int statusID,
			AggregationMethods aggregationMethod, int? granularity, bool isDemandProperty,
			bool isOnChange, Period dayfilter, double? lowThreshold, double? highThreshold)
		{
			try
			{
				// Threshold filtering here works in memory on the index-0 series, with inclusive
				// bounds.
				IEnumerable<KeyValuePair<DateTime, double>> series = ReadSeries(objectPropertyID, startDate, endDate, statusID)
					.Where(p => (!lowThreshold.HasValue || p.Value >= lowThreshold.Value) && (!highThreshold.HasValue || p.Value <= highThreshold.Value));
				// Bounds are minutes since midnight and inclusive. For example, TimeMin 480 and
				// TimeMax 1020 keep 08:00 through 17:00. A window with TimeMax not above TimeMin
				// turns the filter off.
				if (dayfilter != null && dayfilter.TimeMax > dayfilter.TimeMin)
				{
					series = series.Where(p => p.Key.TimeOfDay.TotalMinutes >= dayfilter.TimeMin && p.Key.TimeOfDay.TotalMinutes <= dayfilter.TimeMax);
				}
				if (isOnChange)
				{
					// Materialized so the lambda can index the previous point. The comparison runs
					// after the threshold and day filters, so neighbours are taken within the
					// filtered series.
					List<KeyValuePair<DateTime, double>> all = series.ToList();
					series = all.Where((p, i) => i == 0 || p.Value != all[i - 1].Value);
				}
				// A demand property turns AVG into SUM; other methods are left as they are.
				AggregationMethods method = isDemandProperty && aggregationMethod == AggregationMethods.AVG ? AggregationMethods.SUM : aggregationMethod;
				if (method == AggregationMethods.LIST_VALUES)
				{
					// Returns the filtered points one by one with no periods, leaving StatusID at
					// its default.
					return series.Select(p => new ObjectHistoryValue { Timestamp = p.Key, Value = new double?[] { p.Value } }).ToArray();
				}
				List<ObjectHistoryValue> result = new List<ObjectHistoryValue>();
				List<KeyValuePair<DateTime, double>> points = series.ToList();
				// Without a positive granularity, the step is the whole range plus one tick, so
				// the loop runs once and a point at endDate still falls inside. For example, 00:00
				// to 01:00 at 15 minutes gives five periods, the last starting at 01:00.
				TimeSpan step = granularity.HasValue && granularity.Value > 0 ? TimeSpan.FromMinutes(granularity.Value) : endDate - startDate + TimeSpan.FromTicks(1);
				for (DateTime periodStart = startDate; periodStart <= endDate; periodStart += step)
				{
					DateTime periodEnd = periodStart + step;
					// Periods are half-open, and each one scans the whole point list.
					List<double> periodValues = points.Where(p => p.Key >= periodStart && p.Key < periodEnd).Select(p => p.Value).ToList();
					// Empty periods are still emitted, with 0 or null from Aggregate. StatusID is
					// the requested one, not the statuses read.
					result.Add(new ObjectHistoryValue { Timestamp = periodStart, Value = new double?[] { Aggregate(method, periodValues) }, StatusID = statusID });
				}
				return result.ToArray();
			}
			catch (Exception ex)
			{
				logger.ErrorException("GetAggregatedValues failed for object property #" + objectPropertyID, ex);
				return null;
			}
		}

		/// <summary>
		/// One value a period of granularity minutes: the last value of the period, null when the
		/// period holds none.
		/// </summary>
		public double?[] GetPeriodicValues(int objectPropertyID, int timezoneID, DateTime startDate, DateTime endDate, int statusID, int? granularity)
		{
			ObjectHistoryValue[] values = GetAggregatedValues(objectPropertyID, timezoneID, startDate, endDate, statusID,
				AggregationMethods.LAST_VALUE, granularity, false, false, null, null, null);
			// Unwraps the single value of each period; a period without values gives null, and a
			// failed aggregation gives null for the whole array.
			return values == null ? null : values.Select(v => v.Value[0]).ToArray();
		}

		/// <summary>
		/// Fills the statistics of the first-index values between stats.StartDate and stats.EndDate;
		/// the weighted average weighs each value by the time until the next one (or the end date).
		/// </summary>
		public void CalculateObjectPropertyStatistics(int objectPropertyID, ref ObjectPropertyStatistics stats)
		{
			try
			{
				// stats carries both the input range and status and the output fields.
				List<KeyValuePair<DateTime, double>> series = ReadSeries(objectPropertyID, stats.StartDate, stats.EndDate, stats.StatusID);
				List<double> values = series.Select(p => p.Value).ToList();
				// Count is set before the empty check, so with no values the other fields keep
				// whatever they held.
				stats.Count = values.Count;
				if (values.Count == 0)
				{
					return;
				}
				stats.Sum = values.Sum();
				stats.Average = values.Average();
				stats.Max = values.Max();
				stats.Min = values.Min();
				stats.Range = stats.Max - stats.Min;
				// A single value has no sample deviation, so it is stored as 0 here.
				stats.StDev = Aggregate(AggregationMethods.STDEV, values) ?? 0;
				stats.StDevP = Aggregate(AggregationMethods.STDEVP, values) ?? 0;
				double weighted = 0, seconds = 0;
				for (int i = 0; i < series.Count; i++)
				{
					// Each value is weighted by the seconds until the next timestamp, and the last
					// value by the seconds until EndDate. For example, 10 at 0s and 20 at 60s with
					// EndDate at 180s give (600 + 2400) / 180 ≈ 16.67. Zero total time falls back
					// to the plain average.
					DateTime next = i + 1 < series.Count ? series[i + 1].Key : stats.EndDate;
					double duration = (next - series[i].Key).TotalSeconds;
					weighted += series[i].Value * duration;
					seconds += duration;
				}
				stats.WeightedAverage = seconds > 0 ? weighted / seconds : stats.Average;
			}
			catch (Exception ex)
			{
				logger.ErrorException("CalculateObjectPropertyStatistics failed for object property #" + objectPropertyID, ex);
			}
		}

		/// <summary>
		/// Seconds of the range during which the value stood within the bounds, each value holding
		/// until the next one (the last until the end date).
		/// </summary>
		public int GetTotalTimeForRange(int objectPropertyID, DateTime startDate, DateTime endDate, int timeZoneID,
			int statusID, double lowerValue, bool lowerIncluded, double upperValue, bool upperIncluded)
		{
			try
			{
				// Time before the first value in the range is not counted.
				List<KeyValuePair<DateTime, double>> series = ReadSeries(objectPropertyID, startDate, endDate, statusID);
				double seconds = 0;
				for (int i = 0; i < series.Count; i++)
				{
					double v = series[i].Value;
					// Each bound is inclusive or exclusive as flagged. For example, with [0, 10),
					// values 5 at 0s and 12 at 30s and endDate at 90s, only the first 30 seconds
					// count.
					bool inRange = (lowerIncluded ? v >= lowerValue : v > lowerValue) && (upperIncluded ? v <= upperValue : v < upperValue);
					if (inRange)
					{
						DateTime next = i + 1 < series.Count ? series[i + 1].Key : endDate;
						seconds += (next - series[i].Key).TotalSeconds;
					}
				}
				// The cast truncates fractional seconds.
				return (int)seconds;
			}
			catch (Exception ex)
			{
				logger.ErrorException("GetTotalTimeForRange failed for object property #" + objectPropertyID, ex);
				return 0;
			}
		}

		#endregion

		#region Import Data

		/// <summary>
		/// Writes every index of every history value; insert adds rows, update changes existing
		/// ones. Returns the number of rows written.
		/// </summary>
		private static int Write(string connectionString, List<ObjectArchiveValues> values, bool strings, bool update)
		{
			// Both insert and update bind the same five parameter names, so the loop below serves
			// both.
			string table = strings ? StringTable : NumericTable;
			string column = strings ? "[StringValue]" : "[Value]";
			string sql = update
				? "UPDATE [" + table + "] SET " + column + " = @value, [StatusID] = @statusID WHERE [ObjectPropertyID] = @objectPropertyID AND [TimestampGMT] = @timestamp AND [Index] = @index"
				: "INSERT INTO [" + table + "] ([ObjectPropertyID], [TimestampGMT], [Index], " + column + ", [StatusID]) VALUES (@objectPropertyID, @timestamp, @index, @value, @statusID)";
			int count = 0;
			try
			{
				using (SqlConnection connection = new SqlConnection(connectionString))
				{
					connection.Open();
					// All rows go through one transaction. An exception before Commit leaves it
					// uncommitted, and disposing it rolls the writes back; the exception is logged
					// rather than thrown.
					using (SqlTransaction transaction = connection.BeginTransaction())
					using (SqlCommand command = new SqlCommand(sql, connection, transaction))
					{
						// Parameters are declared once with explicit types and only their values
						// change per row.
						command.Parameters.Add("@objectPropertyID", SqlDbType.Int);
						command.Parameters.Add("@timestamp", SqlDbType.DateTime);
						command.Parameters.Add("@index", SqlDbType.Int);
						command.Parameters.Add("@value", strings ? SqlDbType.NVarChar : SqlDbType.Float);
						command.Parameters.Add("@statusID", SqlDbType.Int);
						foreach (ObjectArchiveValues archiveValues in values)
						{
							foreach (ObjectHistoryValue historyValue in archiveValues.HistoryValues)
							{
								// A null array writes no rows; otherwise each array index becomes
								// its own row, with its position as [Index].
								int length = strings ? (historyValue.StringValue == null ? 0 : historyValue.StringValue.Length) : (historyValue.Value == null ? 0 : historyValue.Value.Length);
								for (int i = 0; i < length; i++)
								{
									command.Parameters["@objectPropertyID"].Value = archiveValues.ObjectPropertyID;
									command.Parameters["@timestamp"].Value = historyValue.Timestamp;
									command.Parameters["@index"].Value = i;
									// A null element is written as DBNull. ?? binds tighter than
									// ?:, so each branch gets its own fallback.
									command.Parameters["@value"].Value = strings ? (object)historyValue.StringValue[i] ?? DBNull.Value : (object)historyValue.Value[i] ?? DBNull.Value;
									command.Parameters["@statusID"].Value = historyValue.StatusID;
									// An insert adds 1 per row. An update counts only rows that
									// already exist, so unmatched keys add 0.
									count += command.ExecuteNonQuery();
								}
							}
						}
						transaction.Commit();
					}
				}
			}
			catch (Exception ex)
			{
				logger.ErrorException((update ? "Update" : "Import") + (strings ? "String" : "Data") + " failed", ex);
			}
			return count;
		}

		/// <summary>
		/// Inserts numeric rows; returns the rows written, counted as in Write.
		/// </summary>
		public int ImportData(string connectionString, List<ObjectArchiveValues> values)
		{
			return Write(connectionString, values, false, false);
		}

		/// <summary>
		/// Updates existing numeric rows matched by property, timestamp and index.
		/// </summary>
		public int UpdateData(string connectionString, List<ObjectArchiveValues> values)
		{
			return Write(connectionString, values, false, true);
		}

		/// <summary>
		/// Inserts string rows into ArchivedStringValues.
		/// </summary>
		public int ImportString(string connectionString, List<ObjectArchiveValues> values)
		{
			return Write(connectionString, values, true, false);
		}

		/// <summary>
		/// Updates existing string rows matched by property, timestamp and index.
		/// </summary>
		public int UpdateString(string connectionString, List<ObjectArchiveValues> values)
		{
			return Write(connectionString, values, true, true);
		}

		/// <summary>
		/// Sets the status of every row of the property in the inclusive range, in the given
		/// database only. Returns the rows affected, or 0 on failure.
		/// </summary>
		private static int UpdateStatus(string table, string connectionString, int objectPropertyID, DateTime startdate, DateTime enddate, int statusID)
		{
			try
			{
				using (SqlConnection connection = new SqlConnection(connectionString))
				using (SqlCommand command = new SqlCommand("UPDATE [" + table + "] SET [StatusID] = @statusID WHERE [ObjectPropertyID] = @objectPropertyID AND [TimestampGMT] >= @startDate AND [TimestampGMT] <= @endDate", connection))
				{
					command.Parameters.AddWithValue("@statusID", statusID);
					command.Parameters.AddWithValue("@objectPropertyID", objectPropertyID);
					command.Parameters.AddWithValue("@startDate", startdate);
					command.Parameters.AddWithValue("@endDate", enddate);
					connection.Open();
					return command.ExecuteNonQuery();
				}
			}
			catch (Exception ex)
			{
				logger.ErrorException("UpdateStatus failed for object property #" + objectPropertyID, ex);
				return 0;
			}
		}

		public int UpdateStatusArchivedValues(string connectionString, int objectPropertyID, int timezoneID, DateTime startdate, DateTime enddate, int statusID)
		{
			// Status update on the numeric table.
			return UpdateStatus(NumericTable, connectionString, objectPropertyID, startdate, enddate, statusID);
		}

		public int UpdateStatusArchivedStringValues(string connectionString, int objectPropertyID, int timezoneID, DateTime startdate, DateTime enddate, int statusID)
		{
			// Status update on the string table.
			return UpdateStatus(StringTable, connectionString, objectPropertyID, startdate, enddate, statusID);
		}

		#endregion
	}
}
