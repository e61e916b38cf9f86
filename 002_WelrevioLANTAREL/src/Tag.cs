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
using Welrevio.BO.CMDefinitions;
using Welrevio.BO.Interfaces;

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

		public static ResultInfo PutGateStr(UInt32 gateId, UInt16 mode, string str, UInt32 seconds, UInt16 mili)
		{
			return native_functions.yo(native_functions.CMPutGateStr(LANTAREL.GetHook(), gateId, mode, str, seconds, mili));
		}

		public static ResultInfo GetGateVal(UInt16 mode, UInt32 gateId, ref double val, ref UInt32 seconds, ref UInt16 mili)
		{
			return native_functions.yo(native_functions.CMGetGateVal(LANTAREL.GetHook(), mode, gateId, ref val, ref seconds, ref mili));
		}

		public static ResultInfo GetGateStr(UInt16 mode, UInt32 gateId, ref string str, ref UInt32 seconds, ref UInt16 mili)
		{
			return native_functions.yo(native_functions.CMGetGateStr(LANTAREL.GetHook(), mode, gateId, ref str, ref seconds, ref mili));
		}

		public static ResultInfo GetGateIdEx(string longGateName, ref UInt32 gateId)
		{
			return native_functions.yo(native_functions.CMGetGateIdEx(LANTAREL.GetHook(), longGateName, ref gateId));
		}

		public static ResultInfo GetGateName(UInt32 gateId, ref string longGateName)
		{
			return native_functions.yo(native_functions.CMGetGateName(LANTAREL.GetHook(), gateId, ref longGateName));
		}

		public static ResultInfo GetGateFormat(UInt32 gateId, ref UInt32 format)
		{
			return native_functions.yo(native_functions.CMGetGateFormat(LANTAREL.GetHook(), gateId, ref format));
		}

		public static ResultInfo GetGateLimits(UInt32 gateId, ref double upper, ref double lower)
		{
			return native_functions.yo(native_functions.CMGetGateLimits(LANTAREL.GetHook(), gateId, ref upper, ref lower));
		}

		public static ResultInfo EvaluateFormula(UInt32 gateId, ref UInt32 leftGateId, string formula, ref CmValue value)
		{
			return native_functions.yo(native_functions.CMEvaluateFormula(LANTAREL.GetHook(), gateId, ref leftGateId, formula, ref value));
		}

		public static ResultInfo ObjectDecodeObjPropPathW(string objPropPath, ref UInt16 stnId, ref CmObjPropRef objPropRef)
		{
			return native_functions.yo(native_functions.CMObjectDecodeObjPropPathW(LANTAREL.GetHook(), objPropPath, ref stnId, ref objPropRef));
		}

		public static ResultInfo ObjectGetPropValW(UInt16 stnId, ref CmObjPropRef objPropRef, ref CmObjPropValW objPropVal)
		{
			return native_functions.yo(native_functions.CMObjectGetPropValW(LANTAREL.GetHook(), stnId, ref objPropRef, ref objPropVal));
		}

		public static ResultInfo ObjectSetPropValW(UInt16 stnId, ref CmObjPropRef objPropRef, ref CmObjPropValW objPropVal)
		{
			return native_functions.yo(native_functions.CMObjectSetPropValW(LANTAREL.GetHook(), stnId, ref objPropRef, ref objPropVal));
		}

		public static ResultInfo GetContext(UInt16 vpId, ref UInt32 contextId)
		{
			return native_functions.yo(native_functions.CMGetContext(LANTAREL.GetHook(), vpId, ref contextId));
		}

		public static bool GetSubLevelByName(string subLevelName, CmSubLevelEx subLevel)
		{
			return native_functions.CMGetSubLevelByName(LANTAREL.GetHook(), subLevelName, subLevel);
		}

		public static bool GetSubLevelById(int subLevelId, CmSubLevelEx subLevel)
		{
			return native_functions.CMGetSubLevelById(LANTAREL.GetHook(), subLevelId, subLevel);
		}

		public static ResultInfo CMGetTagFilterDef(CmTagFilterDef filter)
		{
			return native_functions.yo(native_functions.CMGetTagFilterDef(LANTAREL.GetHook(), filter));
		}

		public static ResultInfo CMRequestTagMessage(ICmCallback callback, List<UInt32> tagIdList, bool bGetCurrentValue, ref UInt32 requestHandle, Dictionary<string, string> customsParameters, UInt32 timeout)
		{
			return Request(callback, hook => native_functions.CMRequestGateMsg(hook, tagIdList, bGetCurrentValue), ref requestHandle, customsParameters, timeout);
		}

		public static ResultInfo CMRequestTagDefMsg(ICmCallback callback, ref UInt32 requestHandle, Dictionary<string, string> customsParameters, UInt32 timeout)
		{
			return Request(callback, hook => native_functions.CMRequestGateDefMsg(hook), ref requestHandle, customsParameters, timeout);
		}

		/// <summary>
		/// Opens a hook of its own for the request, asks the runtime for the messages, then registers the
		/// request under a new handle and starts the thread that pumps them to the callback.
		/// </summary>
		private static ResultInfo Request(ICmCallback callback, Func<byte, UInt16> request, ref UInt32 requestHandle, Dictionary<string, string> customsParameters, UInt32 timeout)
		{
			byte hook;
			ResultInfo ret = LANTAREL.OpenRequest(h => native_functions.yo(request(h)), out hook);
			if (!ret.IsSuccessful)
			{
				return ret;
			}
			using (Lock @lock = new Lock(m_plock))
			{
				requestHandle = ++m_counter;
				TagMessage message = new TagMessage(hook, callback, customsParameters, requestHandle, timeout);
				Thread thread = new Thread(message.Run) { IsBackground = true };
				m_requestTagThreads.Add(requestHandle, Tuple.Create<object, byte, TagMessage>(thread, hook, message));
				thread.Start();
			}
			return ret;
		}

		public static ResultInfo CMUnrequestTagMessage(UInt32 requestHandle)
		{
			return CMUnrequestTagDefMsg(requestHandle);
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
