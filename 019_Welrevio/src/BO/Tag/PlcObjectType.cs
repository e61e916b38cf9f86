/*
 * Classifies an object as a measure, analog value, control point or setpoint. None is 0 and is the
 * default when no rule matches.
 */
namespace Welrevio.BO.Tag
{
    public enum PlcObjectType
    {
        None,
        Measure,
        AnalogValue,
        ControlPoint,
        Setpoint
    }
}
