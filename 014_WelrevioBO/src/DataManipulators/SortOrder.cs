/*
 * Two sort orders; ASC and DESC alias ASCENDING (0) and DESCENDING (1).
 */
namespace Welrevio.BO.DataManipulators
{
    public enum SortOrder
    {
        ASCENDING,
        DESCENDING,
        ASC = ASCENDING,
        DESC = DESCENDING
    }
}
