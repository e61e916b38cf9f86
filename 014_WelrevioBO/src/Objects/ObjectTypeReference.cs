using System.Runtime.Serialization;

namespace Welrevio.BO.Objects
{
    /// <summary>
    /// A reference of an object type
    /// </summary>
    [DataContract()]
    public class ObjectTypeReference 
    {
		/// <summary>
		/// Initializes a new instance of the <see cref="ObjectTypeReference"/> class.
		/// </summary>
		public ObjectTypeReference()			
		{
			this.ID = -1;
            this.ParentObjectTypeID = -1;
            this.ReferenceObjectTypeID = -1;
			this.ReferenceObjectTypeName = null;
			this.Name = null;
			this.IsCollection = false;
			this.FavoriteOrder = 0;
		}

		/// <summary>
		/// Gets or sets the ID.
		/// </summary>
		/// <value>
		/// The ID.
		/// </value>
		[DataMember]
		public int ID { get; set; }

		/// <summary>
		/// Gets or sets the parent object type ID.
		/// </summary>
		/// <value>
		/// The parent object type ID.
		/// </value>
		[DataMember]
		public int ParentObjectTypeID { get; set; }

		/// <summary>
		/// Gets or sets the reference object type ID.
		/// </summary>
		/// <value>
		/// The reference object type ID.
		/// </value>
		[DataMember]
		public int ReferenceObjectTypeID { get; set; }

		/// <summary>
		/// Gets or sets the name of the reference object.
		/// </summary>
		/// <value>
		/// The name of the reference object.
		/// </value>
		[DataMember]
		public string ReferenceObjectTypeName { get; set; }

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>
		/// The name.
		/// </value>
		[DataMember]
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is a collection.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is collection; otherwise, <c>false</c>.
		/// </value>
		[DataMember]
		public bool IsCollection { get; set; }

		/// <summary>
		/// Gets or sets the favorite order.
		/// </summary>
		/// <value>
		/// The favorite order.
		/// </value>
		[DataMember]
		public int FavoriteOrder { get; set; }

    }
}
