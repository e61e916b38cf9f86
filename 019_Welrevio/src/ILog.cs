using System;

namespace Welrevio
{
	/// <summary>CM Logger interface.</summary>
	public interface ILog
	{
		/// <summary>Profile log.</summary>
		/// <param name="message">Message</param>
		/// <param name="dateTime">Timestamp: DateTime.UtcNow</param>
		void LogProfile(string message, TimeSpan dateTime);

		/// <summary>Trace log.</summary>
		/// <param name="session">Session.</param>
		/// <param name="module">Module.</param>
		/// <param name="message">Message</param>
		void LogTrace(BO.Session.Session session, string module, string message);

		/// <summary>
		/// Set Log file. (return to standart coniguration if parameter is empty)
		/// </summary>
		/// <param name="logFilename">Log file name.</param>
		void SetLogFile(string logFilename);
		/// <summary>Log flag.</summary>
		LogFlag LogFlag { get; set; }

		/// <summary>Log an Exception.</summary>
		/// <param name="session">Session.</param>
		/// <param name="module">Module.</param>
		/// <param name="exception">Exception</param>
		void LogException(BO.Session.Session session, string module, Exception exception);
		
		/// <summary>Log an error.</summary>
		/// <param name="session">Session.</param>
		/// <param name="module">Module.</param>
		/// <param name="message">Message</param>
		void LogError(BO.Session.Session session, string module, string message);

		/// <summary>Log an event.</summary>
		/// <param name="session">Session.</param>
		/// <param name="module">Module.</param>
		/// <param name="message">Message</param>
		void LogEvent(BO.Session.Session session, string module, string message);
		
		/// <summary>Log something information.</summary>
		/// <param name="session">Session.</param>
		/// <param name="module">Module.</param>
		/// <param name="message">Message</param>
		void LogInfo(BO.Session.Session session, string module, string message);

		/// <summary>Log debug.</summary>
		/// <param name="session">Session.</param>
		/// <param name="module">Module.</param>
		/// <param name="message">Message</param>
		/// <param name="data">Object data</param>
		void LogDebug(BO.Session.Session session, string module, string message, params object[] data);
	}
}
