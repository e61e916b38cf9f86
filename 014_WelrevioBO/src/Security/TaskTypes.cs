using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Welrevio.BO.Security
{
    /// <summary>
    /// The different types of task
    /// </summary>
    [DataContract]
    public enum TaskTypes
    {
        [EnumMember]
        View = 1,
        [EnumMember]
        Edit,
        [EnumMember]
        Create,
        [EnumMember]
        Delete,
        [EnumMember]
        /// <summary>
        /// Admin permission includes all the permisssions before
        /// </summary>
        Admin,
    }
}
