/*
 * Deletes alarm definitions through the native library and tracks views' alarm requests in a
 * static table keyed by request handle. Every table access takes m_plock through Lock, so
 * concurrent confirm and remove calls never see the table mid-change.
 */
using System;
using System.Timers;
using System.Threading;
using System.Collections.Generic;
using Welrevio.BO;


namespace Welrevio.LANTAREL
{
	public class Alarm
	{
		private static Object m_plock = new Object();
		private static UInt32 m_counter = 0;

		//dictonary per la gestione dei messaggi di allarme ricevuti da parte delle viste
		private static Dictionary<uint, System.Tuple<object, byte, AlarmMessage>> m_requestAlarmThreads = new Dictionary<uint, Tuple<object, byte, AlarmMessage>>();

		public static ResultInfo CMDeleteAlarmDef(UInt16 stationID, UInt32 alertID)
		{
			// Uses the current hook from LANTAREL and hands the native status to ua to build the
			// result.
			return native_functions.ua(native_functions.CMDeleteAlarmDef(LANTAREL.GetHook(), stationID, alertID));
		}

		public static ResultInfo CMRequestAlarmConfirmActive(UInt32 requestHandle)
		{
			using (Lock @lock = new Lock(m_plock))
			{
				// An unknown or already removed handle gives NOT_FOUND; only a live entry has its
				// time refreshed and returns SUCCESS.
				ResultInfo ret = Results.NOT_FOUND;
				if (m_requestAlarmThreads.ContainsKey(requestHandle))
				{
					// rispondo alla vista per confermare che il thread è attivo
					m_requestAlarmThreads[requestHandle].Item3.ConfirmActive();
					ret = Results.SUCCESS;
				}
				return ret;
			}
		}

		public static void CMRequestAlarmRemoveHandle(UInt32 requestHandle)
		{
			using (Lock @lock = new Lock(m_plock))
			{
				ResultInfo ret = Results.NOT_FOUND;
				// A missing handle is ignored, and the entry is dropped without RequestStop.
				if (m_requestAlarmThreads.ContainsKey(requestHandle))
				{
					m_requestAlarmThreads.Remove(requestHandle);
				}
			}
		}


	}
}
