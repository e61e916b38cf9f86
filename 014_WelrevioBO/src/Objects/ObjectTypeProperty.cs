using System.Runtime.Serialization;

namespace Welrevio.BO.Objects
{
    [DataContract()]
    public class ObjectTypeProperty
    {
        #region C'tors

        /// <summary>
        /// Initializes a new empty instance of the <see cref="ObjectTypeProperty"/> class.
        /// </summary>
        public ObjectTypeProperty()
        {
            this.ParentObjectTypeID = -1;
            this.PropertyDefinitionID = -1;
            this.Name = null;
            this.UnitID = -1;
            this.Unit = null;
            this.Category = null;
			this.FavoriteOrder = int.MaxValue;
        }

        #endregion

        /// <summary>
        /// Gets or sets the parent object type ID
        /// </summary>
        [DataMember]
        public int ParentObjectTypeID { get; set; }

        /// <summary>
        /// Gets or sets the property definition ID
        /// </summary>
        [DataMember]
        public int PropertyDefinitionID { get; set; }

        /// <summary>
        /// Gets or sets the name of the property.
        /// </summary>
        /// <value>
        /// The name of the property.
        /// </value>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the ID of the unit.
        /// </summary>
        /// <value>
        /// The unit ID.
        /// </value>
        [DataMember]
        public int UnitID { get; set; }

        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        /// <value>
        /// The unit.
        /// </value>
        [DataMember]
        public string Unit { get; set; }

        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        /// <value>
        /// The category.
        /// </value>
        [DataMember]
        public string Category { get; set; }

		[DataMember]
		public int FavoriteOrder { get; set; }
    }
}
