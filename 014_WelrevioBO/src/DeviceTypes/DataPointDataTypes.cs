/*
 * A data contract enum of four data point kinds numbered from 1, so the default 0 names no member.
 */
using System.Runtime.Serialization;

namespace Welrevio.BO.DeviceTypes
{
    [DataContract]
    public enum DataPointDataTypes
    {
        [EnumMember]
        Analog = 1,
        [EnumMember]
        Digital = 2,
        [EnumMember]
        String = 3,
        [EnumMember]
        Field = 4
    }
}
