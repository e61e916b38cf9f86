using System.Runtime.Serialization;

namespace Welrevio.BO.Objects
{
    /// <summary>
    /// A reference from a parent object instance to a contained
    /// object instance
    /// </summary>
    [DataContract()]
    public class ObjectInstanceReference 
    {
        public ObjectInstanceReference()
        {
            ParentObjectInstanceID = -1;
            ReferenceObjectInstanceID = -1;
			FavoriteOrder = int.MaxValue;
        }
     
        /// <summary>
        /// Gets or sets the ID of the object that is referenced in the parent
        /// </summary>
        [DataMember]
        public int ReferenceObjectInstanceID { get; set; }

        /// <summary>
        /// Gets or sets the ID of the parent object in which is an instance of the ReferenceObject is contained
        /// </summary>
        [DataMember]
        public int ParentObjectInstanceID { get; set; }

        /// <summary>
        /// Gets or sets the name of the referenced object instance
        /// </summary>
        /// <value>
        /// The name of the reference object instance.
        /// </value>
        [DataMember]
        public string ReferenceObjectInstanceName { get; set; }

        /// <summary>
        /// Determines if this object has child elements
        /// </summary>
        [DataMember]
        public bool ReferenceObjectHasChildren { get; set; }

        ///<Summary>
        ///	The ID of the SystemObjectTypeReference for this instance.
        ///</Summary>
        [DataMember]
        public int ObjectTypeReferenceID { get; set; }

       
        [DataMember]
        public int FavoriteOrder { get; set; }
    }
}
