/*
 * Security exceptions built on CMException: a general type taking a message, a not-logged-on type
 * with a fixed message, and a permission-denied type.
 */
namespace Welrevio.BO.Security {
    public class SecurityException : CMException {
        public SecurityException(string msg) : base(msg) {
        }
    }

    public class NotLoggedOnException : SecurityException {
        public NotLoggedOnException() : base("Not logged on") {
        }
    }

    public class PermissionDeniedException : SecurityException {
        private Welrevio.BO.Session.Session _session;
        private Permission _perm;

        /// <summary>
        /// Keeps the session and permission in private fields and passes an empty message to the
        /// base.
        /// </summary>
        public PermissionDeniedException(Welrevio.BO.Session.Session session, Permission perm) : base("") {
            _session = session;
            _perm = perm;
        }
    }
}
