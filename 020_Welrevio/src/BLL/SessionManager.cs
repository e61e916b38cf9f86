/*
 * Keeps the logged-on sessions in a static in-memory dictionary from session GUID to session and
 * user, guarded by a single lock. Logon asks SecurityAL for the user and registers a new GUID.
 * CheckSessionExists registers a GUID given by the caller, or extends an existing one. GetUser and
 * GetUserSession turn an unknown GUID into NotLoggedOnException. Each new registration also purges
 * sessions whose expiry date has passed. DemandPermission ties these together by checking the
 * session, resolving its user and passing the permission check to SecurityAL.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Reflection;
using Welrevio.BO.Security;
using Welrevio.BO.Session;
using Welrevio.BO.Tag;
using User = Welrevio.BO.Session.User;
using Welrevio.CMAbstractionLayer;

namespace Welrevio.BLL
{
    public class SessionManager : ISessionManager
    {

        private static string MODULE = "BLL.SessionManager";
        private static readonly SessionManager _instance = new SessionManager();

        #region Verifysession
        private class SessionData
        {
            public Session Session { get; set; }
            public User User { get; set; }

        }
        private static object _lockUserDatabase = new object();
        /// <summary>
        /// Static, so all instances share one session table. Every read and write of it takes the
        /// lock.
        /// </summary>
        private static Dictionary<Guid, SessionData> _tokenUserDatabase = new Dictionary<Guid, SessionData>();

        #endregion



        public static SessionManager GetManager() {

            return _instance;
        }

        public SessionManager()
        {
        }

        public void CheckSessionExists(Guid guid, string userName)
        {
            List<KeyValuePair<Guid, SessionData>> sessions;
            lock (_lockUserDatabase)
            {
                sessions = (from u in _tokenUserDatabase where u.Key == guid select u).ToList();
            }
            // An existing session only has its expiry extended. The given userName is not compared
            // with the stored user.
            if (sessions.Count() > 0)
            {
                var session = sessions.First();
                session.Value.Session.UpdateExpiry();
            }
            else
            {
                var data = new SessionData();
                data.User = new User() { Username = userName };
                data.User.EncryptedPassword = string.Empty;
                // The user ID is looked up with Session.Empty because no session exists yet at
                // this point. The password is left empty.
                data.User.ID = (int)Welrevio.DAL.UserDAL.GetUserIdentifier(Session.Empty, data.User.Username);
                data.Session = new Session();
                data.Session.SessionID = guid;
                lock (_lockUserDatabase)
                {
                    // The lock was released while the user was looked up, so another thread may
                    // have added this GUID meanwhile. The first registration wins.
                    if (!_tokenUserDatabase.ContainsKey(guid))
                    {
                        _tokenUserDatabase.Add(guid, data);
                    }
                }
                // Every new registration also purges expired sessions. The session passed in only
                // serves as the logging context.
                RemoveDeadSessions(data.Session);
            }
        }

        /// <summary>Logs the user on with the runtime and opens a session for it.</summary>
        public Session Logon(string userName, string encryptedPassword)
        {
            Log.GetInstance().LogTrace(Session.Empty, MODULE, MethodInfo.GetCurrentMethod().Name);

            var data = new SessionData();
            data.User = SecurityAL.Logon(Session.Empty, CMAPI.Instance.Hook, userName, encryptedPassword);
            data.Session = new Session();
            data.Session.SessionID = Guid.NewGuid();
            lock (_lockUserDatabase)
            {
                // Dictionary.Add throws on a duplicate key, but every call makes a new GUID here.
                _tokenUserDatabase.Add(data.Session.SessionID, data);
            }
            RemoveDeadSessions(data.Session);
            Log.GetInstance().LogEvent(data.Session, MODULE, "User logged on.");
            return data.Session;
        }

        public void Logoff(Session session)
        {
            Log.GetInstance().LogTrace(session, MODULE, MethodInfo.GetCurrentMethod().Name);

            lock (_lockUserDatabase)
            {
                // Logging off an unknown or already removed session is not an error, and the event
                // is still logged.
                if (_tokenUserDatabase.ContainsKey(session.SessionID))
                {
                    _tokenUserDatabase.Remove(session.SessionID);
                }
            }
            Log.GetInstance().LogEvent(session, MODULE, "User logged off.");
        }

        public User GetUser(Session session)
        {
            lock (_lockUserDatabase)
            {

                var guid = session.SessionID;
                if (_tokenUserDatabase.ContainsKey(guid))
                {
                    return _tokenUserDatabase[guid].User;
                }
            }
            // The throw is outside the lock, so the lock is released before the exception leaves
            // the method.
            throw new NotLoggedOnException();
        }

        public Session GetUserSession(Guid guid)
        {
            Session session = null;
            lock (_lockUserDatabase)
            {
                if (_tokenUserDatabase.ContainsKey(guid))
                {
                    session = _tokenUserDatabase[guid].Session;
                    // Looking a session up also extends its expiry, so active sessions are not
                    // purged.
                    session.UpdateExpiry();
                }
            }
            if (session == null)
            {
                throw new NotLoggedOnException();
            }
            return session;
        }

        public void RemoveDeadSessions(Session session)
        {
            try
            {
                var currentTimeLocal = DateTime.UtcNow;

                lock (_lockUserDatabase)
                {
                    // Keys are copied first, because removing entries while enumerating the
                    // dictionary itself would throw.
                    var keys = _tokenUserDatabase.Keys.ToArray();
                    foreach (Guid guid in keys)
                    {
                        var data = _tokenUserDatabase[guid];
                        // A session is dead once its ExpireDate is earlier than the current UTC
                        // time.
                        if (data.Session.ExpireDate < currentTimeLocal)
                        {
                            if (_tokenUserDatabase.ContainsKey(guid))
                            {
                                _tokenUserDatabase.Remove(guid);
                            }
                            Log.GetInstance().LogEvent(session, MODULE, string.Format("Dead session found for '{0}'. Session removed.", data.User.Username));
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Errors during the purge are logged and swallowed, so a logon or registration
                // never fails because of it.
                Log.GetInstance().LogException(session, MODULE, ex);
            }
        }

        public void AssertValidSession(Session session)
        {
            if (session == null)
            {
                throw new CMException("No Session");
            }

            // Session.Empty, the placeholder used before logon, is rejected the same way as null.
            if (session == Session.Empty)
            {
                throw new CMException("No Session");
            }
        }

        public void DemandPermission(Session session, Permission perm)
        {
            AssertValidSession(session);
            // Throws NotLoggedOnException if the session is not registered, before SecurityAL is
            // asked.
            var user = GetUser(session);
            SecurityAL.DemandPermission(session, CMAPI.Instance.Hook, user.Username, perm);
        }
    }

}
