/*
 * Entity kinds run from UNDEFINED (-1) to User (11). ObjInstance and ObjType alias 3 and 4, so
 * those values may print under either name.
 */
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
        UNIT = 5,
        ObjInstance = OBJECT_INSTANCE,
        ObjType = OBJECT_TYPE,
        Obj = 6,
        Property = 7,
        Type = 8,
        Link = 9,
        Value = 10,
        User = 11
    }
}
