/*
 * Declares a logging interface. Most of its calls take a session and a module name along with the
 * message.
 */
using Welrevio.BO.Session;
using System;

namespace Welrevio.BO.Session
{
    
    public interface ILog
    {
        void LogDebug(Session session, string module, string message, params object[] data);
        void LogError(Session session, string module, string message);
        void LogEvent(Session session,string module,string message);
        void LogException(Session session, string module, Exception exception);
        /// <summary>
        /// Only Trace, Debug and Info have LogFlag bits. For example, 0x05 enables Trace and Info
        /// but not Debug.
        /// </summary>
        LogFlag LogFlag { get; }
        void LogInfo(Session session, string module, string message);
        void LogMessage(Session session, string module, string type, string message);
        void LogProfile(string message, TimeSpan dateTime);
        void LogTrace(Session session, string module, string message);
    }
}
