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
using Welrevio.BO.Interfaces;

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

		public static ResultInfo GetStationNameById(UInt16 stnId, ref string stnName)
		{
			return native_functions.yo(native_functions.CMNetworkGetStationNameById(LANTAREL.GetHook(), stnId, ref stnName));
		}

		public static ResultInfo GetStationIdByName(ref UInt16 stnId, string stnName)
		{
			return native_functions.yo(native_functions.CMNetworkGetStationIdByName(LANTAREL.GetHook(), ref stnId, stnName));
		}

		public static ResultInfo GetLocalStationCfg(ref string stnName, ref UInt16 stnId, ref string ipAddress, ref UInt16 reserved, ref UInt32 attr, ref string serverName, ref UInt32 backupTime)
		{
			return native_functions.yo(native_functions.CMNetworkGetLocalStationCfg(LANTAREL.GetHook(), ref stnName, ref stnId, ref ipAddress, ref reserved, ref attr, ref serverName, ref backupTime));
		}

		public static ResultInfo SetLocalStationCfg(string stnName, UInt16 stnId, UInt32 attr, string serverName, UInt32 backupTime)
		{
			return native_functions.yo(native_functions.CMNetworkSetLocalStationCfg(LANTAREL.GetHook(), stnName, stnId, attr, serverName, backupTime));
		}

		public static ResultInfo GetStationDef(UInt32 stnIdx, ref string stnName, ref UInt16 stnId, ref UInt32 attr)
		{
			return native_functions.yo(native_functions.CMNetworkGetStationDef(LANTAREL.GetHook(), stnIdx, ref stnName, ref stnId, ref attr));
		}

		public static ResultInfo GetNetInfo(ref UInt32 lastStnIdx)
		{
			return native_functions.yo(native_functions.CMNetworkGetNetInfo(LANTAREL.GetHook(), ref lastStnIdx));
		}

		/// <summary>
		/// Opens a hook of its own for the request, asks the runtime for the network messages, then
		/// registers the request under a new handle and starts the thread that pumps them to the callback.
		/// </summary>
		public static ResultInfo CMRequestNetworkMessage(ICmCallback callback, ref UInt32 requestHandle, Dictionary<string, string> customsParameters, UInt32 timeout)
		{
			byte hook;
			ResultInfo ret = LANTAREL.OpenRequest(h => native_functions.yo(native_functions.CMRequestNetMsg(h)), out hook);
			if (!ret.IsSuccessful)
			{
				return ret;
			}
			using (Lock @lock = new Lock(m_plock))
			{
				requestHandle = ++m_counter;
				NetworkMessage message = new NetworkMessage(hook, callback, customsParameters, requestHandle, timeout);
				m_requestNetworkThreads.Add(requestHandle, Tuple.Create(hook, message));
				new Thread(message.Run) { IsBackground = true }.Start();
			}
			return ret;
		}

		public static ResultInfo CMUnrequestNetworkMessage(UInt32 requestHandle)
		{
			using (Lock @lock = new Lock(m_plock))
			{
				// The thread closes the request's hook once it sees the stop.
				ResultInfo ret = Results.NOT_FOUND;
				if (m_requestNetworkThreads.ContainsKey(requestHandle))
				{
					m_requestNetworkThreads[requestHandle].Item2.RequestStop();
					m_requestNetworkThreads.Remove(requestHandle);
					ret = Results.SUCCESS;
				}
				return ret;
			}
		}

	}
}
