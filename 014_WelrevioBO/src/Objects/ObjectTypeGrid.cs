using System.Runtime.Serialization;

namespace Welrevio.BO.Objects
{
    /// <summary>
    /// An object type in boost
    /// </summary>
    [DataContract()]
    [KnownType(typeof(ObjectType))]
    public class ObjectTypeGrid : EntityBase
    {

        #region Overrides

        /// <summary>
        /// Gets an integer that identifies the instances type
        /// </summary>
        public override int ObjectTypeID
        {
            get { return -10; }
        }
        #endregion

        /// <summary>
        /// Gets or sets the object type description
        /// </summary>
        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// Gets or set the application ID to find the correct application library
        /// </summary>
        [DataMember]
        public int? ApplicationID { get; set; }

        /// <summary>
        /// Gets or sets the icon ID to find the icon to display
        /// </summary>
        [DataMember]
        public int? IconID { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ObjectType"/> is sealed. A sealed
        /// ObjectType will not accept any changes to its properties and object type references.
        /// </summary>
        [DataMember]
        public bool Sealed { get; set; }
    }
}
