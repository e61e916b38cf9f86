/*
 * Object instance that adds only a Description, mapped to the common Description system property
 * and serialized as a data member.
 */
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Property;
using Welrevio.BO.Objects;

namespace Welrevio.BO.CustomDataSources
{
    [System.Runtime.Serialization.DataContract]
    public class CustomDataSourceGrid : ObjectInstance
    {
        [SystemPropertyMapping((int)CommonSystemPropertyDefinitionsID.Description, "", true)]
        [System.Runtime.Serialization.DataMember]
        public string Description { get; set; }
    }

}
