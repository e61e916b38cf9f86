/*
 * Describes a computed value in a custom data source: a formula and the ids of the data sources it
 * uses. FormulaName and DataSourcesUsedNames carry only JsonProperty and no DataMember, so the
 * data contract skips them and only Json.NET serializes them. ObjectTypeID is marked as a data
 * member, so the type id travels with the data.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.DataManipulators;
using Welrevio.BO.Objects;

namespace Welrevio.BO.CustomDataSources
{
    [System.Runtime.Serialization.DataContract]
    public class ComputedData : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.CustomDataSources.ComputedData";

        public const string NUMBER_OF_DAYS = "NUMBER_OF_DAYS";

        public ComputedData()
        {
            SetDefaults();
        }
        /// <summary>
        /// Only the constructor runs this step. DataContractSerializer does not call constructors,
        /// so a deserialized instance whose payload lacks DataSourcesUsed can hold null there.
        /// </summary>
        private void SetDefaults()
        {
            if (this.DataSourcesUsed == null)
            {
                this.DataSourcesUsed = new System.Collections.Generic.List<int>();
            }
        }


        [System.Runtime.Serialization.DataMember]
        public override int ObjectTypeID
        {
            get
            {
                return (int)SystemTypes.CommonSystemTypesID.ComputedData;
            }
        }

        [SystemPropertyMapping((int)DataTreatmentSystemPropertyDefinitionsID.Formula, "", true)]
        [System.Runtime.Serialization.DataMember]
        public string Formula { get; set; }

        [JsonProperty("FormulaName")]
        public string FormulaName { get; set; }

        [System.Runtime.Serialization.DataMember]
        [SystemObjectTypeMapping((int)CommonSystemTypesID.ObjectInstance, (int)SystemObjectTypeReferenceID.DataSourceInComputedData, false, true, false)]
        public List<int> DataSourcesUsed { get; set; }

        [JsonProperty("DataSourcesUsedNames")]
        public List<string> DataSourcesUsedNames { get; set; }
    }

}
