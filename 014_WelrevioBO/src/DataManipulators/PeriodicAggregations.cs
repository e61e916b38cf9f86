/*
 * Reduces a DataTable to one row per fixed-width time bucket and replaces a value column with the
 * bucket's average, count, minimum, maximum, sum, range or standard deviation. Perform picks the
 * aggregation. Each private method builds an output table with the source's column names and
 * types, then scans the rows once and gives each row the bucket floor((date - baseDate) in
 * milliseconds / granularity). A bucket closes when the next row's bucket differs, and its output
 * row is a copy of the bucket's last source row with the date moved to the bucket start and the
 * value replaced; the final bucket is written after the loop. Grouping follows consecutive runs of
 * rows, so rows must be sorted by the date column for each bucket to give a single output row.
 */
using System;
using System.Data;
using System.Globalization;

namespace Welrevio.BO.DataManipulators
{
    /// <summary>
    /// Holds only static methods and no fields, so calls share no state; each call reads only the
    /// table it is given and returns a new table.
    /// </summary>
    public class PeriodicAggregations
    {
        /// <summary>
        /// Performs an aggregation on a table.
        /// </summary>
        public static DataTable Perform(DataTable dt, AggregationMethods aggregationMethod, DateTime baseDate, double granularity, int dateColumnIndex, int valueColumnIndex)
        {
            // Each case assigns this and the default throws, so Perform never returns null from
            // here.
            DataTable _ret = null;

            switch (aggregationMethod)
            {
                case AggregationMethods.AVG:
                    _ret = PerformAverage(dt, baseDate, granularity, dateColumnIndex, valueColumnIndex);
                    break;
                case AggregationMethods.COUNT:
                    _ret = PerformCount(dt, baseDate, granularity, dateColumnIndex, valueColumnIndex);
                    break;
                case AggregationMethods.MAX:
                    _ret = PerformMax(dt, baseDate, granularity, dateColumnIndex, valueColumnIndex);
                    break;
                case AggregationMethods.MIN:
                    _ret = PerformMin(dt, baseDate, granularity, dateColumnIndex, valueColumnIndex);
                    break;
                case AggregationMethods.RANGE:
                    _ret = PerformRange(dt, baseDate, granularity, dateColumnIndex, valueColumnIndex);
                    break;
                case AggregationMethods.STDEV:
                    // STDEV and STDEVP share one method; only the flag decides whether the divisor
                    // is count - 1 or count.
                    _ret = PerformStDev(dt, baseDate, granularity, dateColumnIndex, valueColumnIndex, false);
                    break;
                case AggregationMethods.STDEVP:
                    _ret = PerformStDev(dt, baseDate, granularity, dateColumnIndex, valueColumnIndex, true);
                    break;
                case AggregationMethods.SUM:
                    _ret = PerformSum(dt, baseDate, granularity, dateColumnIndex, valueColumnIndex);
                    break;
                default:
                    // Any enum value without a case above ends up here, so a new
                    // AggregationMethods member needs its own case before Perform accepts it.
                    throw new Exception("Aggregation method not supported: " + aggregationMethod.ToString());
            }
            return _ret;
        }

        /// <summary>
        /// Computes the mean of the non-null values in each bucket. Rows with DBNull in the value
        /// column are left out of both the sum and the count, so a bucket holding only nulls gets
        /// null rather than zero or a division by zero.
        /// </summary>
        private static DataTable PerformAverage(DataTable dt, DateTime baseDate, double granularity, int dateColumnIndex, int valueColumnIndex)
        {
            DataTable _ret = new DataTable();

            // Use the same role of the source table
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                _ret.Columns.Add(new DataColumn(dt.Columns[i].ColumnName, dt.Columns[i].DataType));
            }

            double baseGranularity = 0;
            double currentGranularity = 0;
            double sum = 0;
            double count = 0;
            object[] arr = new object[dt.Columns.Count];
            DataRow dr = null;

            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dr = dt.Rows[i];
                    // Gives this row its bucket index: milliseconds since baseDate divided by
                    // granularity, floored. With baseDate at midnight and granularity 3600000 (one
                    // hour), a 02:30 row gives 9000000 / 3600000 = 2.5, floored to 2, so the
                    // bucket starts at 02:00. A 23:30 row of the previous day gives -0.5, floored
                    // to -1, so its bucket starts at 23:00; truncation would wrongly give 0. A
                    // DBNull date makes the cast throw.
                    currentGranularity = Math.Floor(((DateTime)dr[dateColumnIndex]).Subtract(baseDate).TotalMilliseconds / granularity);

                    // The first row only opens the first bucket; there is nothing to write yet.
                    if (i == 0)
                    {
                        baseGranularity = currentGranularity;
                    }
                    else if (currentGranularity != baseGranularity)
                    {
                        // The previous row is the last one of the closing bucket, so its other
                        // columns are the ones copied to the output row. ItemArray returns a new
                        // array, so editing arr leaves the source row unchanged.
                        arr = dt.Rows[i - 1].ItemArray;
                        // The output date is the bucket start, not the row's own date: index 2
                        // with one-hour granularity gives baseDate plus 7200000 ms.
                        arr[dateColumnIndex] = baseDate.AddMilliseconds(baseGranularity * granularity);

                        if (count > 0) arr[valueColumnIndex] = sum / count;
                        else arr[valueColumnIndex] = null;

                        _ret.Rows.Add(arr);

                        baseGranularity = currentGranularity;

                        // The accumulators are reset before the current row is added below, so the
                        // current row becomes the first member of the new bucket.
                        sum = 0; count = 0;
                    }

                    // Conversion uses the invariant culture, so string values need a dot as the
                    // decimal separator.
                    if (!Convert.IsDBNull(dr[valueColumnIndex]))
                    {
                        sum += Convert.ToDouble(dr[valueColumnIndex], CultureInfo.InvariantCulture);
                        count++;
                    }
                }
                // The loop writes a bucket only when a later row opens a new one, so the
                // still-open last bucket is written here from the table's last row; without this
                // step the last bucket would be lost. A table with no rows skips all of this and
                // returns the column-only output table.
                arr = dt.Rows[dt.Rows.Count - 1].ItemArray;
                arr[dateColumnIndex] = baseDate.AddMilliseconds(baseGranularity * granularity);

                if (count > 0) arr[valueColumnIndex] = sum / count;
                else arr[valueColumnIndex] = null;

                _ret.Rows.Add(arr);
            }

            return _ret;
        }

        /// <summary>
        /// Finds the smallest non-null value in each bucket, using the same bucket walk as
        /// PerformAverage.
        /// </summary>
        private static DataTable PerformMin(DataTable dt, DateTime baseDate, double granularity, int dateColumnIndex, int valueColumnIndex)
        {
            DataTable _ret = new DataTable();

            // Use the same role of the source table
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                _ret.Columns.Add(new DataColumn(dt.Columns[i].ColumnName, dt.Columns[i].DataType));
            }

            double baseGranularity = 0;
            double currentGranularity = 0;
            // double.MaxValue marks "no value yet": if it is still there when the bucket closes,
            // the bucket held only nulls and gets null.
            double min = double.MaxValue;
            object[] arr = new object[dt.Columns.Count];
            DataRow dr = null;

            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dr = dt.Rows[i];
                    currentGranularity = Math.Floor(((DateTime)dr[dateColumnIndex]).Subtract(baseDate).TotalMilliseconds / granularity);

                    if (i == 0)
                    {
                        baseGranularity = currentGranularity;
                    }
                    else if (currentGranularity != baseGranularity)
                    {
                        arr = dt.Rows[i - 1].ItemArray;
                        arr[dateColumnIndex] = baseDate.AddMilliseconds(baseGranularity * granularity);

                        if (min != double.MaxValue) arr[valueColumnIndex] = min;
                        else arr[valueColumnIndex] = null;

                        _ret.Rows.Add(arr);

                        baseGranularity = currentGranularity;

                        min = double.MaxValue;
                    }

                    if (!Convert.IsDBNull(dr[valueColumnIndex]))
                    {
                        // Any real value below the marker replaces it, so the first non-null value
                        // in a bucket always sets the minimum.
                        min = Math.Min(Convert.ToDouble(dr[valueColumnIndex], CultureInfo.InvariantCulture), min);
                    }
                }
                arr = dt.Rows[dt.Rows.Count - 1].ItemArray;
                arr[dateColumnIndex] = baseDate.AddMilliseconds(baseGranularity * granularity);

                if (min != double.MaxValue) arr[valueColumnIndex] = min;
                else arr[valueColumnIndex] = null;

                _ret.Rows.Add(arr);
            }

            return _ret;
        }

        /// <summary>
        /// Finds the largest non-null value in each bucket, using the same bucket walk as
        /// PerformMin.
        /// </summary>
        private static DataTable PerformMax(DataTable dt, DateTime baseDate, double granularity, int dateColumnIndex, int valueColumnIndex)
        {
            DataTable _ret = new DataTable();

            // Use the same role of the source table
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                _ret.Columns.Add(new DataColumn(dt.Columns[i].ColumnName, dt.Columns[i].DataType));
            }

            double baseGranularity = 0;
            double currentGranularity = 0;
            // double.MinValue is the most negative finite double and marks an empty bucket, just
            // as double.MaxValue does in PerformMin.
            double max = Double.MinValue;
            object[] arr = new object[dt.Columns.Count];
            DataRow dr = null;

            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dr = dt.Rows[i];
                    currentGranularity = Math.Floor(((DateTime)dr[dateColumnIndex]).Subtract(baseDate).TotalMilliseconds / granularity);

                    if (i == 0)
                    {
                        baseGranularity = currentGranularity;
                    }
                    else if (currentGranularity != baseGranularity)
                    {
                        arr = dt.Rows[i - 1].ItemArray;
                        arr[dateColumnIndex] = baseDate.AddMilliseconds(baseGranularity * granularity);

                        if (max != double.MinValue) arr[valueColumnIndex] = max;
                        else arr[valueColumnIndex] = null;

                        _ret.Rows.Add(arr);

                        baseGranularity = currentGranularity;

                        max = double.MinValue;
                    }

                    if (!Convert.IsDBNull(dr[valueColumnIndex]))
                    {
                        max = Math.Max(Convert.ToDouble(dr[valueColumnIndex], CultureInfo.InvariantCulture), max);
                    }
                }
                arr = dt.Rows[dt.Rows.Count - 1].ItemArray;
                arr[dateColumnIndex] = baseDate.AddMilliseconds(baseGranularity * granularity);

                if (max != double.MinValue) arr[valueColumnIndex] = max;
                else arr[valueColumnIndex] = null;

                _ret.Rows.Add(arr);
            }

            return _ret;
        }

        /// <summary>
        /// Totals the non-null values in each bucket. Unlike the other value aggregations, a bucket
        /// holding only nulls gets 0, never null.
        /// </summary>
        private static DataTable PerformSum(DataTable dt, DateTime baseDate, double granularity, int dateColumnIndex, int valueColumnIndex)
        {
            DataTable _ret = new DataTable();

            // Use the same role of the source table
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                _ret.Columns.Add(new DataColumn(dt.Columns[i].ColumnName, dt.Columns[i].DataType));
            }

            double baseGranularity = 0;
            double currentGranularity = 0;
            double sum = 0;
            object[] arr = new object[dt.Columns.Count];
            DataRow dr = null;

            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dr = dt.Rows[i];
                    currentGranularity = Math.Floor(((DateTime)dr[dateColumnIndex]).Subtract(baseDate).TotalMilliseconds / granularity);

                    if (i == 0)
                    {
                        baseGranularity = currentGranularity;
                    }
                    else if (currentGranularity != baseGranularity)
                    {
                        arr = dt.Rows[i - 1].ItemArray;
                        arr[dateColumnIndex] = baseDate.AddMilliseconds(baseGranularity * granularity);
                        arr[valueColumnIndex] = sum;

                        _ret.Rows.Add(arr);

                        baseGranularity = currentGranularity;

                        sum = 0;
                    }

                    if (!Convert.IsDBNull(dr[valueColumnIndex]))
                    {
                        sum += Convert.ToDouble(dr[valueColumnIndex], CultureInfo.InvariantCulture);
                    }
                }
                arr = dt.Rows[dt.Rows.Count - 1].ItemArray;
                arr[dateColumnIndex] = baseDate.AddMilliseconds(baseGranularity * granularity);
                arr[valueColumnIndex] = sum;

                _ret.Rows.Add(arr);
            }

            return _ret;
        }

        /// <summary>
        /// Counts the rows in each bucket, without reading the value column.
        /// </summary>
        private static DataTable PerformCount(DataTable dt, DateTime baseDate, double granularity, int dateColumnIndex, int valueColumnIndex)
        {
            DataTable _ret = new DataTable();

            // Use the same role of the source table
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                _ret.Columns.Add(new DataColumn(dt.Columns[i].ColumnName, dt.Columns[i].DataType));
            }

            double baseGranularity = 0;
            double currentGranularity = 0;
            double count = 0;
            object[] arr = new object[dt.Columns.Count];
            DataRow dr = null;

            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dr = dt.Rows[i];
                    currentGranularity = Math.Floor(((DateTime)dr[dateColumnIndex]).Subtract(baseDate).TotalMilliseconds / granularity);

                    if (i == 0)
                    {
                        baseGranularity = currentGranularity;
                    }
                    else if (currentGranularity != baseGranularity)
                    {
                        arr = dt.Rows[i - 1].ItemArray;
                        arr[dateColumnIndex] = baseDate.AddMilliseconds(baseGranularity * granularity);
                        arr[valueColumnIndex] = count;

                        _ret.Rows.Add(arr);

                        baseGranularity = currentGranularity;

                        count = 0;
                    }

                    // Every row is counted, DBNull values included, so three rows in one bucket,
                    // one of them null, still give 3.
                    count++;
                }
                arr = dt.Rows[dt.Rows.Count - 1].ItemArray;
                arr[dateColumnIndex] = baseDate.AddMilliseconds(baseGranularity * granularity);
                arr[valueColumnIndex] = count;

                _ret.Rows.Add(arr);
            }

            return _ret;
        }

        /// <summary>
        /// Computes the difference between the largest and smallest non-null values in each bucket;
        /// a bucket with a single value gives 0.
        /// </summary>
        private static System.Data.DataTable PerformRange(System.Data.DataTable dt, DateTime baseDate, double granularity, int dateColumnIndex, int valueColumnIndex)
        {
            DataTable _ret = new DataTable();

            // Use the same role of the source table
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                _ret.Columns.Add(new DataColumn(dt.Columns[i].ColumnName, dt.Columns[i].DataType));
            }

            double baseGranularity = 0;
            double currentGranularity = 0;
            double min = double.MaxValue;
            double max = double.MinValue;
            object[] arr = new object[dt.Columns.Count];
            DataRow dr = null;

            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dr = dt.Rows[i];
                    currentGranularity = Math.Floor(((DateTime)dr[dateColumnIndex]).Subtract(baseDate).TotalMilliseconds / granularity);

                    if (i == 0)
                    {
                        baseGranularity = currentGranularity;
                    }
                    else if (currentGranularity != baseGranularity)
                    {
                        arr = dt.Rows[i - 1].ItemArray;
                        arr[dateColumnIndex] = baseDate.AddMilliseconds(baseGranularity * granularity);

                        // Both markers are always updated together below, so the bucket gets null
                        // only when it held no non-null value.
                        if (max != double.MinValue && min != double.MaxValue) arr[valueColumnIndex] = (max - min);
                        else arr[valueColumnIndex] = null;

                        _ret.Rows.Add(arr);

                        baseGranularity = currentGranularity;

                        min = double.MaxValue;
                        max = double.MinValue;
                    }

                    if (!Convert.IsDBNull(dr[valueColumnIndex]))
                    {
                        // Each non-null value updates both extremes; the values 3, 7 and 5 give
                        // max 7, min 3 and a range of 4.
                        max = Math.Max(Convert.ToDouble(dr[valueColumnIndex], CultureInfo.InvariantCulture), max);
                        min = Math.Min(Convert.ToDouble(dr[valueColumnIndex], CultureInfo.InvariantCulture), min);
                    }
                }

                arr = dt.Rows[dt.Rows.Count - 1].ItemArray;
                arr[dateColumnIndex] = baseDate.AddMilliseconds(baseGranularity * granularity);

                if (max != double.MinValue && min != double.MaxValue) arr[valueColumnIndex] = (max - min);
                else arr[valueColumnIndex] = null;

                _ret.Rows.Add(arr);
            }

            return _ret;
        }

        /// <summary>
        /// Computes a standard deviation for each bucket: the sample form when fullPopulation is
        /// false and the population form when it is true. The mean is known only when a bucket
        /// closes, so a second pass over that bucket's source rows sums the squared deviations.
        /// </summary>
        private static System.Data.DataTable PerformStDev(System.Data.DataTable dt, DateTime baseDate, double granularity, int dateColumnIndex, int valueColumnIndex, bool fullPopulation)
        {
            DataTable _ret = new DataTable();

            // Use the same role of the source table
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                _ret.Columns.Add(new DataColumn(dt.Columns[i].ColumnName, dt.Columns[i].DataType));
            }

            // Index of the open bucket's first source row; the second pass starts reading here.
            int iFirstRow = 0;
            double baseGranularity = 0;
            double currentGranularity = 0;
            double sqrdDeviation = 0;
            double sum = 0;
            double count = 0;
            double avg = 0;
            object[] arr = new object[dt.Columns.Count];
            DataRow dr = null;

            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dr = dt.Rows[i];
                    currentGranularity = Math.Floor(((DateTime)dr[dateColumnIndex]).Subtract(baseDate).TotalMilliseconds / granularity);

                    if (i == 0)
                    {
                        baseGranularity = currentGranularity;
                    }
                    else if (currentGranularity != baseGranularity)
                    {
                        arr = dt.Rows[i - 1].ItemArray;
                        arr[dateColumnIndex] = baseDate.AddMilliseconds(baseGranularity * granularity);

                        if (count > 0)
                        {
                            avg = sum / count;
                            // Rows iFirstRow to i - 1 are exactly the closing bucket, because the
                            // current row i already belongs to the next one. Nulls are skipped
                            // here, just as they were in sum and count.
                            for (int j = iFirstRow; j < i; j++)
                            {
                                if (Convert.IsDBNull(dt.Rows[j][valueColumnIndex])) continue;
                                sqrdDeviation += Math.Pow(Convert.ToDouble(dt.Rows[j][valueColumnIndex], CultureInfo.InvariantCulture) - avg, 2);
                            }
                            // The divisor is count - 1 for a sample and count for a population,
                            // and never less than 1, so a single-value sample gives 0 instead of a
                            // division by zero. For the values 2, 4 and 6: mean 4, squared
                            // deviations 4 + 0 + 4 = 8, sample sqrt(8 / 2) = 2, population sqrt(8
                            // / 3) ≈ 1.633.
                            arr[valueColumnIndex] = Math.Sqrt(sqrdDeviation / Math.Max(count - (fullPopulation ? 0 : 1), 1));
                        }
                        else arr[valueColumnIndex] = null;

                        _ret.Rows.Add(arr);

                        baseGranularity = currentGranularity;
                        // The row that closed the bucket becomes the first row of the new one.
                        iFirstRow = i;

                        // sqrdDeviation must restart along with the others, or the closed bucket's
                        // deviations would carry into the next result.
                        sqrdDeviation = 0; sum = 0; count = 0; avg = 0;
                    }

                    if (!Convert.IsDBNull(dr[valueColumnIndex]))
                    {
                        sum += Convert.ToDouble(dr[valueColumnIndex], CultureInfo.InvariantCulture);
                        count++;
                    }
                }
                arr = dt.Rows[dt.Rows.Count - 1].ItemArray;
                arr[dateColumnIndex] = baseDate.AddMilliseconds(baseGranularity * granularity);

                if (count > 0)
                {
                    avg = sum / count;
                    // The last bucket runs to the end of the table, so this pass includes the
                    // final row.
                    for (int j = iFirstRow; j < dt.Rows.Count; j++)
                    {
                        if (Convert.IsDBNull(dt.Rows[j][valueColumnIndex])) continue;
                        sqrdDeviation += Math.Pow(Convert.ToDouble(dt.Rows[j][valueColumnIndex], CultureInfo.InvariantCulture) - avg, 2);
                    }
                    // The same divisor rule as above applies, so a final bucket with one non-null
                    // value also gives 0.
                    arr[valueColumnIndex] = Math.Sqrt(sqrdDeviation / Math.Max(count - (fullPopulation ? 0 : 1), 1));
                }
                else arr[valueColumnIndex] = null;

                _ret.Rows.Add(arr);
            }

            return _ret;
        }
    }
}
