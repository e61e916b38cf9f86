/*
 * Defines a restriction object that pairs one user ID with one computer ID, both serialized as
 * data members and mapped to property definitions by attributes, under its own fixed object type
 * ID.
 */
using System.Runtime.Serialization;

using System.ServiceModel;
using System.ComponentModel.DataAnnotations;

using Welrevio.BO.Objects;

namespace Welrevio.BO.CMDefinitions
{
    [DataContractAttribute]
    public class CMUM_UserRestriction_T : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMUM_UserRestriction_T";

        /// <summary>
        /// Every read returns this constant, whatever the base setter holds.
        /// </summary>
        public override int ObjectTypeID
        {
            get {
                return -100043; }
        }

        [SystemTypeSetting("", "", "1.0", true)]
        public string UNIQUE_NAME
        {
            get
            {
                return "true";
            }
        }
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.UserID, "", true)]
        [DataMemberAttribute]
        public int UserID { get; set; }

        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.ComputerID, "", true)]
        [DataMemberAttribute]
        public int ComputerID { get; set; }

    }
}
