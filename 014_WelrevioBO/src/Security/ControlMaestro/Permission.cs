/*
 * Names permission codes as explicit integers, mostly in the range 40002 to 40011.
 */
namespace Welrevio.BO.Security.ControlMaestro
{
    public enum Permission
    {
        PlcObjectView = 40002,
        PlcObjectPrint = 40003,
        PlcObjectExport = 40004,
        PlcObjectConfigurationUpdate = 40005,
        PlcObjectConfigurationView = 40011,
        TagValueUpdate = 40006,
        TagValueView = 400126,
        TagFiltersView = 400127,
        AddInCmTod = 40007,
        ShowBACnetUI = 40008,
        ShowEventViewer = 40009,
        ShowImage = 40010,
        /// <summary>
        /// BACnetView is an alias for ShowBACnetUI (40008). The two compare equal, and ToString on
        /// that value may return either name.
        /// </summary>
        BACnetView = ShowBACnetUI
    }
}
