/*
 * Data contract object instance with the fixed object type id -1707. It has three members,
 * Enabled, Value and Color, and each is mapped through SystemPropertyMapping to a common system
 * property definition.
 */
using System;
using System.Runtime.Serialization;

namespace Welrevio.BO.EOP {
    [DataContract]
    public class EOPColor : Welrevio.BO.Objects.ObjectInstanceBase {
        public const string ClassName = "Welrevio.BO.EOP.EOPColor";


        /// <summary>
        /// Empty constructor, so the three members start at false and null.
        /// </summary>
        public EOPColor() {            
        }

        // By default

        public override int ObjectTypeID {
            get { return -1707; }
        }

        [DataMember]
        [SystemPropertyMapping(Welrevio.BO.Property.CommonSystemPropertyDefinitionsID.Enabled, "", true)]
        public bool Enabled { get; set; }

        [DataMember]
        [SystemPropertyMapping(Welrevio.BO.Property.CommonSystemPropertyDefinitionsID.Value, "", true)]
        public String Value { get; set; }

        [SystemPropertyMapping(Welrevio.BO.Property.CommonSystemPropertyDefinitionsID.Color, "", true)]
        [DataMember]
        public String Color { get; set; }
    }
}
