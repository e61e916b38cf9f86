/*
 * Holds a security task as a serializable data contract: a GUID, a controller name and an access
 * type, each mapped to a system property. New instances start with View access.
 */
using System;
using Welrevio.BO.Objects;
using Welrevio.BO.Configuration;
using System.Runtime.Serialization;

namespace Welrevio.BO.Security
{
    [DataContract]
    public class Task : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.Security.Task";

        [SystemTypeSetting("", "", "1.0", true)]
        public string UNIQUE_NAME { get { return @"true"; } }

        public Task()
        {
            // Type is set here, so unless a caller changes it, a new task grants View access.
            this.Type = TaskTypes.View;
        }

        [DataMember]
        public override int ObjectTypeID { get { return -11; } }

        [DataMember]
        [SystemPropertyMapping(Property.SecuritySystemPropertyDefinitionsID.Guid, "", true)]
        public Guid GUID { get; set; }

        [DataMember]
        [SystemPropertyMapping(Property.CommonSystemPropertyDefinitionsID.ControllerName, "", true)]
        public string ControllerName { get; set; }

        [DataMember]
        [SystemPropertyMapping(Property.SecuritySystemPropertyDefinitionsID.TaskType, "", true)]
        public TaskTypes Type { get; set; }
    }
}
