using System;
using System.Collections.Generic;

namespace Welrevio.BO.Objects
{
    public class ObjectArchiveValues
    {
        #region Members
        public int ObjectPropertyID = -1;
        public List<ObjectHistoryValue> HistoryValues = new List<ObjectHistoryValue>();
        public bool OverWrite;
        public int TimezoneID = -1;
        #endregion

        #region C'tors
        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectArchiveValues"/> class.
        /// </summary>
        public ObjectArchiveValues()
        {
            ObjectPropertyID = -1;
            HistoryValues = new List<ObjectHistoryValue>();
            OverWrite = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectArchiveValues"/> class.
        /// </summary>
        /// <param name="objectpropertyID">The object property ID.</param>
        /// <param name="historyValues">The history values.</param>
        public ObjectArchiveValues(int objectpropertyID, List<ObjectHistoryValue> historyValues)
        {
            ObjectPropertyID = objectpropertyID;
            HistoryValues = historyValues;
            OverWrite = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectArchiveValues"/> class.
        /// </summary>
        /// <param name="objectpropertyID">The object property ID.</param>
        /// <param name="historyValues">The history values.</param>
        /// <param name="overwrite">if set to <c>true</c> [overwrite].</param>
        public ObjectArchiveValues(int objectpropertyID, List<ObjectHistoryValue> historyValues, bool overwrite)
        {
            ObjectPropertyID = objectpropertyID;
            HistoryValues = historyValues;
            OverWrite = overwrite;
        }
        #endregion

        #region Record settings
        /// <summary>
        /// The record mode.
        /// </summary>
        public int RecordMode;

        /// <summary>
        /// The record rate.
        /// </summary>
        public int RecordRate;

        #endregion
    }

    /// <summary>
    /// Represents a single history value retrieved from an IHistoryDatabase
    /// </summary>
    public sealed class ObjectHistoryValue
    {
        #region Properties
        public DateTime Timestamp { get; set; }
        public double?[] Value { get; set; }
        public string[] StringValue { get; set; }
        public int StatusID { get; set; }
        #endregion
    }

}
