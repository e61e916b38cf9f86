/*
 * Session record holding a user name and IP address, with a new random Guid created as the id of
 * each instance.
 */
using System;

namespace Welrevio.BO.Security {
    public class LogonSession {

        public LogonSession(string username, string ipAddress) {
            Username = username;
            IPAddress = ipAddress;
            SessionID = Guid.NewGuid();
        }

        public string Username { get; set; }
        public string IPAddress { get; set; }
        public Guid SessionID { get; private set; }
    }    
}
