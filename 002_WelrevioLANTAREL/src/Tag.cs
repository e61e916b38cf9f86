/*
 * Writes gate values and switches view contexts through the native library, and tracks views' tag
 * message requests in a static table keyed by request handle. Requests can be confirmed,
 * unrequested or dropped. All table access goes through Lock on m_plock, which is separate from
 * the locks of Alarm and Network.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Timers;
using System.Threading;
using Welrevio.BO;

namespace Welrevio.LANTAREL
{
	public class Tag
	{
		private static Object m_plock = new Object();
		private static UInt32 m_counter = 0;

		//dictionary per la gestione dei messaggi di Tag ricevuti da parte delle viste
		private static Dictionary<uint, System.Tuple<object, byte, TagMessage>> m_requestTagThreads = new Dictionary<uint, Tuple<object, byte, TagMessage>>();

		public static ResultInfo PutGateVal(UInt32 gateId, UInt16 mode, double val, UInt32 seconds, UInt16 mili)
		{
			// Both native calls take the current hook from LANTAREL and pass their status through
			// yo.
			return native_functions.yo(native_functions.CMPutGateVal(LANTAREL.GetHook(), gateId, mode, val, seconds, mili));
		}

		public static ResultInfo ChangeContext(UInt16 vpId, UInt32 contextId)
		{
			return native_functions.yo(native_functions.CMChangeContext(LANTAREL.GetHook(), vpId, contextId));
		}

		public static ResultInfo CMUnrequestTagDefMsg(UInt32 requestHandle)
		{
			using (Lock @lock = new Lock(m_plock))
			{
				// Unknown handles return NOT_FOUND without touching the table.
				ResultInfo ret = Results.NOT_FOUND;
				if (m_requestTagThreads.ContainsKey(requestHandle))
				{
					// ferma il thread
					ushort j = 0;
					// Stop is requested before removal, because once the entry is removed the
					// message is no longer reachable from the table.
					m_requestTagThreads[requestHandle].Item3.RequestStop();
					m_requestTagThreads.Remove(requestHandle);
					// The result comes from yo on the local j, not from any native unrequest call.
					ret = native_functions.yo(j);
				}
				return ret;
			}
		}

		public static ResultInfo CMRequestTagConfirmActive(UInt32 requestHandle)
		{
			using (Lock @lock = new Lock(m_plock))
			{
				ResultInfo ret = Results.NOT_FOUND;
				if (m_requestTagThreads.ContainsKey(requestHandle))
				{
					// rispondo alla vista per confermare che il thread è attivo
					m_requestTagThreads[requestHandle].Item3.ConfirmActive();
					ret = Results.SUCCESS;
				}
				return ret;
			}
		}

		public static void CMRequestTagRemoveHandle(UInt32 requestHandle)
		{
			using (Lock @lock = new Lock(m_plock))
			{
				ResultInfo ret = Results.NOT_FOUND;
				if (m_requestTagThreads.ContainsKey(requestHandle))
				{
					// Drops the entry without RequestStop; a missing handle is ignored.
					m_requestTagThreads.Remove(requestHandle);
				}
			}
		}

	}
}
