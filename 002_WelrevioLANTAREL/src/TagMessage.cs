/*
 * Carries the state of one tag message request: hook, callback, custom parameters, handle and
 * timeout, with a liveness time and a stop flag. Tag keeps it by handle, calls ConfirmActive on
 * check-in and RequestStop before removal.
 */
using System;
using System.Timers;
using System.Collections.Generic;
using Welrevio.Utilities;
using Welrevio.BO.Interfaces;


namespace Welrevio.LANTAREL
{
	public class TagMessage : IDisposable
	{
		private ICmCallback m_callback;
		private byte m_hook;
		private Dictionary<string, string> m_customsParameters;
		private uint m_requestHandle;
		private uint m_timeout;
		/// <summary>
		/// Stamped at construction and reset by ConfirmActive, so it tracks the latest check-in.
		/// </summary>
		private DateTime m_timeoutDateTime;
		 /// <summary>
		 /// Volatile so a stop set by Tag under its lock is seen by any thread reading it unlocked.
		 /// </summary>
		 private volatile Boolean m_shouldStop;

		public TagMessage(byte hook, ICmCallback callback,  Dictionary<string, string> customsParameters, UInt32 requestHandle, UInt32 timeout)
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
				() => Tag.CMRequestTagRemoveHandle(m_requestHandle));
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
