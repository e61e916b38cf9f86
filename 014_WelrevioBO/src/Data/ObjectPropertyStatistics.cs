/*
 * Holds one set of summary statistics for one property of one object over a start-to-end date
 * span: average, weighted average, count, extremes, range, two standard-deviation values and sum.
 * It has no logic of its own.
 */
using System;

namespace Welrevio.BO.Data
{
    public class ObjectPropertyStatistics
    {
        public int ObjectID { get; set; }
        public string ObjectName { get; set; }
        public int PropertyID { get; set; }
        /// <summary>
        ///  Current timezone of the user requesting data
        /// </summary>
        public int TimezoneID { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int StatusID { get; set; }
        public double Average { get; set; }
        public double WeightedAverage { get; set; }
        public int Count { get; set; }
        public double Max { get; set; }
        public double Min { get; set; }
        public double Range { get; set; }
        public double StDev { get; set; }
        public double StDevP { get; set; }
        public double Sum { get; set; }

    }
}
