using System;

namespace Welrevio.Apps.Viewer.BACnet.Models
{
    /// <summary>
    /// Provides info about how a single property may be viewed.
    /// See ModulesBACnet/_Attribute.cshtml for usage locaction
    /// EditType/ViewType:
    /// field.text, field.number, tooltip
    /// </summary>
    public class BACnetPropertyView
    {
        public string ViewType { get; set; }
        public string EditType { get; set; }
        public string Unit { get; set; }
        public bool Nullable { get; set; }
        public bool ReadOnly { get; set; }
    }
}
