/*
 * Defines the WCF contract for alarm operations: alarm definitions per station, starting, stamping
 * and acknowledging alarms, alert text and comments, alarm filters and alarm levels. Every
 * operation except CMGetNextUniqueAHPFileName returns a ResultInfo. Data comes back through out or
 * ref parameters, which WCF carries in the reply message.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Welrevio.BO.CMDefinitions;

namespace Welrevio.BO.Interfaces
{
    /// <summary>
    /// Registered as LantaRelAlarm with 8053 and false, the values shared by every LantaRel
    /// contract except LantaRelEvent, which passes true.
    /// </summary>
    [ServiceWelrevio("LantaRelAlarm", typeof(ILantaRelAlarmService), 8053, false)]
    [ServiceContract]
    public interface ILantaRelAlarmService
    {
        /// <summary>
        /// The id of the new definition comes back in pAlertId, and the expression string travels
        /// beside the definition structure.
        /// </summary>
        [OperationContract]
        ResultInfo CMAddAlarmDef(ushort stationID, CmAlertDef pAlertDef, string alertExpression, out uint pAlertId);

        [OperationContract]
        ResultInfo CMChangeAlarmDef(ushort stationID, uint alertID, CmAlertDef pAlertDef, string alertExpression);

        [OperationContract]
        ResultInfo CMDeleteAlarmDef(ushort stationID, uint alertID);

        [OperationContract]
        ResultInfo CMGetAlarmDef(ushort stationID, uint alertId, out CmAlertDef pAlertDef, out string expression);

        [OperationContract]
        ResultInfo CMFindAlarmDef(ushort stationID, uint startAlertID, CmAlertDef pAlertDef, uint findFlags, out uint pAlertId);

        [OperationContract]
        ResultInfo CMStartAlarm(CmStartAlarm cmStartAlarm, out uint pAlarmId);

        /// <summary>
        /// The null defaults for group and handlerName apply only to C# callers compiled against
        /// this interface, because WCF metadata carries no default values.
        /// </summary>
        [OperationContract]
        ResultInfo CMStampAlarm(List<uint> altList, ushort stat, uint sec, ushort milisec, string ackId, uint? group = null, string handlerName = null);

        [OperationContract]
        ResultInfo CMAckClassAlert(uint alertId, uint userClass, uint sec, ushort milisec, string ackId, uint? group= null);

        [OperationContract]
        ResultInfo CMSetAlertText(uint alertId, string text);

        [OperationContract]
        ResultInfo CMGetAlertCount(out uint pNum);

        [OperationContract]
        ResultInfo CMGetUndeletedAlarmCount(out uint pNum);

        [OperationContract]
        ResultInfo CMGetAlert(uint AlertId, out CmAlert pAlert);

        [OperationContract]
        ResultInfo CMGetAlertShort(uint AlertId, out CmAlertShort pAlert);

        [OperationContract]
        ResultInfo CMGetStnIdFromAlert(uint AlertId, out ushort stnId);

        /// <summary>
        /// MaxAlarmCnt is ref, so its value goes out with the request and the service's value comes
        /// back with the id list.
        /// </summary>
        [OperationContract]
        ResultInfo CMGetAlarmIdLst(uint StartAlarmId, string MatchName, uint FromLevel, uint ToLevel, ref uint MaxAlarmCnt, out List<uint> AlarmIdLst);

        /// <summary>
        /// Each tuple pairs one string with a list of strings.
        /// </summary>
        [OperationContract]
        ResultInfo CMGetImageZoneForAlarm(string alarmName, out List<System.Tuple<string, List<string>>> imageZoneList);

        [OperationContract]
        void CMGetNextUniqueAHPFileName(out string fileName);

        [OperationContract]
        ResultInfo CMSetTextToAlertMessage(uint alertId, string alertText, string infoFileName);

        [OperationContract]
        ResultInfo CMAddAlarmFilterDef(ushort stationID, CmAlarmFilterDef filter);

        /// <summary>
        /// The filter is ref: the caller sends it and receives the service's copy in the reply.
        /// </summary>
        [OperationContract]
        ResultInfo CMGetAlarmFilterDef(ref CmAlarmFilterDef filter);

        [OperationContract]
        ResultInfo CMGetAlarmFilterNames(out List<string> filternames);

        [OperationContract]
        ResultInfo CMAlarmReadComment(uint AlertId, out string pszComment, out string pszCommentId);

        [OperationContract]
        ResultInfo CMAlarmReadCommentById(ushort stnId, string CommentId, out string pszComment);

        /// <summary>
        /// The write returns a comment id and the updated text, while CMAlarmWriteCommentById takes
        /// that id as input instead.
        /// </summary>
        [OperationContract]
        ResultInfo CMAlarmWriteComment(uint AlertId, string pszOperator, string pszComment, out string pszCommentId,
                                       out string pszUpdatedComment);

        [OperationContract]
        ResultInfo CMAlarmWriteCommentById(ushort stnId, string pszOperator, string pszComment, string pszCommentId,
                                           out string pszUpdatedComment);

        [OperationContract]
        ResultInfo CMGetAlarmLevelDef(uint alarmLevelId, out CMAlarmLevels alarmLevels);

        [OperationContract]
        ResultInfo CMGetAlarmLevelChildren(string fullLevelPah, out List<CmAlarmLevelChild> alarmLevelChilds);

        [OperationContract]
        ResultInfo CMSetAlarmLevelInhibit(uint alarmLevelId, bool bInhibit, CmAlarmLevelFlags alarmLevelFlag,
                                          string userName);
    }
}
