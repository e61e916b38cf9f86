/*
 * Holds the enumeration names the BACnet service returns for a property of an object type; the
 * controller returns it unchanged as JSON.
 */
using System.Web;

namespace Welrevio.Apps.Viewer.BACnet.Models
{
    class PropertyEnumNames
    {
        public string[] enumNames { get;set;}
    }
}
