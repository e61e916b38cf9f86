using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using Newtonsoft.Json;
using System.Linq;

namespace Welrevio.BO.CustomGrids
{
    [System.Serializable]
    [System.Runtime.Serialization.DataContract]
    public class CustomGridCellsData : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.CustomGrids.CustomGridCellsData";

        /// <summary>
        /// Gets the object type id.
        /// </summary>
        /// <value>
        /// The object type id.
        /// </value>
        [System.Runtime.Serialization.DataMember]
        public override int ObjectTypeID
        {
            get
            {
                return -814;
            }
        }

        #region System Properties
        /// <summary>
        /// Gets or sets the column model.
        /// </summary>
        /// <value>
        /// The column model.
        /// </value>
        [System.Runtime.Serialization.DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.CustomGridColumn, SystemObjectTypeReferenceID.ColumnModelInCustomGridCellData, false, true, false)]
        public int ColumnModel { get; set; }

        /// <summary>
        /// Gets or sets the name of the column model.
        /// </summary>
        /// <value>
        /// The name of the column model.
        /// </value>
        [JsonProperty(PropertyName = "ColumnModelName")]
        public string ColumnModelName { get; set; }

        /// <summary>
        /// Gets or sets the source data.
        /// </summary>
        /// <value>
        /// The source data.
        /// </value>
        [System.Runtime.Serialization.DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.SourceData, SystemObjectTypeReferenceID.SourceDataInCustomGridCellData, false, true, false)]
        public int? SourceData { get; set; }

        /// <summary>
        /// Gets or sets the name of the source data.
        /// </summary>
        /// <value>
        /// The name of the source data.
        /// </value>
        [JsonProperty(PropertyName = "SourceDataName")]
        public string SourceDataName { get; set; }

        /// <summary>
        /// Gets or sets the computed data.
        /// </summary>
        /// <value>
        /// The computed data.
        /// </value>
        [System.Runtime.Serialization.DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.ComputedData, SystemObjectTypeReferenceID.ComputedDataInCustomGridCellData, false, true, false)]
        public int? ComputedData { get; set; }

        /// <summary>
        /// Gets or sets the name of the computed data.
        /// </summary>
        /// <value>
        /// The name of the computed data.
        /// </value>
        [JsonProperty(PropertyName = "ComputedDataName")]
        public string ComputedDataName { get; set; }

        /// <summary>
        /// Gets or sets the property from returned type.
        /// </summary>
        /// <value>
        /// The property from returned type.
        /// </value>
        [System.Runtime.Serialization.DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Property)]
        public string PropertyFromReturnedType { get; set; }
        #endregion
    }
}
