/*
 * Data contract object instance, type id -1709, holding a language id mapped to a contact property
 * definition. It also holds an object group id linked through SystemObjectTypeMapping to the
 * ObjectGroup system type.
 */
using System.Runtime.Serialization;

namespace Welrevio.BO.EOP {
    [DataContract]
    public class EOPLanguage : Welrevio.BO.Objects.ObjectInstanceBase {
        public const string ClassName = "Welrevio.BO.EOP.EOPLanguage";


        public EOPLanguage() {
            // By default
        }

        // By default

        public override int ObjectTypeID {
            get { return -1709; }
        }

        /// <summary>
        /// Uses the same property mapping as EOPMessage.LanguageID.
        /// </summary>
        [SystemPropertyMapping(BO.Property.ContactSystemPropertyDefinitionsID.LanguageID, "", true)]
        [DataMember]
        public int LanguageID { get; set; }

        [DataMember]
        [SystemObjectTypeMapping((Welrevio.BO.SystemTypes.CommonSystemTypesID.ObjectGroup), (Welrevio.BO.SystemTypes.SystemObjectTypeReferenceID.ObjectGroupInObjectInstance), false, true, false)]
        public int ObjectGroupID { get; set; }
    }
}
