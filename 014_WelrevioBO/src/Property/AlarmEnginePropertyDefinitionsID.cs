/*
 * Names negative property-definition IDs for the alarm engine, numbered consecutively from -11001
 * to -11012. Casting an unlisted ID yields an unnamed value.
 */
namespace Welrevio.BO.Property
{
    public enum AlarmEnginePropertyDefinitionsID
    {
        Expression = -11001,
        InhibitionExpression = -11002,
        MinimumHoldingDuration = -11003,
        AlarmInformationID = -11004,
        AlarmEventID = -11005,
        UserID = -11006,
        Timestamp = -11007,
        Text = -11008,
        SourceID = -11009,
        SourceReference = -11010,
        StartTime = -11011,
        EndTime = -11012,
    }
}
