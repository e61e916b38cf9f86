using System.Xml.Serialization;

namespace Welrevio.BO.DataManipulators
{
    /// <summary>
    /// Describes how to aggregate or flush consecutive identical rows.
    /// </summary>
    public enum AggregationMethods
    {
        AVG = 1,
        MIN = 2,
        MAX = 3,
        SUM = 4,
        COUNT = 5,
        RANGE = 6,
        STDEV = 7,
        STDEVP = 8,
        LAST_VALUE = 101,
        LIST_VALUES = 102,
        Sum = SUM
    }

    /// <summary>
    /// Describes how to define the time scale.
    /// </summary>
    public enum AggreggationGranularity
    {
        HOUR = 3600,
        DAY = 86400,
        WEEK = 604800,
        MONTH = -1,
        YEAR = -12
    }

    /// <summary>
    /// Describes text alignment.
    /// </summary>
    public enum Align
    {
        CENTER = 0,
        LEFT = 1,
        RIGHT = 2
    }

    /// <summary>
    /// Represents the data sources request for the grid built with CM2011 (text based).
    /// </summary>
    public enum CM2011DataSources
    {
        #region Tag data information
        #region Common tag data information
        /// <summary>
        /// Common attribute [Tag name].
        /// </summary>
        TagName = 0,
        #endregion

        #region Stationary tag data information
        /// <summary>
        /// Common attribute [Tag description].
        /// </summary>
        TagDescription = -1,
        /// <summary>
        /// Stationary attribute [Tag last value].
        /// </summary>
        TagLastValue = -2,
        #endregion

        #region Historical tag data information
        /// <summary>
        /// Historical attribute [Tag weigthed average].
        /// </summary>
        TagWeightedAverage = -3,
        /// <summary>
        /// Historical attribute [Tag minimum].
        /// </summary>
        TagMin = -4,
        /// <summary>
        /// Historical attribute [Tag maximum].
        /// </summary>
        TagMax = -5,
        #endregion
        #endregion

        #region Alarm data information
        #region Common alarm data information
        /// <summary>
        /// Common attribute [Alarm name].
        /// </summary>
        AlarmName = -6,
        /// <summary>
        /// Common attribute [Alarm description].
        /// </summary>
        AlarmDescription = -7,
        /// <summary>
        /// Common attribute [Alarm start].
        /// </summary>
        AlarmStart = -8,
        /// <summary>
        /// Common attribute [Alarm end].
        /// </summary>
        AlarmEnd = -9,
        /// <summary>
        /// Common attribute [Alarm acknowledged].
        /// </summary>
        AlarmAck = -10,
        /// <summary>
        /// Common attribute [Alarm family].
        /// </summary>
        AlarmFamily = -11,
        /// <summary>
        /// Common attribute [Alarm duration].
        /// </summary>
        AlarmDuration = -12,
        /// <summary>
        /// Common attribute [Alarm occurence number].
        /// </summary>
        AlarmOccurenceNumber = -13,
        /// <summary>
        /// Common attribute [Alarm user field 0].
        /// </summary>
        AlarmUserField0 = -14,
        /// <summary>
        /// Common attribute [Alarm user field 1].
        /// </summary>
        AlarmUserField1 = -15,
        /// <summary>
        /// Common attribute [Alarm user field 2].
        /// </summary>
        AlarmUserField2 = -16,
        /// <summary>
        /// Common attribute [Alarm user field 3].
        /// </summary>
        AlarmUserField3 = -17,
        /// <summary>
        /// Common attribute [Alarm user field 4].
        /// </summary>
        AlarmUserField4 = -18,
        #endregion

        #region Grid specific alarm data information
        /// <summary>
        /// Grid specific attribute [Dynamic grouping column].
        /// </summary>
        DynamicGroupingColumn = -19,
        /// <summary>
        /// Grid specific attribute [Dynamic grouping count].
        /// </summary>
        DynamicGroupingCount = -20,
        /// <summary>
        /// Grid specific attribute [Dynamic grouping duration].
        /// </summary>
        DynamicGroupingDuration = -21
        #endregion
        #endregion
    }
}
