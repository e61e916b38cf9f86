/*
 * Reshapes DataTable data in memory. CalculateAggregates reduces one column to a single statistics
 * row. MergeTables stacks several tables into a copy of the first and hands it to MergeTable,
 * which groups rows by a key column and reduces each group's value column by the chosen
 * AggregationMethods member. ValueMapper builds a Hashtable from one table's key column and then
 * writes the looked-up values into another table's rows in place. Aggregated values are converted
 * to double with invariant culture.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Data;
using System.Globalization;
  

namespace Welrevio.BO.DataManipulators
{
    public class TableMerger
    {
        /// <summary>
        /// Returns a one-row table of Max, Min, Avg, Sum, Count and StdDev for column
        /// aggregateIndex, ignoring DBNull cells. Count is the non-null count, and StdDev is the
        /// population form, divided by n rather than n−1. Example: cells 2, 4 and DBNull give Max
        /// 4, Min 2, Sum 6, Count 2, Avg 3 and StdDev sqrt((1+1)/2) = 1. A table with no rows
        /// yields a row of zeros.
        /// </summary>
        public static DataTable CalculateAggregates(Int32 aggregateIndex, DataTable dt)
        {
            DataTable ret = new DataTable();
            ret.Columns.Add("Max", typeof(Double));
            ret.Columns.Add("Min", typeof(Double));
            ret.Columns.Add("Avg", typeof(Double));
            ret.Columns.Add("Sum", typeof(Double));
            ret.Columns.Add("Count", typeof(Int64));
            ret.Columns.Add("StdDev", typeof(Double));

            double sum = 0;
            // Min and max start as null so the first non-null value seeds them; if none is seen,
            // the output row reports 0 for both.
            double? min = null;
            double? max = null;

            long countTot = dt.Rows.Count;
            int countNull = 0;
            double avg = 0.0;
            double stdDev = 0.0;

            double val;
            if (countTot > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (!Convert.IsDBNull(dr[aggregateIndex]))
                    {
                        // Invariant culture means string cells must use '.' as the decimal
                        // separator, as in "1.5".
                        val = Convert.ToDouble(dr[aggregateIndex], CultureInfo.InvariantCulture);

                        sum += val;

                        if (min == null)
                        {
                            min = val;
                        }
                        else if (val < min)
                        {
                            min = val;
                        }

                        if (max == null)
                        {
                            max = val;
                        }
                        else if (val > max)
                        {
                            max = val;
                        }
                    }
                    else
                    {
                        countNull += 1;
                    }
                }

                // media                      
                avg = sum / (countTot - countNull);

                //deviazione standard
                stdDev = 0;
                // A second pass is needed because the squared deviations depend on avg, which is
                // known only after the first pass has summed every value.
                foreach (DataRow dr in dt.Rows)
                {
                    if (!Convert.IsDBNull(dr[aggregateIndex]))
                    {
                        stdDev += Math.Pow(Convert.ToDouble(dr[aggregateIndex], CultureInfo.InvariantCulture) - avg, 2);
                    }                    
                }
                stdDev = Math.Sqrt(stdDev / ((double)countTot - (double)countNull));
            }
            ret.Rows.Add(new object[] { (max == null ? 0 : max.Value), (min == null ? 0 : min.Value), avg, sum, countTot - countNull, stdDev });
            return ret;
        }


        /// <summary>
        /// Selects the reduction that MergeTable applies to each key group; NONE returns the merged
        /// input without grouping.
        /// </summary>
        public enum AggregationMethods
        {
            NONE,
            AVG,
            MIN,
            MAX,
            SUM,
            COUNT,
            RANGE
        }

        /// <summary>
        /// Stacks the listed tables into one and aggregates the result; an empty list gives null.
        /// The first table is copied, so the merge writes into none of the input tables.
        /// </summary>
        public static DataTable MergeTables(AggregationMethods aggregationMethod, int keyColumnIndex, int valueColumnIndex, List<DataTable> tables)
        {
            if (tables.Count > 0)
            {
                DataTable res = tables[0].Copy();
                for (int i = 1; i < tables.Count; i++)
                {
                    // With MissingSchemaAction.Ignore, columns that are absent from the first
                    // table are dropped. DataTable.Merge matches rows by primary key when one is
                    // defined and otherwise appends them.
                    res.Merge(tables[i], true, MissingSchemaAction.Ignore);
                }
                return MergeTable(aggregationMethod, keyColumnIndex, valueColumnIndex, res);
            }
            return null;
        }

        /// <summary>
        /// Same as the list overload but takes a DataSet's tables in collection order; a DataSet
        /// with no tables gives null.
        /// </summary>
        public static DataTable MergeTables(AggregationMethods aggregationMethod, int keyColumnIndex, int valueColumnIndex, System.Data.DataSet ds)
        {
            if (ds.Tables.Count > 0)
            {
                DataTable res = ds.Tables[0].Copy();

                for (int i = 1; i < ds.Tables.Count; i++)
                {
                    res.Merge(ds.Tables[i], true, MissingSchemaAction.Ignore);
                }

                return MergeTable(aggregationMethod, keyColumnIndex, valueColumnIndex, res);
            }
            return null;
        }

        public static DataTable MergeTables(AggregationMethods aggregationMethod, int keyColumnIndex, int valueColumnIndex, params System.Data.DataTable[] tables)
        {
           
            if (tables.Length > 0)
            {
                DataTable res = tables[0].Copy();

                for (int i = 1; i < tables.Length; i++)
                {
                    res.Merge(tables[i], true, MissingSchemaAction.Ignore);
                }

                return MergeTable(aggregationMethod, keyColumnIndex, valueColumnIndex, res );
            }
            return null;
        }

        /// <summary>
        /// Dispatches to one per-group reducer and returns its table, or null when input is null or
        /// has no rows. Both column indexes must be valid for input.
        /// </summary>
        public static DataTable MergeTable(AggregationMethods aggregationMethod, int keyColumnIndex, int valueColumnIndex, DataTable input)
        {
           
            DataTable res = null;
            if (input != null && input.Rows.Count > 0)
            {
                switch (aggregationMethod)
                {
                    case AggregationMethods.NONE:
                        {
                            // NONE returns the same table object, not a copy, so the ReadOnly
                            // reset below also changes the caller's columns.
                            res = input;
                        } break;
                    case AggregationMethods.AVG:
                        {
                            res = MergeTableAvg(keyColumnIndex, valueColumnIndex, input);
                        } break;
                    case AggregationMethods.COUNT:
                        {
                            res = MergeTableCount(keyColumnIndex, valueColumnIndex, input);
                        } break;
                    case AggregationMethods.MAX:
                        {
                            res = MergeTableMax(keyColumnIndex, valueColumnIndex, input);
                        } break;
                    case AggregationMethods.MIN:
                        {
                            res = MergeTableMin(keyColumnIndex, valueColumnIndex, input);
                        } break;
                    case AggregationMethods.RANGE:
                        {
                            res = MergeTableRange(keyColumnIndex, valueColumnIndex, input);
                        } break;
                    case AggregationMethods.SUM:
                        {
                            res = MergeTableSum(keyColumnIndex, valueColumnIndex, input);
                        } break;
                    default:
                        throw new Exception("Aggregation method not supported: " + aggregationMethod.ToString());
                }
                foreach (DataColumn dc in res.Columns)
                {
                    dc.ReadOnly = false;
                }
            }
            return res;
        }

        /// <summary>
        /// Averages the value column per key, in ascending key order. DBNull values are filtered
        /// out before grouping, so a key whose values are all DBNull produces no row. Example: key
        /// A with 2, 4 and DBNull gives A → 3.
        /// </summary>
        private static DataTable MergeTableAvg(int keyColumnIndex, int valueColumnIndex, DataTable input)
        {
            var res = from elem in input.AsEnumerable()
                      where elem[valueColumnIndex] != System.DBNull.Value
                      orderby elem[keyColumnIndex]
                      group elem by elem[keyColumnIndex] into g
                      select new object[] { g.Key, g.Average(elem => Convert.ToDouble(elem[valueColumnIndex], CultureInfo.InvariantCulture)) };

            DataTable retDt = new DataTable();
            retDt.Columns.Add(new DataColumn(input.Columns[keyColumnIndex].ColumnName, input.Columns[keyColumnIndex].DataType));
            retDt.Columns.Add(new DataColumn(input.Columns[valueColumnIndex].ColumnName, typeof(double)));
            foreach (var item in res)
            {
                retDt.Rows.Add(item);
            }
            return retDt;
        }

        /// <summary>
        /// Counts rows per key, including rows whose value is DBNull, because no filter is applied.
        /// The value column only lends its name to the Int32 count column.
        /// </summary>
        private static DataTable MergeTableCount(int keyColumnIndex, int valueColumnIndex, DataTable input)
        {
            var res = from elem in input.AsEnumerable()
                      orderby elem[keyColumnIndex]
                      group elem by elem[keyColumnIndex] into g
                      select new object[] { g.Key, g.Count() };
            DataTable retDt = new DataTable();
            retDt.Columns.Add(new DataColumn(input.Columns[keyColumnIndex].ColumnName, input.Columns[keyColumnIndex].DataType));
            retDt.Columns.Add(new DataColumn(input.Columns[valueColumnIndex].ColumnName, typeof(int)));
            foreach (var item in res)
            {
                retDt.Rows.Add(item);
            }
            return retDt;
        }

        /// <summary>
        /// Gives the smallest non-null value per key; keys with only DBNull values are omitted.
        /// </summary>
        private static DataTable MergeTableMin(int keyColumnIndex, int valueColumnIndex, DataTable input)
        {
            var res = from elem in input.AsEnumerable()
                      where elem[valueColumnIndex] != System.DBNull.Value
                      orderby elem[keyColumnIndex]
                      group elem by elem[keyColumnIndex] into g
                      select new object[] { g.Key, g.Min(elem => Convert.ToDouble(elem[valueColumnIndex], CultureInfo.InvariantCulture)) };
            DataTable retDt = new DataTable();
            retDt.Columns.Add(new DataColumn(input.Columns[keyColumnIndex].ColumnName, input.Columns[keyColumnIndex].DataType));
            retDt.Columns.Add(new DataColumn(input.Columns[valueColumnIndex].ColumnName, typeof(double)));
            foreach (var item in res)
            {
                retDt.Rows.Add(item);
            }
            return retDt;
        }

        private static DataTable MergeTableMax(int keyColumnIndex, int valueColumnIndex, DataTable input)
        {
            var res = from elem in input.AsEnumerable()
                      where elem[valueColumnIndex] != System.DBNull.Value
                      orderby elem[keyColumnIndex]
                      group elem by elem[keyColumnIndex] into g
                      select new object[] { g.Key, g.Max(elem => Convert.ToDouble(elem[valueColumnIndex], CultureInfo.InvariantCulture)) };
            DataTable retDt = new DataTable();
            retDt.Columns.Add(new DataColumn(input.Columns[keyColumnIndex].ColumnName, input.Columns[keyColumnIndex].DataType));
            retDt.Columns.Add(new DataColumn(input.Columns[valueColumnIndex].ColumnName, typeof(double)));
            foreach (var item in res)
            {
                retDt.Rows.Add(item);
            }
            return retDt;
        }

        /// <summary>
        /// Gives, per key, the spread between the largest and smallest non-null value. Example: 3,
        /// 7 and 5 give 7 − 3 = 4, and a single value gives 0.
        /// </summary>
        private static DataTable MergeTableRange(int keyColumnIndex, int valueColumnIndex, DataTable input)
        {
            var res = from elem in input.AsEnumerable()
                      where elem[valueColumnIndex] != System.DBNull.Value
                      orderby elem[keyColumnIndex]
                      group elem by elem[keyColumnIndex] into g
                      select new { Key = g.Key, Max = g.Max(elem => Convert.ToDouble(elem[valueColumnIndex], CultureInfo.InvariantCulture)),
                                                Min = g.Min(elem => Convert.ToDouble(elem[valueColumnIndex], CultureInfo.InvariantCulture)) };
            DataTable retDt = new DataTable();
            retDt.Columns.Add(new DataColumn(input.Columns[keyColumnIndex].ColumnName, input.Columns[keyColumnIndex].DataType));
            retDt.Columns.Add(new DataColumn(input.Columns[valueColumnIndex].ColumnName, typeof(double)));
            // One array is reused for every row. DataRowCollection.Add copies its values into the
            // new row, so overwriting the array on the next pass leaves earlier rows unchanged.
            object[] item = new object[2];
            foreach (var range in res)
            {
                item[0] = range.Key;
                item[1] = range.Max - range.Min;
                retDt.Rows.Add(item);
            }
            return retDt;
        }

        private class KeyValueItem
        {
            public object Key { get; set; }
            public double? Value { get; set; }
        }

        /// <summary>
        /// Sums the non-null values per key, in key order. Unlike the other reducers, a key whose
        /// values are all DBNull still gets a row, with a DBNull value. Example: A with 1, 2 and
        /// DBNull gives A → 3; B with only DBNull gives B → DBNull.
        /// </summary>
        private static DataTable MergeTableSum(int keyColumnIndex, int valueColumnIndex, DataTable input)
        {
            // double.MinValue marks a group without any non-null value; the loop below turns that
            // marker into an empty cell.
            double? temp = double.MinValue;

            var res = (from elem in input.AsEnumerable()
                       orderby elem[keyColumnIndex]
                       group elem by elem[keyColumnIndex] into g
                       select new KeyValueItem()
                           {
                               Key = g.Key,
                               Value = g.Any(elem => elem[valueColumnIndex] != System.DBNull.Value) ?
                                   g.Where(elem => elem[valueColumnIndex] != System.DBNull.Value).Sum(elem => Convert.ToDouble(elem[valueColumnIndex], CultureInfo.InvariantCulture)) :
                                   temp
                          }).ToList();

            DataTable retDt = new DataTable();
            retDt.Columns.Add(new DataColumn(input.Columns[keyColumnIndex].ColumnName, input.Columns[keyColumnIndex].DataType));
            retDt.Columns.Add(new DataColumn(input.Columns[valueColumnIndex].ColumnName, typeof(double)));

            foreach (var item in res)
            {
                if (item.Value != double.MinValue)
                {
                    retDt.Rows.Add(new object[] { item.Key, item.Value });
                }
                else
                {
                    // Passing only the key leaves the value column at its default, DBNull, because
                    // that column has no DefaultValue set.
                    retDt.Rows.Add(new object[] { item.Key });
                }
            }
            return retDt;
        }

    }

    /// <summary>
    /// Lookup helpers: BuildMapper turns a table into a Hashtable, and PerformMapping uses that
    /// Hashtable to fill a column of another DataTable.
    /// </summary>
    public class ValueMapper
    {
        /// <summary>
        /// Maps each row's key cell, converted to keyType, to the cell at valueIndex or, when
        /// valueIndex is null, to the whole DataRow. Hashtable.Add throws ArgumentException on a
        /// duplicate key, so the converted keys must be unique. DBNull keys are stored unconverted.
        /// </summary>
        public static Hashtable BuildMapper(DataTable dt, Int32 keyIndex, Int32? valueIndex, Type keyType)
        {
            Hashtable retMapper = new Hashtable();
            object key = null;
            foreach (DataRow dr in dt.Rows)
            {
                key = dr[keyIndex];
                if (!Convert.IsDBNull(key))
                {
                    // Conversion matters because a Hashtable compares boxed values by type as well
                    // as value: boxed Int32 5 and Int64 5 are different keys. This call uses the
                    // current culture.
                    key = Convert.ChangeType(key, keyType);
                }
                if (valueIndex.HasValue)
                {
                    retMapper.Add(key, dr[valueIndex.Value]);
                }
                else
                {
                    retMapper.Add(key, dr);
                }
            }
            return retMapper;
        }

        /// <summary>
        /// Writes into each input row, in place, the value the mapper holds for that row's key
        /// cell; rows with no match get DBNull. The key cell is looked up unconverted, so its type
        /// must equal the keyType used in BuildMapper. For example, an Int64 key column checked
        /// against a mapper built with Int32 finds no entries and sets every row to DBNull.
        /// </summary>
        public static void PerformMapping(DataTable input, Hashtable mapper, Int32 keyColumnIndex, Int32 valueColumnIndex, int? mapColumnIndex, Type mapType)
        {
            object val = null;
            foreach (DataRow dr in input.Rows)
            {
                if (mapper.ContainsKey((dr[keyColumnIndex])))
                {
                    if (mapColumnIndex.HasValue)
                    {
                        // With mapColumnIndex set, the mapper's values must be DataRows, as
                        // BuildMapper stores them when its valueIndex is null; otherwise this cast
                        // throws InvalidCastException.
                        val = ((DataRow)mapper[(dr[keyColumnIndex])])[mapColumnIndex.Value];
                    }
                    else
                    {
                        val = mapper[(dr[keyColumnIndex])];
                    }
                    if (Convert.IsDBNull(val))
                    {
                        dr[valueColumnIndex] = DBNull.Value;
                    } 
                    else if (mapType != null)
                    {
                        // mapType converts the value with invariant culture before storing it, for
                        // example the string "2.5" to Double 2.5.
                        dr[valueColumnIndex] = Convert.ChangeType(val, mapType, CultureInfo.InvariantCulture);
                    }
                    else 
                    {
                        dr[valueColumnIndex] = val;
                    }
                }
                else
                {
                    dr[valueColumnIndex] = DBNull.Value;
                }
            }
        }

    }
}
