/*
 * Binds the JSON posted when properties are written: the target device and object, an optional
 * priority and the list of changed properties, each later converted to a BACnetProperty by the
 * controller.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace Welrevio.Apps.Viewer.BACnet.Models
{
    public class ModifiedBACnetProperty
    {
        public string displayText { get; set; }
        public int id { get; set; }
        public string name { get; set; }
        public int type { get; set; }
        public string[] value1 { get; set; }
        public Boolean array { get; set; }

        //we use a string since posting a json array is not working for now (model not filled).
        public bool modified { get; set; }
        public bool valueIsArray { get; set; }

        /// <summary>
        /// The value slot of the formatted string is always empty, so the output shows only display
        /// text, id, name and type.
        /// </summary>
        public override string ToString()
        {
            string strValue = "";
            return String.Format("{0}, {1}, {2}, {3}, {4} ", displayText, id, name, type, strValue);
        }
    }

    public class ModifiedProperties
    {
        /// <summary>
        /// Both collections are created up front, so a post that omits objectId or properties still
        /// binds to a usable object and an empty list rather than null.
        /// </summary>
        public ModifiedProperties()
        {
            objectId = new BACnetObjectId2();
            properties = new List<ModifiedBACnetProperty>();
        }
        public int deviceInstance { get; set; }
        public BACnetObjectId2 objectId { get; set; }
        /// <summary>
        /// Nullable so a missing priority can be detected; the controller then writes at priority
        /// 8.
        /// </summary>
        public int? priority { get; set; }
        public List<ModifiedBACnetProperty> properties { get; set; }
    }

    /// <summary>
    /// Carries only type and instance, the two fields the write request sends as objectId.
    /// </summary>
    public class BACnetObjectId2
    {
        public BACnetObjectId2()
        {

        }
        public int type { get; set; }
        public int instance { get; set; }

    }
}
