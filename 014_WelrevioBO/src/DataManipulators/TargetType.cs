namespace Welrevio.BO.DataManipulators
{
    public enum TargetType
    {
        REFERENCE_CHAIN,
        OBJECT_INSTANCE,
        OBJECT_TYPE
    }
}
