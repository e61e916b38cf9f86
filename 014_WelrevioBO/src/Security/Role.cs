/*
 * Defines a serializable role with a description, its member users and an optional default
 * permission set. The constructor gives a fresh instance ID and ApplicationID of -1, an empty name
 * and a UTC timestamp, then makes Users an empty list. The deserialization hook repeats only the
 * list step, so every other value comes from the payload alone.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;

namespace Welrevio.BO.Security
{
    [DataContract]
    public class Role : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.Security.Role";

        public Role()
        {
            ID = -1;
            ApplicationID = -1;
            Name = "";
            // UtcNow rather than local time, so the stamp does not depend on the machine's time
            // zone.
            LastChange = DateTime.UtcNow;
            SetDefaults();
        }

        void SetDefaults()
        {
            if(Users == null)
            {
                Users = new List<User>();
            }
        }

        #region Properties

        [DataMember]
        public override int ObjectTypeID
        {
            get
            {
                return (int)CommonSystemTypesID.Role;
            }
        }

        /// <summary>
        /// Role description
        /// </summary>
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Description)]
        [DataMember]
        public string Description { get; set; }

        [SystemObjectTypeMapping(CommonSystemTypesID.User, SystemObjectTypeReferenceID.UserInRole)]
        [DataMember]
        public List<User> Users { get; set; }

        /// <summary>
        /// May be null: neither the constructor nor SetDefaults assigns it.
        /// </summary>
        [SystemObjectTypeMapping(CommonSystemTypesID.PermissionSet, SystemObjectTypeReferenceID.DefaultPermissionSetInRole)]
        [DataMember]
        public PermissionSet DefaultPermissionSet { get; set; }

        #endregion Properties

        #region OnDeserialized

        [OnDeserialized]
        void DeserializationFinalizer(StreamingContext ctx)
        {
            SetDefaults();
        }

        #endregion OnDeserialized
    }
}
