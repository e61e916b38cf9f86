/*
 * Represents a named custom data source with a description and two owned child collections, source
 * data entries and computed data entries. Each collection is mapped as an object-type reference.
 * The constructor ensures both lists exist, and UNIQUE_NAME is a fixed type setting that always
 * reads "true".
 */
using System.Collections.Generic;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Property;
using Welrevio.BO.Objects;

namespace Welrevio.BO.CustomDataSources
{
    [System.Runtime.Serialization.DataContract]
    public class CustomDataSource : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CustomDataSources.CustomDataSource";

        public CustomDataSource()
        {
            SetDefaults();
        }
        /// <summary>
        /// Guards against null only for instances built through the constructor. Deserialization
        /// through the data contract skips constructors, so either list can still be null if the
        /// payload omits it.
        /// </summary>
        private void SetDefaults()
        {
            if (this.SourceData == null)
            {
                this.SourceData = new List<SourceData>();
            }
            if (this.ComputedData == null)
            {
                this.ComputedData = new List<ComputedData>();
            }
        }

        [System.Runtime.Serialization.DataMember]
        public override int ObjectTypeID
        {
            get
            {
                return (int)SystemTypes.CommonSystemTypesID.CustomDataSource;
            }
        }

        /// <summary>
        /// Exposed only through SystemTypeSetting. It has no DataMember and no setter, and its
        /// getter always returns the string "true".
        /// </summary>
        [SystemTypeSetting("", "", "1.0", true)]
        public string UNIQUE_NAME
        {
            get
            {
                return "true";
            }
        }

        [SystemPropertyMapping((int)CommonSystemPropertyDefinitionsID.Description, "", true)]
        [System.Runtime.Serialization.DataMember]
        public string Description { get; set; }


        [SystemObjectTypeMapping((int)CommonSystemTypesID.SourceData, (int)SystemObjectTypeReferenceID.SourceDataInCustomDataSource, false, true, true)]
        [System.Runtime.Serialization.DataMember]
        public List<SourceData> SourceData { get; set; }

        [SystemObjectTypeMapping((int)CommonSystemTypesID.ComputedData, (int)SystemObjectTypeReferenceID.ComputedDataInCustomDataSource, false, true, true)]
        [System.Runtime.Serialization.DataMember]
        public List<ComputedData> ComputedData { get; set; }

    }

}
