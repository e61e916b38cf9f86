/*
 * Tracks views' network message requests in a static table keyed by request handle, guarded by its
 * own lock object. Views confirm liveness or drop their handle, and each call locks the table
 * through Lock.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Timers;
using System.Security.Cryptography;
using Welrevio.BO;

namespace Welrevio.LANTAREL
{
	public class Network
	{
		private static Object m_plock = new Object();
		private static UInt32 m_counter = 0;

		//dictionary per la gestione dei messaggi di rete ricevuti da parte delle viste
		private static Dictionary<uint, System.Tuple<byte, NetworkMessage>> m_requestNetworkThreads = new Dictionary<uint, Tuple<byte, NetworkMessage>>();

		public static ResultInfo CMRequestNetworkConfirmActive(UInt32 requestHandle)
		{
			using (Lock @lock = new Lock(m_plock))
			{
				// Returns NOT_FOUND unless the handle is still in the table, in which case its
				// time is refreshed and SUCCESS is returned.
				ResultInfo ret = Results.NOT_FOUND;
				if (m_requestNetworkThreads.ContainsKey(requestHandle))
				{
					// rispondo alla vista per confermare che il thread è attivo
					m_requestNetworkThreads[requestHandle].Item2.ConfirmActive();
					ret = Results.SUCCESS;
				}
				return ret;
			}
		}

		public static void CMRequestNetworkRemoveHandle(UInt32 requestHandle)
		{
			using (Lock @lock = new Lock(m_plock))
			{
				ResultInfo ret = Results.NOT_FOUND;
				// Removing an unknown handle does nothing and reports nothing to the caller.
				if (m_requestNetworkThreads.ContainsKey(requestHandle))
				{
					m_requestNetworkThreads.Remove(requestHandle);
				}
			}
		}

	}
}
