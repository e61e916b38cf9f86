namespace Welrevio.BO.Apps.EventSummary
{
    /// <summary>
    /// Defines a filter type for helper search.
    /// </summary>
    public enum HelpTextType
    {
        TEXT = 1,
        HTML = 2
    }
}
