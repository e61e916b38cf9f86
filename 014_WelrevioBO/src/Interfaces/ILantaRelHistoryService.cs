/*
 * Defines a handle-based WCF contract for tag and alarm history files. An open call returns a
 * handle in phvfi. Reopen, read, write, flush, record-count and close calls take that handle,
 * while the length and version queries need none. Tag calls use HisFilter and VfiHis records, and
 * alarm calls use LrmFilter and VfiLrm records.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Welrevio.BO.CMDefinitions;

namespace Welrevio.BO.Interfaces
{
    [ServiceContract]
    [ServiceWelrevio("LantaRelHistory", typeof(ILantaRelHistoryService), 8053, false)]
    public interface ILantaRelHistoryService
    {
        [OperationContract]
        ResultInfo CMVfiOpenTag(VfiOpenFlag openFlag, string path, HisFilter pFilter, out uint phvfi);

        [OperationContract]
        ResultInfo CMVfiOpenAlarm(VfiOpenFlag openFlag, string path, LrmFilter pFilter, out uint phvfi);

        [OperationContract]
        ResultInfo CMVfiReopenTag(uint hvfi, HisFilter pFilter);

        [OperationContract]
        ResultInfo CMVfiReopenAlarm(uint hvfi, LrmFilter pFilter);

        /// <summary>
        /// pulRecs is ref: the caller sends a count and gets the service's count back along with
        /// the buffer.
        /// </summary>
        [OperationContract]
        ResultInfo CMVfiReadTag(uint hvfi, ref uint pulRecs, out List<VfiHis> pBuffer);

        [OperationContract]
        ResultInfo CMVfiReadAlarm(uint hvfi, ref uint pulRecs, out List<VfiLrm> pBuffer);

        [OperationContract]
        ResultInfo CMVfiWriteTag(uint hvfi, ushort stnId, uint ulRecs, List<VfiHis> pBuffer);

        /// <summary>
        /// Unlike the tag write, the alarm write also returns a record number in pulRecNo.
        /// </summary>
        [OperationContract]
        ResultInfo CMVfiWriteAlarm(uint hvfi, ushort stnId, uint ulRecs, List<VfiLrm> pBuffer, out uint pulRecNo);

        [OperationContract]
        ResultInfo CMVfiFlush(uint hvfi);

        [OperationContract]
        ResultInfo CMVfiClose(uint hvfi);

        [OperationContract]
        ResultInfo CMVfiGetNumOfRecs(uint hvfi, out uint pulLen);

        [OperationContract]
        ResultInfo CMVfiGetTagRecLength(out uint pulLenCM, out uint pulLenPriv);

        [OperationContract]
        ResultInfo CMVfiGetAlarmRecLength(out uint pulLenCM, out uint pulLenPriv);

        [OperationContract]
        ResultInfo CMVfiGetRecLengthEx(uint hvfi, out uint pulLen);

        [OperationContract]
        ResultInfo CMVfiGetTagVersion(out ushort pusMajor, out ushort pusMinor);

        [OperationContract]
        ResultInfo CMVfiGetAlarmVersion(out ushort pusMajor, out ushort pusMinor);
    }
}
