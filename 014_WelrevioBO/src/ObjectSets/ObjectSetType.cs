/*
 * Lists the four set kinds serialized over data contracts, none of which equals zero.
 */
using System.Runtime.Serialization;

namespace Welrevio.BO.ObjectSets
{
    [DataContract]
    public enum ObjectSetType
    {
        [EnumMember]VISIBLE = 1,
        [EnumMember]HIDDEN = 2,
        [EnumMember]CLIPBOARD = 3,
        [EnumMember]Context = 4
    }
}
