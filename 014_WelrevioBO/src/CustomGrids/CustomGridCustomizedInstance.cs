using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using System;
using System.Runtime.Serialization;

namespace Welrevio.BO.CustomGrids
{
    [DataContract]
    public class CustomGridCustomizedInstance : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CustomGrids.CustomGridCustomizedInstance";

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomGridCustomizedInstance"/> class.
        /// </summary>
        public CustomGridCustomizedInstance()
        {
            this.SetDefaults();
        }
        /// <summary>
        /// Sets the defaults.
        /// </summary>
        private void SetDefaults()
        {
            var lastChange = this.LastChange;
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
                return -830;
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
        /// Gets or sets the custom grid.
        /// </summary>
        /// <value>
        /// The custom grid.
        /// </value>
        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.CustomGrid, SystemObjectTypeReferenceID.CustomGridCustomizedInstanceInCustomGrid, true, true, false)]
        public int CustomGrid { get; set; }

        /// <summary>
        /// Gets or sets the user unique identifier.
        /// </summary>
        /// <value>
        /// The user unique identifier.
        /// </value>
        public Guid UserGuid { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Description)]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the custom grid customizable parameters.
        /// </summary>
        /// <value>
        /// The custom grid customizable parameters.
        /// </value>
        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.CustomGridCustomizableParameters, SystemObjectTypeReferenceID.CustomGridCustomizableParametersInCustomGridCustomizedInstance, false, true, true)]
        public CustomGridCustomizableParameters CustomGridCustomizableParameters { get; set; }
        #endregion
    }

    [DataContract]
    public class CustomGridCustomizedInstanceGrid : ObjectInstance
    {
        /// <summary>
        /// Gets the object type id.
        /// </summary>
        /// <value>
        /// The object type id.
        /// </value>
        public override int ObjectTypeID
        { get { return -830; } }

        /// <summary>
        /// Gets or sets the custom grid ID.
        /// </summary>
        /// <value>
        /// The custom grid ID.
        /// </value>
        [SystemObjectTypeMapping(CommonSystemTypesID.CustomGrid, SystemObjectTypeReferenceID.CustomGridCustomizedInstanceInCustomGrid, true, true, false)]
        [DataMember()]
        public int CustomGridID { get; set; }

        /// <summary>
        /// Gets or sets the name of the custom grid.
        /// </summary>
        /// <value>
        /// The name of the custom grid.
        /// </value>
        [SystemObjectTypeMapping(CommonSystemTypesID.CustomGrid, SystemObjectTypeReferenceID.CustomGridCustomizedInstanceInCustomGrid, true, true, false)]
        [DataMember()]
        public string CustomGridName { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        [DataMember()]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Description)]
        public string Description { get; set; }
    }
}
