/*
 * Extends ObjectInstanceBase with a group reference, a group name and a workflow-state reference.
 * The constructor starts both references at -1, the same value the base constructor gives ID, and
 * the base constructor runs first.
 */
#region

using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

#endregion

namespace Welrevio.BO.Objects
{
    [Serializable]
    [DataContract]
    public class ObjectInstance : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.Objects.ObjectInstance";

        #region Constructors

        public ObjectInstance()
        {
            ObjectGroupID = -1;
            WFStateID = -1;
        }

        #endregion

        #region Properties

        [DataMember]
        [SystemObjectTypeMapping(SystemTypes.CommonSystemTypesID.ObjectGroup,
            SystemTypes.SystemObjectTypeReferenceID.ObjectGroupInObjectInstance, false, true)]
        public Int32  ObjectGroupID { get; set; }

        /// <summary>
        /// This property has a Json.NET attribute but no DataMember. DataContract serialization
        /// therefore leaves it out, while Json.NET writes it under this name.
        /// </summary>
        [JsonProperty("ObjectGroupName")]
        public string ObjectGroupName { get; set; }

        [DataMember]
        [SystemObjectTypeMapping(SystemTypes.CommonSystemTypesID.WFState,
            SystemTypes.SystemObjectTypeReferenceID.WFObjectInstanceInState, false, true)]
        public Int32 WFStateID { get; set; }

        #endregion
    }
}
