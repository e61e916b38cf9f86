/*
 * Names negative property-definition IDs for action settings in the -8000 range, with -8002 left
 * without a member.
 */
namespace Welrevio.BO.Property
{
    public enum ActionPropertyDefinitionsID
    {
        CustomGridControllerAction = -8001,

        ShowInToolBar = -8003,
        ShowInContextMenu = -8004,
        ShowInNavigationBar = -8005,
        ResponseDestination = -8006,
        IsDoubleClickAction = -8007,
    }
}
