/*
 * A data contract enum of data source kinds numbered 1 to 5. Empty aliases None without
 * EnumMember, and the default 0 matches no member.
 */
using System.Runtime.Serialization;

namespace Welrevio.BO.DataSources
{
    [DataContract]
    public enum DataSourceTypes
    {
        [EnumMember]
        None = 1,
        [EnumMember]
        DeviceDataPoint = 2,
        [EnumMember]
        ControlMaestroTag = 3,
        [EnumMember]
        Aggregation =4,
        [EnumMember]
        Expression = 5,
        Empty = None
    }
}
