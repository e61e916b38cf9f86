/*
 * An object instance with no fields of its own that reports the PermissionSet system type as its
 * object type.
 */
using System.Runtime.Serialization;

using Welrevio.BO.Objects;
using Welrevio.BO.SystemTypes;

namespace Welrevio.BO.Security
{
    [DataContract]
    public class PermissionSetGrid : ObjectInstance
    {
        public override int ObjectTypeID
        {
            get
            {
                return (int)CommonSystemTypesID.PermissionSet;
            }
        }
    }
}
