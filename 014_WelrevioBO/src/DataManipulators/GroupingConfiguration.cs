namespace Welrevio.BO.DataManipulators
{
    public enum GroupingConfiguration
    {
        NO,
        NO_CONFIGURABLE,
        YES,
        YES_CONFIGURABLE
    }
}
