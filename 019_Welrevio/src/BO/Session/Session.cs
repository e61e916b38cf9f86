/*
 * Represents a session as a Guid with a sliding UTC expiry. ExpireDate is refreshed when the
 * session is created, when SessionID is set and each time SessionID is read. Empty is a shared
 * instance whose id is Guid.Empty, and reading its id also moves its expiry.
 */
using System;

using Welrevio.CMServiceContract.Properties;

namespace Welrevio.BO.Session
{
    public class Session
    {
        private Guid _sessionID;

        public Session()
        {
            UpdateExpiry();
        }

        #region SessionID
        public Guid SessionID
        {
            get 
            {
                AssertValid(); 
                UpdateExpiry();
                return _sessionID;
            }

            set
            {
                _sessionID = value;
                UpdateExpiry();
            }
        }
        #endregion

        #region Empty
        public static Session Empty
        {
            get;
            private set;
        }

        static Session()
        {
            Empty = new Session();
            Empty.SessionID = Guid.Empty;
        }
        #endregion

        #region ExpireDate
        public DateTime ExpireDate
        {
            get;
            private set;
        }

        public void UpdateExpiry()
        {
            // Reads the timeout setting on each call. With SessionTimeout at 20, ExpireDate
            // becomes 20 minutes after the current UTC time.
            ExpireDate = DateTime.UtcNow.AddMinutes((double)Settings.Default.SessionTimeout);
        }
        #endregion

        #region AsserValid
        public void AssertValid()
        {
        }
        #endregion
    }
}
