using System.Runtime.Serialization;

using Welrevio.BO.Objects;
using Welrevio.BO.SystemTypes;

namespace Welrevio.BO.Security
{
    /// <summary>
    /// The permission set one user has on an object group.
    /// </summary>
    [DataContract]
    public class UserSpecificPermissionSet : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.Security.UserSpecificPermissionSet";

        public override int ObjectTypeID
        {
            get
            {
                return (int)CommonSystemTypesID.UserSpecificPermissionSet;
            }
        }
    }
}
