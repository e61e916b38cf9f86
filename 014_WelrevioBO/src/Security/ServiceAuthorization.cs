/*
 * Data contracts pairing a task type with an authorized flag, and pairing a system type with a
 * list of such entries.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Welrevio.BO.Security {
    [DataContract]
    public class TaskAuthorization {

        [DataMember]
        public TaskTypes TaskType { get; set; }

        [DataMember]
        public Boolean Authorized { get; set; }
    }

    [DataContract]
    public class UserAuthorization {

        public UserAuthorization() {
            SetDefaults();
        }

        /// <summary>
        /// Runs from the constructor and again after deserialization, because
        /// DataContractSerializer skips constructors. Either way TaskAuthorizations is not null
        /// once the object is built.
        /// </summary>
        private void SetDefaults() {
            if (TaskAuthorizations == null) {
                TaskAuthorizations = new List<TaskAuthorization>();
            }
        }

        [DataMember]
        public SystemTypes.CommonSystemTypesID SystemType { get; set; }

        [DataMember]
        public List<TaskAuthorization> TaskAuthorizations { get; set; }

        [OnDeserialized]
        void DeserializationFinalizer(StreamingContext ctx) {
            this.SetDefaults();
        }
    }
}
