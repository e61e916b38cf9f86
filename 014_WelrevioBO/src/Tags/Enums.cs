/*
 * Declares plain enums for tag columns, value formats, PLC object kinds and time scheduler kinds.
 * ColumnFilterType and ColumnModule start at 1, so their default value 0 matches no name.
 */
using Welrevio.BO.Util;
using System;

namespace Welrevio.BO.Tags
{
    public enum ColumnFilterType
    {
        Boolean = 1, Text = 2
    }

    public enum ColumnModule
    {
        Tag = 1, BACnet = 2
    }
   
    /// <summary>
    /// Values 0 to 7 are consecutive, so FormatUnsigned16 is the default.
    /// </summary>
    public enum FormatType {

        FormatUnsigned16 = 0,

        FormatSigned16 = 1,

        FormatBCD = 2,

        FormatFloat = 3,

        FormatSigned32 = 4,

        FormatUnsigned32 = 5,

        FormatDigital = 6,

        FormatString = 7
    }

    public enum PlcObjectType
    {
        None = 0, Setpoint = 1, AnalogValue = 2, Measure = 3, ControlPoint = 4
    }

    public enum TimeSchedulerDisciminator
    {
        Empty = 0, Error = 1, Dummy = 2, BacNet = 3, Zp2400 = 4, Zp3600 = 5
    }   
}
