using System.Runtime.Serialization;

using Welrevio.BO.Objects;
using Welrevio.BO.SystemTypes;

namespace Welrevio.BO.Security
{
    /// <summary>
    /// The permission set one role has on an object group.
    /// </summary>
    [DataContract]
    public class RoleSpecificPermissionSet : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.Security.RoleSpecificPermissionSet";

        public override int ObjectTypeID
        {
            get
            {
                return (int)CommonSystemTypesID.RoleSpecificPermissionSet;
            }
        }
    }
}
