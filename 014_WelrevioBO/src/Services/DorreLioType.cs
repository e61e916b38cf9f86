/*
 * Names service kinds starting from 1. The default value 0 matches no EnumMember, and
 * DataContractSerializer refuses to serialize it.
 */
using System.Runtime.Serialization;

namespace Welrevio.BO.Services
{
    [DataContract]
    public enum DorreLioType
    {
        [EnumMember]
        Unknown = 1,
        [EnumMember]
        Core,
        [EnumMember]
        Sampling,
        [EnumMember]
        AlarmEngine
    }
}
