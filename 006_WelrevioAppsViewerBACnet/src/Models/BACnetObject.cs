/*
 * Describes the device and object the BACnet service returns as linked to a tag; the controller
 * requires device and @object to be non-null before reading properties.
 */
namespace Welrevio.Apps.Viewer.BACnet.Models
{
    public class BACnetDevice
    {
        public int instance { get; set; }
        public string name { get; set; }
    }

    public class BACnetObjectId
    {
        public int instance { get; set; }
        public string name { get; set; }
        public int type { get; set; }
    }

    public class BACnetObjectForTag
    {
        public bool authorized { get; set; }
        public BACnetDevice device { get; set; }
        /// <summary>
        /// The @ prefix allows the C# keyword as a property name, so the serialized member is named
        /// "object".
        /// </summary>
        public BACnetObjectId @object { get; set; }
    }
}
