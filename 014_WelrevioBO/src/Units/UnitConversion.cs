/*
 * Describes one conversion for the unit named by UnitID through a Factor and an Offset, and
 * records when it was created. The constructor sets ID and UnitID to -1, an empty name, a UTC
 * creation time, factor 1.0 and offset 0.0.
 */
using System.Runtime.Serialization;

using Welrevio.BO.SystemTypes;

namespace Welrevio.BO.Units
{
    [DataContract]
    public class UnitConversion : EntityBase
    {
        public const string ClassName = "Welrevio.BO.Units.UnitConversion";

        public UnitConversion()
        {
            ID = -1;
            Name = "";
            UnitID = -1;
            CreationDate = System.DateTime.UtcNow;
            Factor = 1.0;
            Offset = 0.0;
        }

        public override int ObjectTypeID
        {
            get
            {
                return (int)CommonSystemTypesID.UnitConversion;
            }
        }

        [DataMember]
        public int UnitID { get; set; }
        [DataMember]
        public System.DateTime CreationDate { get; set; }
        [DataMember]
        public double Factor { get; set; }
        [DataMember]
        public double Offset { get; set; }
    }
}
