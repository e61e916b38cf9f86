/*
 * Stand-in for the native CM (SCADA) runtime: its alarm server (alarm definitions, alarms with
 * start/stamp/ack, comments, alarm levels, alarm filters) and the alarm message requests, kept in
 * memory (see native_functions.State.cs).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Welrevio.BO.CMDefinitions;

namespace Welrevio.LANTAREL
{
	/// <summary>One alarm definition of a station.</summary>
	public class CmRuntimeAlarmDef
	{
		public CmAlertDef Def;
		public string Expression;
	}

	/// <summary>One started alarm.</summary>
	public class CmRuntimeAlarm
	{
		public uint Id;
		public ushort StationId;
		public uint Groups;
		public uint LevelId;
		public CmAlert Alert;
	}

	public static partial class native_functions
	{
		/// <summary>Class filter value that selects every class.</summary>
		public const uint CM_ALERT_ALL_CLASSES = 0x40000000;

		public static readonly Dictionary<Tuple<ushort, uint>, CmRuntimeAlarmDef> AlarmDefs = new Dictionary<Tuple<ushort, uint>, CmRuntimeAlarmDef>();
		public static readonly Dictionary<uint, CmRuntimeAlarm> Alarms = new Dictionary<uint, CmRuntimeAlarm>();
		/// <summary>Comment texts by station and comment id.</summary>
		public static readonly Dictionary<Tuple<ushort, string>, string> AlarmComments = new Dictionary<Tuple<ushort, string>, string>();
		public static readonly List<CMAlarmLevels> AlarmLevels = new List<CMAlarmLevels>();
		public static readonly Dictionary<uint, bool> AlarmLevelInhibits = new Dictionary<uint, bool>();
		public static readonly Dictionary<Tuple<ushort, string>, CmAlarmFilterDef> AlarmFilterDefs = new Dictionary<Tuple<ushort, string>, CmAlarmFilterDef>();
		private static uint m_lastAlarmId;
		private static uint m_lastCommentId;
		private static uint m_lastAhpFile;

		#region alarm definitions

		public static uint CMAddAlarmDef(byte hook, ushort stationID, ref CmAlertDef alertDef, string expression, ref uint alertId)
		{
			lock (SyncRoot)
			{
				uint id = AlarmDefs.Keys.Where(k => k.Item1 == stationID).Select(k => k.Item2).DefaultIfEmpty(0u).Max() + 1;
				AlarmDefs.Add(Tuple.Create(stationID, id), new CmRuntimeAlarmDef { Def = alertDef, Expression = expression });
				alertId = id;
				PostAlertDef(stationID, id, CmMsgAlert.AlertDefCauseFlags.DEFINITION_ADDED);
				return CM_OK;
			}
		}

		public static uint CMChangeAlarmDef(byte hook, ushort stationID, uint alertID, ref CmAlertDef alertDef, string expression)
		{
			lock (SyncRoot)
			{
				CmRuntimeAlarmDef def;
				if (!AlarmDefs.TryGetValue(Tuple.Create(stationID, alertID), out def))
					return CM_ERR_NOT_FOUND;
				def.Def = alertDef;
				def.Expression = expression;
				PostAlertDef(stationID, alertID, CmMsgAlert.AlertDefCauseFlags.DEFINITION_CHANGED);
				return CM_OK;
			}
		}

		public static uint CMDeleteAlarmDef(byte hook, ushort stationID, uint alertID)
		{
			lock (SyncRoot)
			{
				if (!AlarmDefs.Remove(Tuple.Create(stationID, alertID)))
					return CM_ERR_NOT_FOUND;
				PostAlertDef(stationID, alertID, CmMsgAlert.AlertDefCauseFlags.DEFINITION_DELETED);
				return CM_OK;
			}
		}

		public static uint CMGetAlarmDef(byte hook, ushort stationID, uint alertId, ref CmAlertDef alertDef, ref string expression)
		{
			lock (SyncRoot)
			{
				CmRuntimeAlarmDef def;
				if (!AlarmDefs.TryGetValue(Tuple.Create(stationID, alertId), out def))
					return CM_ERR_NOT_FOUND;
				alertDef = def.Def;
				expression = def.Expression;
				return CM_OK;
			}
		}

		/// <summary>Finds the first definition after startAlertID whose family and text equal the given ones (empty ones match all).</summary>
		public static uint CMFindAlarmDef(byte hook, ushort stationID, uint startAlertID, ref CmAlertDef alertDef, uint findFlags, ref uint alertId)
		{
			lock (SyncRoot)
			{
				CmAlertDef wanted = alertDef;
				var found = AlarmDefs.Where(p => p.Key.Item1 == stationID && p.Key.Item2 > startAlertID
						&& (string.IsNullOrEmpty(wanted.szFamily) || p.Value.Def.szFamily == wanted.szFamily)
						&& (string.IsNullOrEmpty(wanted.text) || p.Value.Def.text == wanted.text))
					.OrderBy(p => p.Key.Item2).FirstOrDefault();
				if (found.Value == null)
					return CM_ERR_NOT_FOUND;
				alertDef = found.Value.Def;
				alertId = found.Key.Item2;
				return CM_OK;
			}
		}

		public static uint CMGetImageZoneForAlarm(byte hook, string alarmName, List<Tuple<string, List<string>>> imageZoneList)
		{
			lock (SyncRoot)
			{
				foreach (var image in AlarmDefs.Values.Where(d => d.Def.szFamily == alarmName && !string.IsNullOrEmpty(d.Def.imageName)).GroupBy(d => d.Def.imageName))
					imageZoneList.Add(Tuple.Create(image.Key, image.Select(d => d.Def.zoneName).Where(z => !string.IsNullOrEmpty(z)).Distinct().ToList()));
				return imageZoneList.Count == 0 ? CM_ERR_NOT_FOUND : CM_OK;
			}
		}

		#endregion

		#region alarms

		public static uint CMStartAlarm(byte hook, CmStartAlarm start, ref uint alarmId)
		{
			lock (SyncRoot)
			{
				uint seconds = start.Seconds;
				ushort mili = start.MilliSeconds;
				Now(ref seconds, ref mili);
				CMAlarmLevels level = AlarmLevels.FirstOrDefault(l => l.LevelID == start.LevelId);
				CmRuntimeAlarm alarm = new CmRuntimeAlarm
				{
					Id = ++m_lastAlarmId,
					StationId = LocalStation.Id,
					Groups = start.Groups,
					LevelId = start.LevelId,
					Alert = new CmAlert
					{
						stnName = LocalStation.Name,
						Start = new CmAlertTime { SecondsSince1970 = seconds, MiliSeconds = mili },
						Att = start.Att,
						ulClass = start.Class,
						ulComNo = start.ComNo,
						usEvent = start.Event,
						usSeverity = start.Severity,
						usZone = start.Zone,
						szFamily = start.Family,
						szText = start.Text,
						szInfoFile = start.InfoFile,
						AlertEx = start.AlertEx,
						m_szAlarmPath = level == null ? string.Empty : level.Path,
						m_szImageName = start.ImageName,
						m_szZoneName = start.ZoneName,
						m_AamData = start.AamData,
						// one entry per alarm state, [0] and [1], stamped by CMStampAlarm
						m_StateInfoList = new List<CmAlarmStateInfo> { new CmAlarmStateInfo(), new CmAlarmStateInfo() },
						m_UserFieldList = start.UserFields ?? new List<string>(),
						m_szWindowName = start.WindowName,
						m_szContextNameOrId = start.ContextNameOrId,
					}
				};
				alarm.Alert.Att.Inhibit |= level != null && AlarmLevelInhibits.ContainsKey(start.LevelId) && AlarmLevelInhibits[start.LevelId];
				Alarms.Add(alarm.Id, alarm);
				alarmId = alarm.Id;
				PostAlert(alarm, CmMsgAlert.AlarmCauseFlags.CM_START_ALERT);
				return CM_OK;
			}
		}

		/// <summary>
		/// Applies the stamp flags (CmMsgAlert.AlarmCauseFlags: ack, end, cancel, states, handler) to each
		/// alarm; a group given must share a bit with the alarm's groups.
		/// </summary>
		public static uint CMStampAlarm(byte hook, List<uint> alarmIds, ushort stat, uint sec, ushort milisec, string ackId, uint? group, string handlerName)
		{
			lock (SyncRoot)
			{
				Now(ref sec, ref milisec);
				CmAlertTime time = new CmAlertTime { SecondsSince1970 = sec, MiliSeconds = milisec };
				var cause = (CmMsgAlert.AlarmCauseFlags)stat;
				foreach (uint id in alarmIds ?? new List<uint>())
				{
					CmRuntimeAlarm alarm;
					if (!Alarms.TryGetValue(id, out alarm))
						return CM_ERR_NOT_FOUND;
					if (group.HasValue && alarm.Groups != 0 && (alarm.Groups & group.Value) == 0)
						return (uint)CmErr.CMERR_LRM_ACK_FAILED_ACCESS_DENIED;
					if (cause.HasFlag(CmMsgAlert.AlarmCauseFlags.CM_ACK_ALERT))
					{
						alarm.Alert.Ack = time;
						alarm.Alert.Att.Acked = true;
						alarm.Alert.m_szAckId = ackId;
						alarm.Alert.m_szAckStnName = LocalStation.Name;
					}
					if (cause.HasFlag(CmMsgAlert.AlarmCauseFlags.CM_END_ALERT))
					{
						alarm.Alert.End = time;
						alarm.Alert.Att.Ended = true;
					}
					if (cause.HasFlag(CmMsgAlert.AlarmCauseFlags.CM_CANCELED_ALERT))
						alarm.Alert.Att.Canceled = true;
					if (cause.HasFlag(CmMsgAlert.AlarmCauseFlags.CM_ALARM_STATE_0))
						alarm.Alert.m_StateInfoList[0] = new CmAlarmStateInfo { m_TimeStamp = time, m_szUserName = ackId };
					if (cause.HasFlag(CmMsgAlert.AlarmCauseFlags.CM_ALARM_STATE_1))
						alarm.Alert.m_StateInfoList[1] = new CmAlarmStateInfo { m_TimeStamp = time, m_szUserName = ackId };
					if (cause.HasFlag(CmMsgAlert.AlarmCauseFlags.CM_HANDLER_NAME))
						alarm.Alert.m_szHandlerName = handlerName;
					alarm.Alert.Att.Deleted = alarm.Alert.Att.Canceled || (alarm.Alert.Att.Acked && alarm.Alert.Att.Ended);
					PostAlert(alarm, cause);
				}
				return CM_OK;
			}
		}

		/// <summary>Acknowledges an alarm with a response class, kept in the low word of the alarm class.</summary>
		public static uint CMAckClassAlert(byte hook, uint alertId, uint userClass, uint sec, ushort milisec, string ackId, uint? group)
		{
			lock (SyncRoot)
			{
				CmRuntimeAlarm alarm;
				if (!Alarms.TryGetValue(alertId, out alarm))
					return CM_ERR_NOT_FOUND;
				ulong previous = alarm.Alert.ulClass;
				alarm.Alert.ulClass = (previous & 0xFFFF0000) | (userClass & 0xFFFF);
				uint status = CMStampAlarm(hook, new List<uint> { alertId }, (ushort)CmMsgAlert.AlarmCauseFlags.CM_ACK_ALERT, sec, milisec, ackId, group, null);
				if (status != CM_OK)
					alarm.Alert.ulClass = previous;
				return status;
			}
		}

		private static uint WithAlarm(uint alertId, Func<CmRuntimeAlarm, uint> action)
		{
			lock (SyncRoot)
			{
				CmRuntimeAlarm alarm;
				return Alarms.TryGetValue(alertId, out alarm) ? action(alarm) : CM_ERR_NOT_FOUND;
			}
		}

		public static uint CMSetAlertText(byte hook, uint alertId, string text)
		{
			return CMSetTextToAlertMessage(hook, alertId, text, null);
		}

		public static uint CMSetTextToAlertMessage(byte hook, uint alertId, string alertText, string infoFileName)
		{
			return WithAlarm(alertId, a =>
			{
				a.Alert.szText = alertText;
				if (infoFileName != null)
				{
					a.Alert.szInfoFile = infoFileName;
					a.Alert.Att.HelpFile = infoFileName.Length > 0;
				}
				PostAlert(a, CmMsgAlert.AlarmCauseFlags.CM_TEXT_ALERT);
				return CM_OK;
			});
		}

		public static uint CMGetAlertCount(byte hook, ref uint num)
		{
			lock (SyncRoot)
			{
				num = (uint)Alarms.Count;
				return CM_OK;
			}
		}

		public static uint CMGetUndeletedAlarmCount(byte hook, ref uint num)
		{
			lock (SyncRoot)
			{
				num = (uint)Alarms.Values.Count(a => !a.Alert.Att.Deleted);
				return CM_OK;
			}
		}

		public static uint CMGetAlert(byte hook, uint alertId, ref CmAlert alert)
		{
			CmAlert found = alert;
			uint status = WithAlarm(alertId, a => { found = a.Alert; return CM_OK; });
			alert = found;
			return status;
		}

		public static uint CMGetAlertShort(byte hook, uint alertId, ref CmAlertShort alert)
		{
			CmAlertShort found = alert;
			uint status = WithAlarm(alertId, a =>
			{
				CmAlert l = a.Alert;
				found = new CmAlertShort
				{
					m_stnName = l.stnName, m_Start = l.Start, m_End = l.End, m_Ack = l.Ack, m_Attr = l.Att, m_AttrEx = l.AlertEx.AttrEx,
					m_NameStartMacro = l.AlertEx.NameStartMacro, m_NameAckMacro = l.AlertEx.NameAckMacro, m_NameEndMacro = l.AlertEx.NameEndMacro, m_SID = l.AlertEx.SID,
					m_ulClass = (uint)l.ulClass, m_ulComNo = (uint)l.ulComNo, m_usEvent = l.usEvent, m_usSeverity = l.usSeverity, m_usZone = l.usZone,
					m_szFamily = l.szFamily, m_szInfoFile = l.szInfoFile, m_szText = l.szText, m_CommentId = l.m_CommentId, m_szAckId = l.m_szAckId,
					m_szAlarmPath = l.m_szAlarmPath, m_szImageName = l.m_szImageName, m_szZoneName = l.m_szZoneName, m_StateInfoList = l.m_StateInfoList,
					m_UserFieldList = l.m_UserFieldList, m_szAckStnName = l.m_szAckStnName, m_szHandlerName = l.m_szHandlerName,
					m_szWindowName = l.m_szWindowName, m_szContextNameOrId = l.m_szContextNameOrId,
				};
				return CM_OK;
			});
			alert = found;
			return status;
		}

		public static uint CMGetStnIdFromAlert(byte hook, uint alertId, ref ushort stnId)
		{
			ushort id = stnId;
			uint status = WithAlarm(alertId, a => { id = a.StationId; return CM_OK; });
			stnId = id;
			return status;
		}

		/// <summary>
		/// Lists the ids after startAlarmId of the alarms whose family matches matchName (wildcards * ? % _)
		/// and whose severity lies within fromLevel..toLevel, at most maxAlarmCnt of them.
		/// </summary>
		public static uint CMGetAlarmIdLst(byte hook, uint startAlarmId, string matchName, uint fromLevel, uint toLevel, ref uint maxAlarmCnt, ref List<uint> alarmIdLst)
		{
			lock (SyncRoot)
			{
				Regex match = new Regex("^" + Regex.Escape(matchName ?? string.Empty).Replace("\\*", ".*").Replace("%", ".*").Replace("\\?", ".").Replace("_", ".") + "$", RegexOptions.IgnoreCase);
				alarmIdLst = Alarms.Values.Where(a => a.Id > startAlarmId && (string.IsNullOrEmpty(matchName) || match.IsMatch(a.Alert.szFamily ?? string.Empty))
						&& a.Alert.usSeverity >= fromLevel && a.Alert.usSeverity <= toLevel)
					.Select(a => a.Id).OrderBy(id => id).Take((int)maxAlarmCnt).ToList();
				maxAlarmCnt = (uint)alarmIdLst.Count;
				return CM_OK;
			}
		}

		public static uint CMGetNextUniqueAHPFileName(byte hook, ref string fileName)
		{
			lock (SyncRoot)
			{
				fileName = string.Format("{0}{1:D6}.AHP", LocalStation.Name, ++m_lastAhpFile);
				return CM_OK;
			}
		}

		#endregion

		#region comments

		public static uint CMAlarmReadComment(byte hook, uint alertId, ref string comment, ref string commentId)
		{
			string text = comment, id = commentId;
			uint status = WithAlarm(alertId, a =>
			{
				id = a.Alert.m_CommentId ?? string.Empty;
				string found;
				text = AlarmComments.TryGetValue(Tuple.Create(a.StationId, id), out found) ? found : string.Empty;
				return CM_OK;
			});
			comment = text;
			commentId = id;
			return status;
		}

		public static uint CMAlarmReadCommentById(byte hook, ushort stnId, string commentId, ref string comment)
		{
			lock (SyncRoot)
			{
				string found;
				if (!AlarmComments.TryGetValue(Tuple.Create(stnId, commentId ?? string.Empty), out found))
					return CM_ERR_NOT_FOUND;
				comment = found;
				return CM_OK;
			}
		}

		/// <summary>Appends "operator: comment" as a new line of the alarm's comment, creating it at the first write.</summary>
		public static uint CMAlarmWriteComment(byte hook, uint alertId, string operatorName, string comment, ref string commentId, ref string updatedComment)
		{
			string id = commentId, updated = updatedComment;
			uint status = WithAlarm(alertId, a =>
			{
				if (string.IsNullOrEmpty(a.Alert.m_CommentId))
					a.Alert.m_CommentId = (++m_lastCommentId).ToString();
				id = a.Alert.m_CommentId;
				uint s = CMAlarmWriteCommentById(hook, a.StationId, operatorName, comment, id, ref updated);
				PostAlert(a, CmMsgAlert.AlarmCauseFlags.CM_ALARM_COMMENT);
				return s;
			});
			commentId = id;
			updatedComment = updated;
			return status;
		}

		public static uint CMAlarmWriteCommentById(byte hook, ushort stnId, string operatorName, string comment, string commentId, ref string updatedComment)
		{
			lock (SyncRoot)
			{
				if (string.IsNullOrEmpty(commentId))
					return CM_ERR_INVALID;
				var key = Tuple.Create(stnId, commentId);
				string previous;
				AlarmComments.TryGetValue(key, out previous);
				string line = string.Format("{0}: {1}", operatorName, comment);
				AlarmComments[key] = string.IsNullOrEmpty(previous) ? line : previous + Environment.NewLine + line;
				updatedComment = AlarmComments[key];
				return CM_OK;
			}
		}

		#endregion

		#region levels and filters

		public static uint CMGetAlarmLevelDef(byte hook, uint alarmLevelId, ref CMAlarmLevels alarmLevels)
		{
			lock (SyncRoot)
			{
				CMAlarmLevels level = AlarmLevels.FirstOrDefault(l => l.LevelID == alarmLevelId);
				if (level == null)
					return CM_ERR_NOT_FOUND;
				alarmLevels = level;
				return CM_OK;
			}
		}

		/// <summary>Lists the levels whose path is fullLevelPath plus one more "\"-separated name.</summary>
		public static uint CMGetAlarmLevelChildren(byte hook, string fullLevelPath, ref List<CmAlarmLevelChild> children)
		{
			lock (SyncRoot)
			{
				string prefix = string.IsNullOrEmpty(fullLevelPath) ? string.Empty : fullLevelPath.TrimEnd('\\') + "\\";
				children = AlarmLevels.Where(l => l.Path != null && l.Path.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && l.Path.Length > prefix.Length && l.Path.IndexOf('\\', prefix.Length) < 0)
					.Select(l => new CmAlarmLevelChild { levelId = (uint)l.LevelID, levelName = l.Path.Substring(prefix.Length), bInhibit = AlarmLevelInhibits.ContainsKey((uint)l.LevelID) && AlarmLevelInhibits[(uint)l.LevelID] })
					.ToList();
				return CM_OK;
			}
		}

		/// <summary>
		/// Inhibits a level; CmAlarmLevelFlags bit 1 takes the levels below along, bit 2 the alarms started on
		/// the changed levels.
		/// </summary>
		public static uint CMSetAlarmLevelInhibit(byte hook, uint alarmLevelId, bool bInhibit, ushort alarmLevelFlag, string userName)
		{
			lock (SyncRoot)
			{
				CMAlarmLevels level = AlarmLevels.FirstOrDefault(l => l.LevelID == alarmLevelId);
				if (level == null)
					return CM_ERR_NOT_FOUND;
				var flags = (CmAlarmLevelFlags)alarmLevelFlag;
				List<CMAlarmLevels> changed = new List<CMAlarmLevels> { level };
				if (flags.HasFlag(CmAlarmLevelFlags.RECURSIVE_LEVEL_CHANGE))
					changed.AddRange(AlarmLevels.Where(l => l != level && l.Path != null && l.Path.StartsWith(level.Path + "\\", StringComparison.OrdinalIgnoreCase)));
				foreach (CMAlarmLevels l in changed)
				{
					AlarmLevelInhibits[(uint)l.LevelID] = bInhibit;
					if (!flags.HasFlag(CmAlarmLevelFlags.INCLUDES_ALARMS_CHANGE))
						continue;
					foreach (CmRuntimeAlarm alarm in Alarms.Values.Where(a => a.LevelId == l.LevelID && !a.Alert.Att.Deleted))
					{
						alarm.Alert.Att.Inhibit = bInhibit;
						alarm.Alert.m_szHandlerName = userName;
						PostAlert(alarm, CmMsgAlert.AlarmCauseFlags.CM_ZONE_ALERT);
					}
				}
				return CM_OK;
			}
		}

		public static uint CMAddAlarmFilterDef(byte hook, ushort stationID, CmAlarmFilterDef filter)
		{
			lock (SyncRoot)
			{
				if (filter == null || string.IsNullOrEmpty(filter.m_szFilterName))
					return CM_ERR_INVALID;
				AlarmFilterDefs[Tuple.Create(stationID, filter.m_szFilterName)] = filter;
				return CM_OK;
			}
		}

		public static uint CMGetAlarmFilterDef(byte hook, CmAlarmFilterDef filter)
		{
			lock (SyncRoot)
			{
				CmAlarmFilterDef found = AlarmFilterDefs.Where(p => p.Key.Item2 == filter.m_szFilterName).Select(p => p.Value).FirstOrDefault();
				if (found == null)
					return CM_ERR_NOT_FOUND;
				filter.m_szDescription = found.m_szDescription;
				filter.m_usMinSeverity = found.m_usMinSeverity;
				filter.m_usMaxSeverity = found.m_usMaxSeverity;
				filter.m_ulClass = found.m_ulClass;
				filter.m_usMinZone = found.m_usMinZone;
				filter.m_usMaxZone = found.m_usMaxZone;
				filter.m_szStartCount = found.m_szStartCount;
				filter.m_szAckCount = found.m_szAckCount;
				filter.m_szEndCount = found.m_szEndCount;
				filter.m_StnNameList = new List<string>(found.m_StnNameList);
				filter.m_szFamily = found.m_szFamily;
				filter.m_UserFieldList = new List<string>(found.m_UserFieldList);
				filter.m_bAllStations = found.m_bAllStations;
				return CM_OK;
			}
		}

		public static uint CMGetAlarmFilterNames(byte hook, ref List<string> filterNames)
		{
			lock (SyncRoot)
			{
				filterNames = AlarmFilterDefs.Keys.Select(k => k.Item2).Distinct().ToList();
				return CM_OK;
			}
		}

		#endregion

		#region alarm messages

		public static uint CMRequestAlertMsg(byte hook, AlarmRequestFilter filter)
		{
			return WithHook(hook, h => h.AlertFilter = filter ?? new AlarmRequestFilter());
		}

		/// <summary>Queues an unacked message for each alarm not yet acknowledged, then the alarm messages that follow.</summary>
		public static uint CMRequestUnAckedAlerts(byte hook)
		{
			lock (SyncRoot)
			{
				return WithHook(hook, h =>
				{
					h.UnAckedAlerts = true;
					foreach (CmRuntimeAlarm alarm in Alarms.Values.Where(a => !a.Alert.Att.Acked && !a.Alert.Att.Deleted).OrderBy(a => a.Id))
						h.Queue.Add(AlertMsg(alarm, CmMsgType.CM_ALERT_UNACK, 0));
					h.Queue.Add(new CmMsgAlert { type = CmMsgType.CM_ALERT_LAST_MSG, UnAckedCnt = UnAckedCount() });
				});
			}
		}

		public static uint CMRequestAlertDefMsg(byte hook)
		{
			return WithHook(hook, h => h.AlertDefs = true);
		}

		/// <summary>Asks for alarm server messages of the alarms matching one of the filters; alarmIds gets the ids of the current ones (at most countId).</summary>
		public static uint CMRequestAlarmSvrMsg(byte hook, List<AlarmSvrFilter> filters, int countId, List<uint> alarmIds)
		{
			lock (SyncRoot)
			{
				List<AlarmSvrFilter> list = filters ?? new List<AlarmSvrFilter>();
				return WithHook(hook, h =>
				{
					h.AlarmSvrFilters = list;
					alarmIds.AddRange(Alarms.Values.Where(a => !a.Alert.Att.Deleted && list.Any(f => Matches(f, a))).Select(a => a.Id).OrderBy(id => id).Take(countId));
				});
			}
		}

		private static ushort UnAckedCount()
		{
			return (ushort)Alarms.Values.Count(a => !a.Alert.Att.Acked && !a.Alert.Att.Deleted);
		}

		private static CmMsg AlertMsg(CmRuntimeAlarm alarm, CmMsgType type, CmMsgAlert.AlarmCauseFlags cause)
		{
			return new CmMsgAlert { type = type, AlertId = alarm.Id, Cause = (ushort)cause, UnAckedCnt = UnAckedCount(), Att = alarm.Alert.Att, AttrEx = alarm.Alert.AlertEx.AttrEx, usStnId = alarm.StationId };
		}

		private static void PostAlert(CmRuntimeAlarm alarm, CmMsgAlert.AlarmCauseFlags cause)
		{
			Post(h => h.UnAckedAlerts || (h.AlertFilter != null && Matches(h.AlertFilter, alarm)), () => AlertMsg(alarm, CmMsgType.CM_ALERT_MSG, cause));
			CmMsgType svrType = cause == CmMsgAlert.AlarmCauseFlags.CM_START_ALERT ? CmMsgType.ALM_INSERTED
				: alarm.Alert.Att.Deleted ? CmMsgType.ALM_DELETED
				: cause == CmMsgAlert.AlarmCauseFlags.CM_ACK_ALERT ? CmMsgType.ALM_ACK : CmMsgType.ALM_MODIFIED;
			Post(h => h.AlarmSvrFilters != null && h.AlarmSvrFilters.Any(f => Matches(f, alarm)), () => AlertMsg(alarm, svrType, cause));
		}

		private static void PostAlertDef(ushort stationId, uint alertId, CmMsgAlert.AlertDefCauseFlags cause)
		{
			Post(h => h.AlertDefs, () => new CmMsgAlert { type = CmMsgType.CM_ALERT_DEF_MSG, AlertId = alertId, Cause = (ushort)cause, usStnId = stationId });
		}

		private static bool InRange(uint value, uint min, uint max)
		{
			return max == 0 || (value >= min && value <= max);
		}

		private static bool ClassMatches(uint filterClass, ulong alarmClass)
		{
			return filterClass == 0 || filterClass == CM_ALERT_ALL_CLASSES || filterClass == alarmClass;
		}

		private static bool Matches(AlarmRequestFilter f, CmRuntimeAlarm a)
		{
			CmAlert l = a.Alert;
			return (f.m_familyList == null || f.m_familyList.Count == 0 || f.m_familyList.Contains(l.szFamily))
				&& InRange(l.usSeverity, f.m_minSeverity, f.m_maxSeverity)
				&& ClassMatches(f.m_class, l.ulClass)
				&& InRange(l.usZone, f.m_minZone, f.m_maxZone)
				&& (f.m_stnNameList == null || f.m_stnNameList.Count == 0 || f.m_stnNameList.Contains(l.stnName));
		}

		private static bool Matches(AlarmSvrFilter f, CmRuntimeAlarm a)
		{
			CmAlert l = a.Alert;
			return (string.IsNullOrEmpty(f.m_szFamily) || f.m_szFamily == l.szFamily)
				&& InRange(l.usSeverity, f.m_usMinSeverity, f.m_usMaxSeverity)
				&& ClassMatches(f.m_ulClass, l.ulClass)
				&& InRange(l.usZone, f.m_usMinZone, f.m_usMaxZone)
				&& (f.m_bAllStations || f.m_StnNameList == null || f.m_StnNameList.Count == 0 || f.m_StnNameList.Contains(l.stnName));
		}

		#endregion
	}
}
