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
        // Names the business layer reads for the same task kinds.
        Read = View, ReadOnly = View, Select = View, Get = View, GridAccess = View, C_SEE_DATA = View, VIEW = View,
        Insert = Create, CREATE = Create, CreateTask = Create,
        Update = Edit, UPDATE = Edit, WriteTask = Edit,
        DELETE = Delete,
    }
}
