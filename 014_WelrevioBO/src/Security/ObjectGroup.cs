/*
 * Defines a serializable object group with a description, references to child groups, role- and
 * user-specific permission sets and an optional user ID, each tagged with system mapping
 * attributes. The constructor and the post-deserialization hook both run SetDefaults, so the three
 * lists are non-null whether an instance is built in code or read back from a data contract.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Welrevio.BO.Objects;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Property;

namespace Welrevio.BO.Security
{
    [DataContract]
    public class ObjectGroup : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.Security.ObjectGroup";

        public ObjectGroup()
        {
            SetDefaults();
        }

        /// <summary>
        /// Replaces only null lists with empty ones, so lists that are already filled, such as
        /// those read from a payload, are kept, and a second call changes nothing.
        /// </summary>
        private void SetDefaults()
        {
            if(Children == null)
            {
                Children = new List<ObjectInstanceReference>();
            }
            if (RoleSpecificPermissionSets == null)
            {
                RoleSpecificPermissionSets = new List<RoleSpecificPermissionSet>();
            }
            if (UserSpecificPermissionSets == null)
            {
                UserSpecificPermissionSets = new List<UserSpecificPermissionSet>();
            }
        }

        [DataMember]
        public override int ObjectTypeID
        {
            get
            {
                return (int) CommonSystemTypesID.ObjectGroup;
            }
        }

        /// <summary>
        /// Returns the constant text "false"; with no setter and no DataMember it is never
        /// serialized.
        /// </summary>
        [SystemTypeSetting(CommonSystemSetting.UNIQUE_NAME)]
        public string UNIQUE_NAME
        {
            get { return "false"; }
        }

        /// <summary>
        /// Object group description
        /// </summary>
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Description)]
        [DataMember]
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// Holds references to child groups rather than full group objects, unlike the permission
        /// set lists below.
        /// </summary>
        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.ObjectGroup, SystemObjectTypeReferenceID.ObjectGroupInObjectGroup, false, true, true)]
        public List<ObjectInstanceReference> Children
        {
            get;
            set;
        }

        [SystemObjectTypeMapping(CommonSystemTypesID.RoleSpecificPermissionSet, SystemObjectTypeReferenceID.RoleInObjectGroup)]
        [DataMember]
        public List<RoleSpecificPermissionSet> RoleSpecificPermissionSets
        {
            get;
            set;
        }

        [SystemObjectTypeMapping(CommonSystemTypesID.UserSpecificPermissionSet, SystemObjectTypeReferenceID.UserSpecificPermissionSetInObjectGroup)]
        [DataMember]
        public List<UserSpecificPermissionSet> UserSpecificPermissionSets
        {
            get;
            set;
        }

        [SystemObjectTypeMapping(CommonSystemTypesID.User, SystemObjectTypeReferenceID.UserInObjectGroup)]
        [DataMember]
        public int? UserID
        {
            get;
            set;
        }

        #region OnDeserialized

        /// <summary>
        /// The data contract serializer does not call constructors, so without this hook lists
        /// missing from the payload would stay null.
        /// </summary>
        [OnDeserialized]
        void DeserializationFinalizer(StreamingContext ctx)
        {
            SetDefaults();
        }

        #endregion OnDeserialized
    }
}
