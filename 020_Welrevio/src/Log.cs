/*
 * Shared logger: GetInstance hands out one Log created when the type loads. It starts with
 * LogFlag.Nothing, so trace, info, debug and profile output stays off until LogFlag is set.
 * Entries are appended as text lines to the file given to SetLogFile, and most levels also forward
 * to LogAL.LogMessage, while LogTrace and LogProfile write to the file only. File output is
 * skipped while no filename is set, and write errors are swallowed. LogMessage, LogException,
 * LogError and LogEvent ignore LogFlag.
 */
using System;

namespace Welrevio
{
    using Welrevio.BO.Session;
    using Welrevio.CMAbstractionLayer;
    using System.IO;

    /// <summary>
    /// Classe per la gestione del log su file
    /// </summary>
    public class Log : ILog
    {
        private static readonly ILog _instance = new Log();

        /// <summary>
        /// An empty name means file logging is off. SetLogFile("") turns it off again.
        /// </summary>
        private string _logFilename = string.Empty;

        private Log()
        {
            LogFlag = LogFlag.Nothing;
        }

        public static ILog GetInstance()
        {
            return _instance;
        }

        public void SetLogFile(string logFilename)
        {
            _logFilename = logFilename;
        }

        public LogFlag LogFlag { get; set; }

        public void LogMessage(Session session, string module, string type, string message)
        {
            LogToFile(session, module, type, message);
            LogAL.LogMessage(session, type, message);
        }

        private void LogToFile(Session session, string module, string type, string message)
        {
            try
            {
                if (_logFilename.Length > 0)
                {
                    // Each line holds the UTC timestamp, the type, the module and the message,
                    // separated by commas.
                    File.AppendAllText(_logFilename, string.Format("{0}, {1}, {2}, {3}{4}", DateTime.Now.ToUniversalTime(), type, module, message, Environment.NewLine));
                }
            }
            catch
            {
                // If the log fails we do not want to stop the product
            }
        }

        /// <summary>
        /// The file gets exception.ToString(), including the stack trace, while LogAL receives only
        /// the Message text.
        /// </summary>
        public void LogException(Session session, string module, Exception exception)
        {
            LogToFile(session, module, "Exception", exception.ToString());
            LogAL.LogMessage(session, "Exception", exception.Message);
        }

        public void LogError(Session session, string module, string message)
        {
            LogToFile(session, module, "Error", message);
            LogAL.LogMessage(session, "Error", message);
        }

        public void LogEvent(Session session, string module, string message)
        {
            LogToFile(session, module, "Event", message);
            LogAL.LogMessage(session, "Event", message);
        }

        /// <summary>
        /// Gated by the Trace flag. The message is left-aligned and padded to 30 characters,
        /// followed by whole seconds as at least two digits and milliseconds as three; for example,
        /// 3.005 s prints "03.005".
        /// </summary>
        public void LogProfile(string message, TimeSpan dateTime)
        {
            if ((this.LogFlag & LogFlag.Trace) != LogFlag.Trace)
                return;

            try
            {
                if (_logFilename.Length > 0)
                {
                    File.AppendAllText(
                        _logFilename,
                        string.Format(
                            "{0,-30}: {1}.{2}{3}",
                            message,
                            ((long)dateTime.TotalSeconds).ToString("00"),
                            dateTime.Milliseconds.ToString("000"),
                            Environment.NewLine)
                    );
                }
            }
            catch
            {
                // If the log fails we do not want to stop the product
            }
        }

        public void LogTrace(Session session, string module, string message)
        {
            if ((this.LogFlag & LogFlag.Trace) != LogFlag.Trace)
                return;

            LogToFile(session, module, "Trace", message);
        }

        public void LogInfo(Session session, string module, string message)
        {
            if ((this.LogFlag & LogFlag.Info) != LogFlag.Info)
                return;

            LogToFile(session, module, "Info", message);
            LogAL.LogMessage(session, "Info", message);
        }

        /// <summary>
        /// Items are appended right after the message with no separator before the first, then
        /// joined with "; ". For example, ("x=", 1, 2) gives "x=1; 2".
        /// </summary>
        public void LogDebug(Session session, string module, string message, params object[] data)
        {
            if ((this.LogFlag & LogFlag.Debug) != LogFlag.Debug)
                return;

            string msg = message;
            string separator = "";
            foreach (var d in data)
            {
                msg += separator + d;
                separator = "; ";
            }

            LogToFile(session, module, "Debug", msg);
            LogAL.LogMessage(session, "Debug", msg);
        }
    }
}
