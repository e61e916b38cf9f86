/*
 * Defines a duplex WCF contract for subscribing to tag, tag-definition, alarm,
 * unacknowledged-alarm, alert-definition and network messages. Each request operation returns a
 * handle in requestHandle. The matching Unrequest operation takes that handle, and so do the tag,
 * alarm and network ConfirmActive operations. Messages come back through ICmCallback, so a client
 * needs a duplex binding and a callback object.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Welrevio.BO.CMDefinitions;

namespace Welrevio.BO.Interfaces
{
    /// <summary>
    /// CallbackContract requires a binding that supports duplex sessions. The true flag in
    /// ServiceWelrevio appears only on this contract and on Subscriber, the two duplex contracts.
    /// </summary>
    [ServiceContract(Namespace = "http://welrevio.com/services/", CallbackContract = typeof(ICmCallback))]
    [ServiceWelrevio("LantaRelEvent", typeof(ILantaRelEventService), 8053, true)]
    public interface ILantaRelEventService
    {
        /// <summary>
        /// The defaults of null and 5 for CustomsParameters and timeout apply only to C# callers
        /// compiled against this interface.
        /// </summary>
        [OperationContract]
        ResultInfo CMRequestTagMessage(List<uint> tagIdList, bool bGetCurrentValue, out uint requestHandle, Dictionary<string, string> CustomsParameters = null, uint timeout = 5);

        [OperationContract]
        ResultInfo CMUnrequestTagMessage(uint requestHandle);

        [OperationContract]
        ResultInfo CMRequestTagDefMsg(out uint requestHandle, Dictionary<string, string> CustomsParameters = null, uint timeout = 5);

        [OperationContract]
        ResultInfo CMUnrequestTagDefMsg(uint requestHandle);

        [OperationContract]
        ResultInfo CMRequestTagConfirmActive(uint requestHandle);

        [OperationContract]
        ResultInfo CMRequestAlarmMessage(AlarmRequestFilter filter, out uint requestHandle, Dictionary<string, string> CustomsParameters = null, uint timeout = 5);

        [OperationContract]
        ResultInfo CMUnrequestAlarmMessage(uint requestHandle);

        [OperationContract]
        ResultInfo CMRequestUnAckedAlarms(out uint requestHandle, Dictionary<string, string> CustomsParameters = null, uint timeout = 5);

        [OperationContract]
        ResultInfo CMUnrequestUnAckedAlarms(uint requestHandle);

        [OperationContract]
        ResultInfo CMRequestAlertDefMsg(out uint requestHandle, Dictionary<string, string> CustomsParameters = null, uint timeout = 5);

        [OperationContract]
        ResultInfo CMUnrequestAlertDefMsg(uint requestHandle);

        /// <summary>
        /// Besides the handle, this call returns a list of ids in arrayId, while countId is sent as
        /// input.
        /// </summary>
        [OperationContract]
        ResultInfo CMRequestAlarmMessageByFilters(List<AlarmSvrFilter> filtersList, int countId, out uint requestHandle, out List<uint> arrayId, Dictionary<string, string> CustomsParameters = null, uint timeout = 5);

        [OperationContract]
        ResultInfo CMUnrequestAlarmMessageByFilters(uint requestHandle);

        [OperationContract]
        ResultInfo CMRequestAlarmConfirmActive(uint requestHandle);

        [OperationContract]
        ResultInfo CMRequestNetworkMsg(out uint requestHandle, Dictionary<string, string> CustomsParameters = null, uint timeout = 5);

        [OperationContract]
        ResultInfo CMUnrequestNetworkMsg(uint requestHandle);

        [OperationContract]
        ResultInfo CMRequestNetworkConfirmActive(uint requestHandle);
    }
}
