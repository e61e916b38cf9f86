using System.Collections.Generic;

namespace Welrevio.Apps.Viewer.BACnet.Models
{
    /// <summary>
    /// Recall bacnet-adminconsole for definitions.
    /// Values may be serialized as:
    /// string, number, string[],number[]
    /// </summary>
    public class JsonProperties
    {
        public JsonProperties()
        {
            properties = new List<BACnetProperty>();
        }
        public List<BACnetProperty> properties { get; set; }
    }
}
