/*
 * Lists the display modes for a property; @default is code 0, so an unset value means default.
 */
namespace Welrevio.Apps.Viewer.BACnet.Models
{
    public enum ViewType
    {
        @default,
        boolean,
        binary,
        multistate,
        @object,
        priority,
        priority_binary,
        priority_multistate,
        transition,
        limit
    }
}
