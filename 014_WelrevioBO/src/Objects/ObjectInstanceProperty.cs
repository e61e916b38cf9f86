using System.Runtime.Serialization;

namespace Welrevio.BO.Objects
{
    /// <summary>
    /// Represents an object instance property as needed by the data model explorer
    /// </summary>
    [DataContract()]
    public class ObjectInstanceProperty : ObjectInstanceBase
    {
        #region C'tors

        /// <summary>
        /// Initializes a new empty instance of the <see cref="ObjectInstanceProperty"/> class.
        /// </summary>
        public ObjectInstanceProperty()
        {
            DataSourceType = null;
            DataSource = null;
            HistoryDatabase = null;
            RecordRate = 600;
            RecordOnChange= false;
            AllowOverwrite = false;
            FavoriteOrder = 0;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the Data source type (i.e. EXTERNAL_SOURCE or INTERNAL_SOURCE)
        /// </summary>
        [DataMember]
        public string DataSourceType { get; set; }

        /// <summary>
        /// Gets or sets the Data source (i.e. BACnet-rd-20001-exp-1) or internal
        /// </summary>
        [DataMember]
        public string DataSource { get; set; }

        /// <summary>
        /// Gets or sets the History database 
        /// </summary>
        [DataMember]
        public string HistoryDatabase { get; set; }

        /// <summary>
        /// Gets or sets the record rate in seconds
        /// </summary>
        [DataMember]
        public int RecordRate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ObjectInstanceProperty"/>
		/// will be recorded on change.
        /// </summary>
        [DataMember]
        public bool RecordOnChange { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether sampling of this
		/// <see cref="ObjectInstanceProperty"/> will use overwrite
        /// </summary>
        [DataMember]
        public bool AllowOverwrite { get; set; }

        /// <summary>
        /// Gets or sets the order of the favorite
        /// </summary>
        [DataMember]
        public int FavoriteOrder { get; set; }


        #endregion
    }

    /// <summary>
    /// Represents an object instance in the object tree of the client
    /// </summary>
    [DataContract()]
    public class ObjectInstanceTreeNode : ObjectInstance
    {
        #region C'tors

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectInstanceTreeNode"/> class.
        /// </summary>
        public ObjectInstanceTreeNode()
        {
            this.ObjectTypeReferenceID = -1;
            ParentObjectID = -1;
            IsCollection = false;
            FavoriteOrder = 0;
        }
        #endregion

        #region Properties

        /// <summary>
		/// Gets or sets SystemObjectTypeReference used to create this instance in its current context
        /// </summary>
        [DataMember]
        public int ObjectTypeReferenceID { get; set; }

		/// <summary>
		/// Gets or sets the ID of this instances parent object
		/// </summary>
		[DataMember]
		public int ParentObjectID { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is a collection
		/// </summary>
		[DataMember]
		public bool IsCollection { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this node has children.
		/// </summary>
		[DataMember]
		public bool HasChildren { get; set; }

		/// <summary>
		/// Gets or sets the favorite order.
		/// </summary>
		/// <value>
		/// The favorite order.
		/// </value>
		[DataMember]
		public int FavoriteOrder { get; set; }

        #endregion
    }
}
