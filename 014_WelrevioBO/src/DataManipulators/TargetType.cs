/*
 * Three target kinds at 0 to 2, each with exactly one alias that shares its value.
 */
namespace Welrevio.BO.DataManipulators
{
    public enum TargetType
    {
        REFERENCE_CHAIN,
        OBJECT_INSTANCE,
        OBJECT_TYPE,
        FROM_ITEM_ANCHOR = OBJECT_INSTANCE,
        SAME_TYPE_AS_ITEM_ANCHOR = OBJECT_TYPE,
        MULTIPLE_INSTANCES_AS_HIERARCHY = REFERENCE_CHAIN
    }
}
