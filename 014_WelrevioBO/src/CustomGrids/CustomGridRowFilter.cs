using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using System;
using System.Runtime.Serialization;

namespace Welrevio.BO.CustomGrids
{
    [Serializable]
    [DataContract]
    public class CustomGridRowFilter : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.CustomGrids.CustomGridRowFilter";

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomGridRowFilter"/> class.
        /// </summary>
        public CustomGridRowFilter()
        {
            this.Name = "CustomGridRowFilter:" + Guid.NewGuid().ToString();
            this.FieldName = string.Empty;
            this.FilterText = string.Empty;

            this.SortDirection = SortDirection.NONE;

        }


        /// <summary>
        /// Gets the object type id.
        /// </summary>
        /// <value>
        /// The object type id.
        /// </value>
        [DataMember]
        public override int ObjectTypeID
        {
            get
            {
                return -811;
            }
        }

        /// <summary>
        /// Gets the unique name.
        /// </summary>
        /// <value>
        /// The unique name.
        /// </value>
        [SystemTypeSetting]
        public string UNIQUE_NAME
        {
            get
            {
                return "true";
            }
        }
        #region System Properties
        /// <summary>
        /// Gets or sets the name of the field.
        /// </summary>
        /// <value>
        /// The name of the field.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(GridPropertyDefinitionsID.FieldName)]
        public string FieldName { get; set; }

        /// <summary>
        /// Gets or sets the filter text.
        /// </summary>
        /// <value>
        /// The filter text.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(GridPropertyDefinitionsID.FilterText)]
        public string FilterText { get; set; }

        /// <summary>
        /// Gets or sets the sort direction.
        /// </summary>
        /// <value>
        /// The sort direction.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(GridPropertyDefinitionsID.SortDirection)]
        public SortDirection SortDirection { get; set; }

        /// <summary>
        /// Gets or sets the column filters.
        /// </summary>
        /// <value>
        /// The column filters.
        /// </value>
        [SystemObjectTypeMapping(CommonSystemTypesID.CustomGridRowFilterColumn, SystemObjectTypeReferenceID.CustomGridRowFilterColumnInCustomGridRowFilter, false, true, false)]
        public int ColumnFilters { get; set; }

        /// <summary>
        /// Gets or sets the type of the filter.
        /// </summary>
        /// <value>
        /// The type of the filter.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(GridPropertyDefinitionsID.FilterType)]
        public DataManipulators.CustomGridRowFilterColumnFilterType FilterType { get; set; }
        #endregion
    }
}
