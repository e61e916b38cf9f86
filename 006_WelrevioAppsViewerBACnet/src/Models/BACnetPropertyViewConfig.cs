using System;
using System.Collections.Generic;

namespace Welrevio.Apps.Viewer.BACnet.Models
{
    /// <summary>
    /// Provides info about which and how properties may be viewed.
    /// </summary>
    public class BACnetPropertyViewConfig
    {
        public Boolean objectIsCommandable = false;
        public string activeText = "active";
        public string inactiveText = "inactive";
        public Dictionary<string, BACnetPropertyView> propConfig = new Dictionary<string, BACnetPropertyView>();
    }
}
