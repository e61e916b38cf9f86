namespace Welrevio.BO.DataManipulators
{
    public enum EntityType
    {
        UNDEFINED = -1,
        APPLICATION = 0,
        ICON = 1,
        LANGUAGE = 2,
        OBJECT_INSTANCE = 3,
        OBJECT_TYPE = 4,
        UNIT = 5
    }
}
