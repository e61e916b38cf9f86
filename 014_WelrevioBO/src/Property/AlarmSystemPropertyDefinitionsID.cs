/*
 * Names the two alarm-system property-definition IDs, -5001 and -5002.
 */
namespace Welrevio.BO.Property
{
    public enum AlarmSystemPropertyDefinitionsID
    {
        Status = -5001,
        TransitionTime = -5002,
    }
}
