using System.Runtime.Serialization;

namespace Welrevio.BO.Security.Maestro
{
    /// <summary>
    /// A user as a grid of users lists it.
    /// </summary>
    [DataContract]
    public class UserMaestroGrid : User
    {
    }
}
