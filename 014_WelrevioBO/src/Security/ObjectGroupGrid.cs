/*
 * Defines a serializable security object with object type id -18, a description mapped to the
 * common description property, and a UNIQUE_NAME type setting whose getter always returns the
 * string "false".
 */
using System.Runtime.Serialization;

namespace Welrevio.BO.Security
{
    [DataContract]
    public class ObjectGroupGrid : Welrevio.BO.Objects.ObjectInstanceBase
    {
        [DataMember]
        public override int ObjectTypeID
        {
            get { return -18; }
        }

        [SystemTypeSetting("", "", "1.0", true)]
        public string UNIQUE_NAME
        {
            get { return "false"; }
        }

        [SystemPropertyMapping((long)Property.CommonSystemPropertyDefinitionsID.Description, "", true)]
        [DataMember]
        public string Description { get; set; }
    }
}
