/*
 * A data contract enum of three investment levels, WITHOUT to HIGH, numbered 1 to 3.
 */
using System.Runtime.Serialization;

namespace Welrevio.BO.EOP
{
    [DataContract]
    public enum EOPInvestmentType
    {
        [EnumMember]
        WITHOUT = 1,
        [EnumMember]
        LOW = 2,
        [EnumMember]
        HIGH = 3
    }
}
