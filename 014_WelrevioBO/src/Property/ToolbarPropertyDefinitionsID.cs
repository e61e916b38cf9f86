/*
 * Names toolbar property IDs as the consecutive negative integers -10001 through -10006.
 */
namespace Welrevio.BO.Property
{
    public enum ToolbarPropertyDefinitionsID
    {
        PeriodsAvailable = -10001,
        GranularitiesAvailable = -10002,
        ColumnsSelector = -10003,
        TopList = -10004,
        CurrentColumnSelector = -10005,
        IdentifierColumnsTypeSelectIsShown = -10006

    }
}
