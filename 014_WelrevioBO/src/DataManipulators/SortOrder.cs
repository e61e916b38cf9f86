namespace Welrevio.BO.DataManipulators
{
    public enum SortOrder
    {
        ASCENDING,
        DESCENDING
    }
}
