using Welrevio.BO.DataManipulators;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Welrevio.BO.CustomGrids
{
    [Serializable]
    [DataContract]
    public class CustomGridConditionalCellStyle : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.CustomGrids.CustomGridConditionalCellStyle";

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomGridConditionalCellStyle"/> class.
        /// </summary>
        public CustomGridConditionalCellStyle()
        {
            this.SetDefaults();
        }
        /// <summary>
        /// Sets the defaults.
        /// </summary>
        private void SetDefaults()
        {
            if (this.ColumnsModel == null)
            {
                this.ColumnsModel = new List<int>();
            }

            var lastChange = this.LastChange;
        }

        /// <summary>
        /// Deserializations the finalizer.
        /// </summary>
        /// <param name="ctx">The CLT.</param>
        [OnDeserialized]
        private void DeserializationFinalizer(StreamingContext ctx)
        {
            this.SetDefaults();
        }

        /// <summary>
        /// Gets the object type id.
        /// </summary>
        /// <value>
        /// The object type id.
        /// </value>
        public override int ObjectTypeID
        {
            get
            {
                return -829;
            }
        }

        #region System Properties
        /// <summary>
        /// Gets or sets the condition.
        /// </summary>
        /// <value>
        /// The condition.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Condition)]
        public string Condition { get; set; }

        /// <summary>
        /// Gets or sets the columns model.
        /// </summary>
        /// <value>
        /// The columns model.
        /// </value>
        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.CustomGrid, SystemObjectTypeReferenceID.ColumnModelCustomGridConditionalCellStyle, false, true, false)]
        public List<int> ColumnsModel { get; set; }

        /// <summary>
        /// Gets or sets the style.
        /// </summary>
        /// <value>
        /// The style.
        /// </value>
        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.Style, SystemObjectTypeReferenceID.StyleInCustomGridConditionalCellStyle, false, true, false)]
        public int? Style { get; set; }

        /// <summary>
        /// Gets or sets the specific style parameters.
        /// </summary>
        /// <value>
        /// The specific style parameters.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(StylePropertyDefinitionsID.SpecificStyleParameters)]
        public string SpecificStyleParams { get; set; }
        #endregion

        #region Not persisted Fields
        /// <summary>
        /// Gets or sets the name of the condition.
        /// </summary>
        /// <value>
        /// The name of the condition.
        /// </value>
        [JsonProperty(PropertyName = "ConditionName")]
        public string ConditionName { get; set; }


        /// <summary>
        /// The columns model names.
        /// </summary>
        [JsonProperty(PropertyName = "ColumnsModelNames")]
        public List<string> ColumnsModelNames { get; set; }
        #endregion
    }
}
