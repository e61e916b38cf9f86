/*
 * Exposes alarm definition, alarm state, comment, filter and alarm-level operations as a WCF
 * service. Every call is forwarded to the matching static method on Alarm, and Alarm's ResultInfo
 * is returned unchanged. Where the contract uses out parameters but Alarm takes ref, each wrapper
 * seeds a local with a default (0, string.Empty, a new object or an empty list). It passes that
 * local by ref and then copies it into the out parameter, so the callee always sees a defined
 * starting value. The class has no fields, so calls share no state here, and it is exported
 * through MEF as an IServiceCM.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ServiceModel;
using Welrevio.BO.Interfaces;
using Welrevio.BO;
using Welrevio.BO.CMDefinitions;
using Welrevio.LANTAREL;

namespace ZalmeTor{
    /// <summary>
    /// PerCall gives each request a fresh instance, and the class has no instance fields, so
    /// ConcurrencyMode.Multiple runs concurrent calls without any shared state inside this class.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall, Namespace = "http://services.example/services/", ConcurrencyMode = ConcurrencyMode.Multiple)]
    [Export(typeof(IServiceCM))]
    public class LantaRelAlarmService : ILantaRelAlarmService, IServiceCM
    {
        /// <summary>
        /// Fixed value 8 for IServiceCM; the other services in this namespace return 10, 11, 13 and
        /// 14.
        /// </summary>
        public int Order { get { return 8; } }

        #region Logic

        /// <summary>
        /// pAlertDef arrives by value but is handed to Alarm by ref, so any change Alarm makes
        /// stays in this method's copy. Only the new id leaves, through pAlertId, which is 0 if
        /// Alarm leaves alertId untouched.
        /// </summary>
        public ResultInfo CMAddAlarmDef(UInt16 stationID, CmAlertDef pAlertDef, string alertExpression, out uint pAlertId)
        {
            uint alertId = 0;            
            ResultInfo rslt = Alarm.CMAddAlarmDef(stationID, ref pAlertDef, alertExpression, ref alertId);
            pAlertId = alertId;
            return rslt;
        }

        public ResultInfo CMChangeAlarmDef(UInt16 stationID, uint alertID, CmAlertDef pAlertDef, string alertExpression)
        {
            return Alarm.CMChangeAlarmDef(stationID, alertID, ref pAlertDef, alertExpression);
        }

        public ResultInfo CMDeleteAlarmDef(UInt16 stationID, uint alertID)
        {
            return Alarm.CMDeleteAlarmDef(stationID, alertID);
        }

        /// <summary>
        /// Both outputs are seeded with an empty CmAlertDef and string.Empty. rslt is not checked
        /// here, so on failure the caller still receives whatever Alarm left in them.
        /// </summary>
        public ResultInfo CMGetAlarmDef(UInt16 stationID, uint alertId, out CmAlertDef pAlertDef, out string expression)
        {
            CmAlertDef alertDef = new CmAlertDef();
            string exp = string.Empty;
            ResultInfo rslt = Alarm.CMGetAlarmDef(stationID, alertId, ref alertDef, ref exp);
            pAlertDef = alertDef;
            expression = exp;
            return rslt;
        }

        /// <summary>
        /// pAlertDef acts as the search input and goes by ref, so Alarm's changes to it do not
        /// reach the caller. startAlertID and findFlags pass through unchanged.
        /// </summary>
        public ResultInfo CMFindAlarmDef(UInt16 stationID, uint startAlertID, CmAlertDef pAlertDef, uint findFlags, out uint pAlertId)
        {
            uint alertId = 0;
            ResultInfo rslt = Alarm.CMFindAlarmDef(stationID, startAlertID, ref pAlertDef, findFlags, ref alertId);
            pAlertId = alertId;
            return rslt;
        }

        public ResultInfo CMStartAlarm(CmStartAlarm cmStartAlarm, out uint pAlarmId)
        {
            uint alarmId = 0;
            ResultInfo rslt = Alarm.CMStartAlarm(cmStartAlarm, ref alarmId);
            pAlarmId = alarmId;
            return rslt;
        }

        /// <summary>
        /// group and handlerName default to null and are forwarded as given. The timestamp travels
        /// as separate sec and milisec values.
        /// </summary>
        public ResultInfo CMStampAlarm(List<uint> altList, UInt16 stat, uint sec, UInt16 milisec, string ackId, uint? group=null, string handlerName=null)
        {
            return Alarm.CMStampAlarm(altList, stat, sec, milisec, ackId, group, handlerName);
        }        

        public ResultInfo CMAckClassAlert(uint alertId, uint userClass, uint sec, UInt16 milisec, string ackId, uint? group=null)
        {
            return Alarm.CMAckClassAlert(alertId, userClass, sec, milisec, ackId, group);
        }

        public ResultInfo CMSetAlertText(uint alertId, string text)
        {
            return Alarm.CMSetAlertText(alertId, text);
        }

        /// <summary>
        /// The local pNUm is needed because an out parameter cannot be passed by ref before it is
        /// assigned.
        /// </summary>
        public ResultInfo CMGetAlertCount(out uint pNum)
        {
            uint pNUm = 0;
            ResultInfo rslt = Alarm.CMGetAlertCount(ref pNUm);
            pNum = pNUm;
            return rslt;
        }

        public ResultInfo CMGetUndeletedAlarmCount(out uint pNum)
        {
            uint pNUm = 0;
            ResultInfo rslt = Alarm.CMGetUndeletedAlarmCount(ref pNUm);
            pNum = pNUm;
            return rslt;
        }

        public ResultInfo CMGetAlert(uint AlertId, out CmAlert pAlert)
        {
            CmAlert alertDef = new CmAlert();
            ResultInfo rslt = Alarm.CMGetAlert(AlertId, ref alertDef);
            pAlert = alertDef;
            return rslt;
        }

        public ResultInfo CMGetAlertShort(uint AlertId, out CmAlertShort pAlert)
        {
            CmAlertShort alertDef = new CmAlertShort();
            ResultInfo rslt = Alarm.CMGetAlertShort(AlertId, ref alertDef);
            pAlert = alertDef;
            return rslt;
        }

        /// <summary>
        /// new ushort() is 0, so the caller gets station id 0 if Alarm writes none.
        /// </summary>
        public ResultInfo CMGetStnIdFromAlert(uint AlertId, out UInt16 stnId)
        {
            ushort id = new ushort();
            ResultInfo rslt = Alarm.CMGetStnIdFromAlert(AlertId, ref id);
            stnId = id;
            return rslt;
        }

        /// <summary>
        /// MaxAlarmCnt is in-out through alarmCnt. A caller passing 100 sends 100 to Alarm and
        /// reads back whatever value Alarm leaves in alarmCnt.
        /// </summary>
        public ResultInfo CMGetAlarmIdLst(uint StartAlarmId, string MatchName, uint FromLevel, uint ToLevel, ref uint MaxAlarmCnt, out List<uint> AlarmIdLst)
        {
           uint alarmCnt= MaxAlarmCnt;
           List<uint> arrAlarmIdLst = new List<uint>();
           ResultInfo rslt = Alarm.CMGetAlarmIdLst(StartAlarmId,
                                                    MatchName,
                                                    FromLevel,
                                                    ToLevel,
                                                    ref alarmCnt,
                                                    ref arrAlarmIdLst);
            MaxAlarmCnt = alarmCnt;
            AlarmIdLst = arrAlarmIdLst;
            return rslt;

        }

        /// <summary>
        /// The list is passed without ref, so results can only come back by Alarm adding to this
        /// same instance. The caller receives that instance, and it is empty if nothing was added.
        /// </summary>
        public ResultInfo CMGetImageZoneForAlarm(string alarmName, out List<Tuple<string, List<string>>> imageZoneList)
        {
            List<Tuple<string, List<string>>> imgZoneList = new List<Tuple<string,List<string>>>();
            ResultInfo rslt = Alarm.CMGetImageZoneForAlarm(alarmName,
                                                           imgZoneList);
            imageZoneList = imgZoneList;
            return rslt;
        }

        /// <summary>
        /// Returns void, so there is no ResultInfo to check, only the file name.
        /// </summary>
        public void CMGetNextUniqueAHPFileName(out string fileName)
        {
            string file = string.Empty;
            Alarm.CMGetNextUniqueAHPFileName(ref file);
            fileName = file;
            
        }

        public ResultInfo CMSetTextToAlertMessage(uint alertId,
                                                  string alertText, 
                                                  string infoFileName)
        {
            return Alarm.CMSetTextToAlertMessage(alertId,
                                                alertText,
                                                infoFileName);
        }

        public ResultInfo CMAddAlarmFilterDef(UInt16 stationID, CmAlarmFilterDef filter)
        {
            return Alarm.CMAddAlarmFilterDef(stationID,
                                             filter);
        }

        /// <summary>
        /// filter is forwarded without ref, so the caller's variable is never reassigned here.
        /// </summary>
        public ResultInfo CMGetAlarmFilterDef(ref CmAlarmFilterDef filter)
        {
            return Alarm.CMGetAlarmFilterDef(filter);
        }

        public ResultInfo CMGetAlarmFilterNames(out List<string> filternames)
        {
            List<string> arrFilters = new List<string>();
            ResultInfo rslt = Alarm.CMGetAlarmFilterNames(ref arrFilters);
            filternames = arrFilters;
            return rslt;
        }

        /// <summary>
        /// Outputs both the comment and its id string. The ById read and write methods take such an
        /// id together with a station id instead of an alert id.
        /// </summary>
        public ResultInfo CMAlarmReadComment(uint AlertId, out string pszComment, out string pszCommentId)
        {
            string pszCmnt = string.Empty;
            string pszCmntId = string.Empty;
            ResultInfo rslt = Alarm.CMAlarmReadComment(AlertId, ref pszCmnt, ref pszCmntId);
            pszComment = pszCmnt;
            pszCommentId = pszCmntId;
            return rslt;
        }

        public ResultInfo CMAlarmReadCommentById(UInt16 stnId, string CommentId, out string pszComment)
        {
            string pszCmnt = string.Empty;
            ResultInfo rslt = Alarm.CMAlarmReadCommentById(stnId, CommentId, ref pszCmnt);
            pszComment = pszCmnt;
            return rslt;
        }

        public ResultInfo CMAlarmWriteComment(uint AlertId, string pszOperator, string pszComment, out string pszCommentId, out string pszUpdatedComment)
        {
            string pszCmntId = string.Empty;
            string pszUpdatedCmnt = string.Empty;
            ResultInfo rslt = Alarm.CMAlarmWriteComment(AlertId, pszOperator, pszComment, ref pszCmntId, ref pszUpdatedCmnt);
            pszUpdatedComment = pszUpdatedCmnt;
            pszCommentId = pszCmntId;
            return rslt;
        }

        public ResultInfo CMAlarmWriteCommentById(UInt16 stnId, string pszOperator, string pszComment, string pszCommentId, out string pszUpdatedComment)
        {
            string pszUpdatedCmnt = string.Empty;
            ResultInfo rslt = Alarm.CMAlarmWriteCommentById(stnId, pszOperator, pszComment, pszCommentId, ref pszUpdatedCmnt);
            pszUpdatedComment = pszUpdatedCmnt;
            return rslt;
        }

        public ResultInfo CMGetAlarmLevelDef(uint alarmLevelId, out CMAlarmLevels alarmLevels)
        {
            CMAlarmLevels lvls = new CMAlarmLevels();
            ResultInfo rslt = Alarm.CMGetAlarmLevelDef(alarmLevelId, ref lvls);
            alarmLevels = lvls;
            return rslt;
        }

      
        public ResultInfo CMGetAlarmLevelChildren(string fullLevelPah,
                                                  out List<CmAlarmLevelChild> alarmLevelChilds)
        {
            List<CmAlarmLevelChild> arrChilds = new List<CmAlarmLevelChild>();
            ResultInfo rslt = Alarm.CMGetAlarmLevelChildren(fullLevelPah,
                                                            ref arrChilds);
            alarmLevelChilds = arrChilds;
            return rslt;
        }

        /// <summary>
        /// The enum is cast to ushort in the default unchecked context, so a value above 65535
        /// would keep only its low 16 bits.
        /// </summary>
        public ResultInfo CMSetAlarmLevelInhibit(uint alarmLevelId,
                                                 bool bInhibit,
                                                 CmAlarmLevelFlags alarmLevelFlag,
                                                 string userName)
        {
            return Alarm.CMSetAlarmLevelInhibit(alarmLevelId,
                                                bInhibit,
                                                (ushort)alarmLevelFlag,
                                                userName);
        }

        #endregion

    }
  
}
