/*
 * Plain enumeration of PLC object kinds, numbered zero to four, with None as zero.
 */
namespace Welrevio.BO.Tag
{
    public enum PlcObjectType
    {
        None = 0,
        Setpoint = 1,
        AnalogValue = 2,
        Measure = 3,
        ControlPoint = 4
    }
}
