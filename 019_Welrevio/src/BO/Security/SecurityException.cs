/*
 * Defines the security exceptions built on CMException: a base that takes a message,
 * NotLoggedOnException with a fixed message, and PermissionDeniedException, which records the
 * session and the refused permission.
 */
using Welrevio.BO.Session;
using Welrevio.BO.Security;

namespace Welrevio.BO.Security
{
    public class SecurityException : CMException
    {
        public SecurityException(string msg) : base(msg) { }
    }
    
    public class NotLoggedOnException : SecurityException
    {
        public NotLoggedOnException() : base("Not logged on") { }
    }

    public class PermissionDeniedException : SecurityException
    {
        #region private members
        private Session.Session _session;
        private Permission _perm;
        #endregion

        #region public methods
        /// <summary>
        /// Passes an empty message to the base, so Message returns an empty string.
        /// </summary>
        public PermissionDeniedException(Session.Session session, Permission perm) : base("") { _session = session; _perm = perm; }
        #endregion
    }
}
