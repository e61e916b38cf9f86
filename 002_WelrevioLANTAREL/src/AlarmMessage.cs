/*
 * Holds the state of one alarm request opened by a view: its callback, custom parameters, handle
 * and timeout, plus a liveness time and a stop flag. Alarm finds it by handle and calls
 * ConfirmActive under its own lock.
 */
using System;
using System.Timers;
using System.Collections.Generic;
using Welrevio.Utilities;
using Welrevio.BO.Interfaces;

namespace Welrevio.LANTAREL
{
	public class AlarmMessage : IDisposable
	{
		private ICmCallback m_callback;
		private byte m_hook;
		private Dictionary<string, string> m_customsParameters;
		private uint m_requestHandle;
		private uint m_timeout;
		/// <summary>
		/// Set to the creation time and moved forward by each ConfirmActive, so it records the last
		/// sign of life from the view.
		/// </summary>
		private DateTime m_timeoutDateTime;
		/// <summary>
		/// Volatile so a stop requested on one thread is seen by another thread reading the flag
		/// without a lock.
		/// </summary>
		private volatile Boolean m_shouldStop;

		public AlarmMessage(byte hook, ICmCallback callback, Dictionary<string, string> customsParameters, UInt32 requestHandle, UInt32 timeout)
		{
			this.m_hook = hook;
			this.m_callback = callback;
			this.m_shouldStop = false;
			this.m_customsParameters = customsParameters;
			this.m_requestHandle = requestHandle;
			this.m_timeout = timeout;
			this.m_timeoutDateTime = DateTime.Now;
		}

		private void DisposeManagedResources()
		{
		}

		public void RequestStop()
		{
			m_shouldStop = true;
		}

		public void ConfirmActive()
		{
			// rispondo alla vista per confermare che il thread è attivo
			m_timeoutDateTime = DateTime.Now;
		}

		/// <summary>
		/// Body of the request's thread: pumps the hook's messages to the callback (see LANTAREL.Pump).
		/// </summary>
		public void Run()
		{
			LANTAREL.Pump(m_hook, m_callback, m_customsParameters, m_timeout, () => m_shouldStop, () => m_timeoutDateTime,
				() => Alarm.CMRequestAlarmRemoveHandle(m_requestHandle));
		}
    #region IDisposable Support
    protected virtual void Dispose(bool disposing) {
      if (disposing) {
        DisposeManagedResources();
      }
    }
    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    #endregion
	}
}
