using System.Runtime.Serialization;

namespace Welrevio.BO.Security
{
    /// <summary>
    /// The outcome of a login: a ResultInfo and the login result it stands for.
    /// </summary>
    [DataContract]
    public class LoginResultInfo : ResultInfo
    {
        [DataMember]
        public LoginResult LoginResult { get; set; }
    }
}
