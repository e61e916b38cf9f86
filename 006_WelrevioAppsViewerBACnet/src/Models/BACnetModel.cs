using System;
using System.Web;
using Welrevio.Web.Framework.Models.App;

namespace Welrevio.Apps.Viewer.BACnet.Models
{
    /// <summary>
    /// Model for Viewer BACnet.
    /// </summary>
    [Serializable]
    public class BACnetModel : BaseModelApp
    {
    }

}
