/*
 * Data contract object instance, type id -1708, holding a text mapped to the Description property
 * and a language id. EOPComment keeps lists of these in its Messages member.
 */
using System.Runtime.Serialization;

namespace Welrevio.BO.EOP {
    [DataContract]
    public class EOPMessage : Welrevio.BO.Objects.ObjectInstanceBase {
        public const string ClassName = "Welrevio.BO.EOP.EOPMessage";


        public EOPMessage() {
            // By default
        }

        public override int ObjectTypeID {
            get { return -1708; }
        }

        [DataMember]
        [SystemPropertyMapping(Welrevio.BO.Property.CommonSystemPropertyDefinitionsID.Description, "", true)]
        public string Text { get; set; }

        [SystemPropertyMapping(Welrevio.BO.Property.ContactSystemPropertyDefinitionsID.LanguageID, "", true)]
        [DataMember]
        public int LanguageID { get; set; }
    }
}
