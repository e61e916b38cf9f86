/*
 * A data contract enum of acquisition modes; ScanAndPush is 3, numerically equal to Scan | Push.
 */
using System.Runtime.Serialization;

namespace Welrevio.BO.DeviceTypes
{
    [DataContract]
    public enum AcquisitionTypes
    {
        [EnumMember]
        NONE = 0,
        [EnumMember]
        Scan = 1,
        [EnumMember]
        Push = 2,
        [EnumMember]
        ScanAndPush = 3
    }
}
