using Welrevio.BO.Session;
using Welrevio.BO.Tag;
using Welrevio.BO.Security;


namespace Welrevio.BLL
{
    /// <summary>Interface for Login management.</summary>
    public interface ISessionManager
    {
        /// <summary>Get user information.</summary>
        /// <param name="session">Session.</param>
        /// <returns> User infor mation.</returns>
        User GetUser(Session session);

        /// <summary>Demand permission of a users.</summary>
        /// <param name="session">Session.</param>
        /// <param name="perm">Permission</param>
        void DemandPermission(Session session, Permission perm);
    }
}
