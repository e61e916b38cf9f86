/*
 * Holds the status word and error text returned by a BACnet write request; the controller treats a
 * status of "ok" in any letter case as success.
 */
namespace Welrevio.Apps.Viewer.BACnet.Models
{
    public class BACnetStatus
    {
        public string status { get; set; }
        public string error { get; set; }
    }
}
