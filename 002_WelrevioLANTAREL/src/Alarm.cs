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
using Welrevio.BO.CMDefinitions;
using Welrevio.BO.Interfaces;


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

		public static ResultInfo CMAddAlarmDef(UInt16 stationID, ref CmAlertDef alertDef, string alertExpression, ref UInt32 alertId)
		{
			return native_functions.ua(native_functions.CMAddAlarmDef(LANTAREL.GetHook(), stationID, ref alertDef, alertExpression, ref alertId));
		}

		public static ResultInfo CMChangeAlarmDef(UInt16 stationID, UInt32 alertID, ref CmAlertDef alertDef, string alertExpression)
		{
			return native_functions.ua(native_functions.CMChangeAlarmDef(LANTAREL.GetHook(), stationID, alertID, ref alertDef, alertExpression));
		}

		public static ResultInfo CMGetAlarmDef(UInt16 stationID, UInt32 alertId, ref CmAlertDef alertDef, ref string expression)
		{
			return native_functions.ua(native_functions.CMGetAlarmDef(LANTAREL.GetHook(), stationID, alertId, ref alertDef, ref expression));
		}

		public static ResultInfo CMFindAlarmDef(UInt16 stationID, UInt32 startAlertID, ref CmAlertDef alertDef, UInt32 findFlags, ref UInt32 alertId)
		{
			return native_functions.ua(native_functions.CMFindAlarmDef(LANTAREL.GetHook(), stationID, startAlertID, ref alertDef, findFlags, ref alertId));
		}

		public static ResultInfo CMStartAlarm(CmStartAlarm startAlarm, ref UInt32 alarmId)
		{
			return native_functions.ua(native_functions.CMStartAlarm(LANTAREL.GetHook(), startAlarm, ref alarmId));
		}

		public static ResultInfo CMStampAlarm(List<UInt32> alarmIds, UInt16 stat, UInt32 sec, UInt16 milisec, string ackId, UInt32? group, string handlerName)
		{
			return native_functions.ua(native_functions.CMStampAlarm(LANTAREL.GetHook(), alarmIds, stat, sec, milisec, ackId, group, handlerName));
		}

		public static ResultInfo CMAckClassAlert(UInt32 alertId, UInt32 userClass, UInt32 sec, UInt16 milisec, string ackId, UInt32? group)
		{
			return native_functions.ua(native_functions.CMAckClassAlert(LANTAREL.GetHook(), alertId, userClass, sec, milisec, ackId, group));
		}

		public static ResultInfo CMSetAlertText(UInt32 alertId, string text)
		{
			return native_functions.ua(native_functions.CMSetAlertText(LANTAREL.GetHook(), alertId, text));
		}

		public static ResultInfo CMSetTextToAlertMessage(UInt32 alertId, string alertText, string infoFileName)
		{
			return native_functions.ua(native_functions.CMSetTextToAlertMessage(LANTAREL.GetHook(), alertId, alertText, infoFileName));
		}

		public static ResultInfo CMGetAlertCount(ref UInt32 num)
		{
			return native_functions.ua(native_functions.CMGetAlertCount(LANTAREL.GetHook(), ref num));
		}

		public static ResultInfo CMGetUndeletedAlarmCount(ref UInt32 num)
		{
			return native_functions.ua(native_functions.CMGetUndeletedAlarmCount(LANTAREL.GetHook(), ref num));
		}

		public static ResultInfo CMGetAlert(UInt32 alertId, ref CmAlert alert)
		{
			return native_functions.ua(native_functions.CMGetAlert(LANTAREL.GetHook(), alertId, ref alert));
		}

		public static ResultInfo CMGetAlertShort(UInt32 alertId, ref CmAlertShort alert)
		{
			return native_functions.ua(native_functions.CMGetAlertShort(LANTAREL.GetHook(), alertId, ref alert));
		}

		public static ResultInfo CMGetStnIdFromAlert(UInt32 alertId, ref UInt16 stnId)
		{
			return native_functions.ua(native_functions.CMGetStnIdFromAlert(LANTAREL.GetHook(), alertId, ref stnId));
		}

		public static ResultInfo CMGetAlarmIdLst(UInt32 startAlarmId, string matchName, UInt32 fromLevel, UInt32 toLevel, ref UInt32 maxAlarmCnt, ref List<UInt32> alarmIdLst)
		{
			return native_functions.ua(native_functions.CMGetAlarmIdLst(LANTAREL.GetHook(), startAlarmId, matchName, fromLevel, toLevel, ref maxAlarmCnt, ref alarmIdLst));
		}

		public static ResultInfo CMGetImageZoneForAlarm(string alarmName, List<Tuple<string, List<string>>> imageZoneList)
		{
			return native_functions.ua(native_functions.CMGetImageZoneForAlarm(LANTAREL.GetHook(), alarmName, imageZoneList));
		}

		public static void CMGetNextUniqueAHPFileName(ref string fileName)
		{
			native_functions.CMGetNextUniqueAHPFileName(LANTAREL.GetHook(), ref fileName);
		}

		public static ResultInfo CMAddAlarmFilterDef(UInt16 stationID, CmAlarmFilterDef filter)
		{
			return native_functions.ua(native_functions.CMAddAlarmFilterDef(LANTAREL.GetHook(), stationID, filter));
		}

		public static ResultInfo CMGetAlarmFilterDef(CmAlarmFilterDef filter)
		{
			return native_functions.ua(native_functions.CMGetAlarmFilterDef(LANTAREL.GetHook(), filter));
		}

		public static ResultInfo CMGetAlarmFilterNames(ref List<string> filterNames)
		{
			return native_functions.ua(native_functions.CMGetAlarmFilterNames(LANTAREL.GetHook(), ref filterNames));
		}

		public static ResultInfo CMAlarmReadComment(UInt32 alertId, ref string comment, ref string commentId)
		{
			return native_functions.ua(native_functions.CMAlarmReadComment(LANTAREL.GetHook(), alertId, ref comment, ref commentId));
		}

		public static ResultInfo CMAlarmReadCommentById(UInt16 stnId, string commentId, ref string comment)
		{
			return native_functions.ua(native_functions.CMAlarmReadCommentById(LANTAREL.GetHook(), stnId, commentId, ref comment));
		}

		public static ResultInfo CMAlarmWriteComment(UInt32 alertId, string operatorName, string comment, ref string commentId, ref string updatedComment)
		{
			return native_functions.ua(native_functions.CMAlarmWriteComment(LANTAREL.GetHook(), alertId, operatorName, comment, ref commentId, ref updatedComment));
		}

		public static ResultInfo CMAlarmWriteCommentById(UInt16 stnId, string operatorName, string comment, string commentId, ref string updatedComment)
		{
			return native_functions.ua(native_functions.CMAlarmWriteCommentById(LANTAREL.GetHook(), stnId, operatorName, comment, commentId, ref updatedComment));
		}

		public static ResultInfo CMGetAlarmLevelDef(UInt32 alarmLevelId, ref CMAlarmLevels alarmLevels)
		{
			return native_functions.ua(native_functions.CMGetAlarmLevelDef(LANTAREL.GetHook(), alarmLevelId, ref alarmLevels));
		}

		public static ResultInfo CMGetAlarmLevelChildren(string fullLevelPath, ref List<CmAlarmLevelChild> alarmLevelChilds)
		{
			return native_functions.ua(native_functions.CMGetAlarmLevelChildren(LANTAREL.GetHook(), fullLevelPath, ref alarmLevelChilds));
		}

		public static ResultInfo CMSetAlarmLevelInhibit(UInt32 alarmLevelId, bool bInhibit, UInt16 alarmLevelFlag, string userName)
		{
			return native_functions.ua(native_functions.CMSetAlarmLevelInhibit(LANTAREL.GetHook(), alarmLevelId, bInhibit, alarmLevelFlag, userName));
		}

		public static ResultInfo CMRequestAlarmMessage(ICmCallback callback, AlarmRequestFilter filter, ref UInt32 requestHandle, Dictionary<string, string> customsParameters, UInt32 timeout)
		{
			return Request(callback, hook => native_functions.CMRequestAlertMsg(hook, filter), ref requestHandle, customsParameters, timeout);
		}

		public static ResultInfo CMRequestUnAckedAlarms(ICmCallback callback, ref UInt32 requestHandle, Dictionary<string, string> customsParameters, UInt32 timeout)
		{
			return Request(callback, hook => native_functions.CMRequestUnAckedAlerts(hook), ref requestHandle, customsParameters, timeout);
		}

		public static ResultInfo CMRequestAlertDefMsg(ICmCallback callback, ref UInt32 requestHandle, Dictionary<string, string> customsParameters, UInt32 timeout)
		{
			return Request(callback, hook => native_functions.CMRequestAlertDefMsg(hook), ref requestHandle, customsParameters, timeout);
		}

		public static ResultInfo CMRequestAlarmMessageByFilters(ICmCallback callback, List<AlarmSvrFilter> filtersList, int countId, ref UInt32 requestHandle, List<UInt32> alarmIds, Dictionary<string, string> customsParameters, UInt32 timeout)
		{
			return Request(callback, hook => native_functions.CMRequestAlarmSvrMsg(hook, filtersList, countId, alarmIds), ref requestHandle, customsParameters, timeout);
		}

		/// <summary>
		/// Opens a hook of its own for the request, asks the runtime for the messages, then registers the
		/// request under a new handle and starts the thread that pumps them to the callback.
		/// </summary>
		private static ResultInfo Request(ICmCallback callback, Func<byte, UInt32> request, ref UInt32 requestHandle, Dictionary<string, string> customsParameters, UInt32 timeout)
		{
			byte hook;
			ResultInfo ret = LANTAREL.OpenRequest(h => native_functions.ua(request(h)), out hook);
			if (!ret.IsSuccessful)
			{
				return ret;
			}
			using (Lock @lock = new Lock(m_plock))
			{
				requestHandle = ++m_counter;
				AlarmMessage message = new AlarmMessage(hook, callback, customsParameters, requestHandle, timeout);
				Thread thread = new Thread(message.Run) { IsBackground = true };
				m_requestAlarmThreads.Add(requestHandle, Tuple.Create<object, byte, AlarmMessage>(thread, hook, message));
				thread.Start();
			}
			return ret;
		}

		public static ResultInfo CMUnrequestAlarmMessage(UInt32 requestHandle)
		{
			return Unrequest(requestHandle);
		}

		public static ResultInfo CMUnrequestUnAckedAlarms(UInt32 requestHandle)
		{
			return Unrequest(requestHandle);
		}

		public static ResultInfo CMUnrequestAlertDefMsg(UInt32 requestHandle)
		{
			return Unrequest(requestHandle);
		}

		public static ResultInfo CMUnrequestAlarmMessageByFilters(UInt32 requestHandle)
		{
			return Unrequest(requestHandle);
		}

		private static ResultInfo Unrequest(UInt32 requestHandle)
		{
			using (Lock @lock = new Lock(m_plock))
			{
				// The thread closes the request's hook once it sees the stop.
				ResultInfo ret = Results.NOT_FOUND;
				if (m_requestAlarmThreads.ContainsKey(requestHandle))
				{
					m_requestAlarmThreads[requestHandle].Item3.RequestStop();
					m_requestAlarmThreads.Remove(requestHandle);
					ret = Results.SUCCESS;
				}
				return ret;
			}
		}


	}
}
