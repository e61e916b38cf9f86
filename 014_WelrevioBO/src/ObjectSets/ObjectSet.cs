using Welrevio.BO.Objects;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Property;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Welrevio.BO.ObjectSets
{
    /// <summary>
    /// This class represents an object set on the server.
    /// ObjectSets are managed by the server via wcf service.
    /// An object set is a collection of objects in order to group objects thematically.
    /// </summary>
    [DataContract()]
    public class ObjectSet : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.ObjectSets.ObjectSet";

        #region C'tors

        /// <summary>
        /// Initializes a new empty instance of the <see cref="ObjectSet"/> class.
        /// </summary>
        public ObjectSet()
        {
            this.Objects = this.Objects == null ? new List<ObjectSetObject>() : this.Objects;
            this.GroupID = this.GroupID.HasValue ? this.GroupID : -1;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Gets an integer that identifies the instances type
        /// </summary>
        public override int ObjectTypeID
        {
            get { return -900; }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the ParentGroupID this instance is member of
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.ParentGroup, "", true)]
        public int? GroupID { get; set; }

        /// <summary>
        /// Gets or sets the description of the ObjectSet
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Description, "", true)]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the type of the ObjectSet
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.ObjectSetType, "", true)]
        public int ObjectSetType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this object set is locked.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Locked, "", true)]
        public bool Locked { get; set; }

        /// <summary>
        /// Gets or sets the color of the ObjectSet in hex
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Color, "", true)]
        public string Color { get; set; }

        /// <summary>
        /// Gets or sets the ObjectSet's members
        /// </summary>
        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.ObjectSetObject, SystemObjectTypeReferenceID.ObjectInObjectSet, false, true, true)]
        public List<ObjectSetObject> Objects { get; set; }
        #endregion
    }
    /// <summary>
    /// This class represents a member of an object set.
    /// It references the target object that belongs to the set.
    /// </summary>
    [DataContract()]
    public class ObjectSetObject : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.ObjectSets.ObjectSetObject";

        public ObjectSetObject()
        {
        }

        #region Overrides

        /// <summary>
        /// Gets an integer that identifies the instances type
        /// </summary>
        public override int ObjectTypeID
        {
            get { return -901; }
        }
        #endregion

        /// <summary>
        /// Gets or sets the id of the referenced Object
        /// </summary>
        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.ObjectInstance, SystemObjectTypeReferenceID.ObjectInstanceInObjectSetObject, false, true, false)]
        public int TargetObjectID { get; set; }

        /// <summary>
        /// Gets or sets the name of the target object.
        /// </summary>
        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.ObjectInstance, SystemObjectTypeReferenceID.ObjectInstanceInObjectSetObject, false, true, false)]
        public string TargetObjectName { get; set; }

        /// <summary>
        /// Gets or sets the type of the target object.
        /// </summary>
        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.ObjectType, SystemObjectTypeReferenceID.ObjectTypeInObjectSetObject, false, true, false)]
        public int TargetObjectTypeID { get; set; }

        /// <summary>
        /// Gets or sets the position of this object within the set of objects
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Order, "", true)]
        public int Order { get; set; }
    }

}
