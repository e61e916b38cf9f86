/*
 * Extends the grid form of a user with the fields a full user record carries: its GUID, language
 * ID and code, culture code, and the super-user and disabled flags. Each property is serialized as
 * a data member and tagged with the system property definition it maps to.
 */
using System;
using System.Runtime.Serialization;

using Welrevio.BO.Property;

namespace Welrevio.BO.Security.Maestro
{
    /// <summary>
    /// A user of the portal: its GUID, language and culture, and whether it is a super user or disabled.
    /// </summary>
    [DataContract]
    public class UserMaestro : UserMaestroGrid
    {
        public const string ClassName = "Welrevio.BO.Security.Maestro.UserMaestro";

        [DataMember]
        [SystemPropertyMapping(SecuritySystemPropertyDefinitionsID.Guid, "", true)]
        public Guid UserGUID { get; set; }

        [DataMember]
        [SystemPropertyMapping(ContactSystemPropertyDefinitionsID.LanguageID, "", true)]
        public int? LanguageID { get; set; }

        [DataMember]
        [SystemPropertyMapping(ContactSystemPropertyDefinitionsID.LanguageCode, "", true)]
        public string LanguageCode { get; set; }

        [DataMember]
        [SystemPropertyMapping(ContactSystemPropertyDefinitionsID.CultureCode, "", true)]
        public string CultureCode { get; set; }

        [DataMember]
        [SystemPropertyMapping(ContactSystemPropertyDefinitionsID.SuperUser, "", true)]
        public bool SuperUser { get; set; }

        /// <summary>
        /// Disabled takes its definition from the common definitions rather than the contact or
        /// security ones.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Disabled, "", true)]
        public bool Disabled { get; set; }
    }
}
