/*
 * Three quantity sources; ARCHIVED_VALUE aliases PROPERTY, and both are 0.
 */
namespace Welrevio.BO.DataManipulators
{
    public enum QuantityType
    {
        PROPERTY,
        CACHE,
        BUDGET,
        ARCHIVED_VALUE = PROPERTY
    }
}
