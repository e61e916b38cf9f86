using Welrevio.BO.SystemTypes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Welrevio.BO.Objects
{
    /// <summary>
    /// An ObjectType defines a type for an object. It defines properties and children object types.
    /// </summary>
    [DataContract()]
    public class ObjectType : ObjectTypeGrid
    {
        public const string ClassName = "Welrevio.BO.Objects.ObjectType";

        #region C'tors

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectType"/> class.
        /// </summary>
        public ObjectType()
            : this(-1, string.Empty, string.Empty, -1, DateTime.UtcNow, false, false)
        {
            SetDefaults();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectType"/> class.
		/// This c'tor is used when restoring from database.
        /// </summary>
        /// <param name="id">The object type id.</param>
        /// <param name="name">The object type name.</param>
        /// <param name="description">The description.</param>
		/// <param name="applicationID">The application ID.</param>
        /// <param name="lastChange">when this instance was changed last.</param>
        /// <param name="bDeleted">if set to <c>true</c> ObjectType has been marked as deleted.</param>
        public ObjectType(int id, string name, string description, int? applicationID, DateTime lastChange, bool bDeleted, bool bSealed)
        {
            this.ID = id;
            this.Name = name;
            this.Description = description;
            this.ApplicationID = applicationID;
            this.LastChange = lastChange;
            this.Sealed = bSealed;
            this.Deleted = bDeleted;
            SetDefaults();
        }
        #endregion

        #region private methods
        private void SetDefaults()
        {
            SystemTypeSettings = SystemTypeSettings ?? new List<SystemTypeSetting>();
            Children = Children ?? new List<ObjectTypeReference>();
            Parents = Parents ?? new List<ObjectTypeReference>();
            PropertyDefinitions = PropertyDefinitions ?? new List<Welrevio.BO.Property.PropertyDefinition>();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the system type entity setting collection
        /// </summary>
        [DataMember]
        public List<SystemTypeSetting> SystemTypeSettings { get; set; }

        /// <summary>
        /// Gets or sets the property definition collection
        /// </summary>
        [DataMember]
        public List<Welrevio.BO.Property.PropertyDefinition> PropertyDefinitions { get; set; }

        /// <summary>
        /// Gets the object type references for a ObjectType
        /// </summary>
        [DataMember]
        public List<ObjectTypeReference> Children { get; set; }
        [DataMember]
        public List<ObjectTypeReference> Parents { get; set; }
        #endregion

        [OnDeserialized()]
        private void DeserializationFinalizer(StreamingContext ctx)
        {
            SetDefaults();
        }
    }
}
