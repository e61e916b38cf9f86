/*
 * Defines a serializable task group that holds tasks and nested child task groups, so groups can
 * form a tree. SetDefaults, run from the constructor and after deserialization, leaves both lists
 * non-null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

using Welrevio.BO.Objects;
using Welrevio.BO.SystemTypes;

namespace Welrevio.BO.Security
{
    [DataContract]
    public class TaskGroup : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.Security.TaskGroup";

        public TaskGroup()
        {
            SetDefaults();
        }

        /// <summary>
        /// Only null lists are replaced; each child group runs its own SetDefaults when built or
        /// deserialized, so every level of the tree has non-null lists.
        /// </summary>
        void SetDefaults()
        {
            if(Tasks == null)
            {
                Tasks = new List<Task>();
            }
            if (Children == null)
            {
                Children = new List<TaskGroup>();
            }
        }

        [DataMember]
        public override int ObjectTypeID
        {
            get
            {
                return (int)CommonSystemTypesID.TaskGroup;
            }
        }

        [SystemObjectTypeMapping(CommonSystemTypesID.Task, SystemObjectTypeReferenceID.TaskInTaskGroup)]
        [DataMember]
        public List<Task> Tasks { get; set; }

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.TaskGroup, SystemObjectTypeReferenceID.TaskGroupInTaskGroup, false, true, true)]
        public List<TaskGroup> Children { get; set; }

        #region OnDeserialized

        /// <summary>
        /// Required because deserialization bypasses the constructor.
        /// </summary>
        [OnDeserialized]
        void DeserializationFinalizer(StreamingContext ctx)
        {
            SetDefaults();
        }

        #endregion OnDeserialized
    }
}
