/*
 * Names property IDs from -12001 to -12023 with gaps. A number in a gap, such as -12002, is not a
 * defined member.
 */
namespace Welrevio.BO.Property
{
    public enum WFSystemPropertyDefinitionsID
    {
        StateDestinationName = -12001,
        LatestEvent = -12004,
        DueDate = -12010,
        AutoValidation = -12012,
        ByPassable = -12013,
        ValidationDate = -12014,
        CurrentStateID = -12020,
        Accept = -12023,
    }
}
