/*
 * Defines a serializable permission set: a description plus the tasks it contains, mapped through
 * the task-in-permission-set reference. SetDefaults runs from the constructor and again after
 * deserialization, so Tasks is never left null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

using Welrevio.BO.SystemTypes;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;


namespace Welrevio.BO.Security
{
    [DataContract]
    public class PermissionSet : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.Security.PermissionSet";

        public PermissionSet()
        {
            SetDefaults();
        }

        /// <summary>
        /// Only a null Tasks list is replaced, so tasks read from a payload survive.
        /// </summary>
        void SetDefaults()
        {
            if (Tasks == null)
            {
                Tasks = new List<Task>();
            }
        }

        #region Properties

        [DataMember]
        public override int ObjectTypeID
        {
            get
            {
                return (int) CommonSystemTypesID.PermissionSet;
            }
        }

        /// <summary>
        /// Permission set description
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Description)]
        public string Description { get; set; }


        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.Task, SystemObjectTypeReferenceID.TaskInPermissionSet)]
        public List<Task> Tasks { get; set; }

        #endregion Properties

        #region OnDeserialized

        /// <summary>
        /// Needed because the data contract serializer skips constructors, which would leave Tasks
        /// null when the payload lacks it.
        /// </summary>
        [OnDeserialized]
        void DeserializationFinalizer(StreamingContext ctx)
        {
            SetDefaults();
        }

        #endregion OnDeserialized
    }
}
