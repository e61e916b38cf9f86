/*
 * Permission here comes through the using directives, not from Welrevio.BO.Security.Permission,
 * which neither directive imports.
 */
using Welrevio.BO.Security.ControlMaestro;
using Welrevio.BO.Security.Maestro;

namespace Welrevio.BO.Session
{
    public interface ISessionManager
    {
        UserMaestro GetUser(Session session);

        void DemandPermission(Session session,Permission perm);
    }
}
