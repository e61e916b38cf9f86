/*
 * Data contract object instance, type id -1710, with an optional day count mapped to the DayCount
 * property.
 */
using System;
using System.Runtime.Serialization;

namespace Welrevio.BO.EOP {
    [DataContract]
    public class EOPSpecialPeriod : Welrevio.BO.Objects.ObjectInstanceBase {
        public const string ClassName = "Welrevio.BO.EOP.EOPSpecialPeriod";


        public EOPSpecialPeriod() {
            // Name comes from ObjectInstanceBase, and a fixed default is set only when it is null,
            // empty or whitespace.
            Name = String.IsNullOrWhiteSpace(Name) ? "EOP SPecial Period" : Name;

        }

        public override int ObjectTypeID {
            get { return -1710; }
        }

        [SystemPropertyMapping(Welrevio.BO.Property.CommonSystemPropertyDefinitionsID.DayCount, "", true)]
        [DataMember]
        public int? DayCount { get; set; }
    }
}
