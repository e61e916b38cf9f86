using System.Runtime.Serialization;

using Welrevio.BO.Objects;
using Welrevio.BO.SystemTypes;

namespace Welrevio.BO.Security
{
    /// <summary>
    /// A user, as a role lists it.
    /// </summary>
    [DataContract]
    public class User : ObjectInstance
    {
        public override int ObjectTypeID
        {
            get
            {
                return (int)CommonSystemTypesID.User;
            }
        }
    }
}
