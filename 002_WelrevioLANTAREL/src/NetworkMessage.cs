/*
 * Keeps the state of one network message request from a view: hook, callback, custom parameters,
 * handle and timeout, with a liveness time and a stop flag. Network stores it by handle and
 * refreshes its time through ConfirmActive.
 */
using System;
using System.Timers;
using System.Collections.Generic;
using Welrevio.Utilities;
using Welrevio.BO.Interfaces;


namespace Welrevio.LANTAREL
{
	public class NetworkMessage : IDisposable
	{
		private ICmCallback m_callback;
		private byte m_hook;
		private Dictionary<string, string> m_customsParameters;
		private uint m_requestHandle;
		private uint m_timeout;
		/// <summary>
		/// Starts at construction time; ConfirmActive moves it to now each time the view checks in.
		/// </summary>
		private DateTime m_timeoutDateTime;
		/// <summary>
		/// Volatile so a RequestStop made on one thread is visible to readers on another without
		/// locking.
		/// </summary>
		private volatile Boolean m_shouldStop;

		public NetworkMessage(byte hook, ICmCallback callback,  Dictionary<string, string> customsParameters, UInt32 requestHandle, UInt32 timeout)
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
				() => Network.CMRequestNetworkRemoveHandle(m_requestHandle));
		}

		#region IDisposable Support
		/// <summary>
		/// Only the disposing path does any work, and it calls the managed cleanup below.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				DisposeManagedResources();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
