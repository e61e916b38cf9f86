/*
 * Six grouping settings, numbered 0 to 5 in declaration order.
 */
namespace Welrevio.BO.DataManipulators
{
    public enum GroupingConfiguration
    {
        NO,
        NO_CONFIGURABLE,
        YES,
        YES_CONFIGURABLE,
        HAS_PARENTS,
        HAS_PARENTS_AND_CHILDS
    }
}
