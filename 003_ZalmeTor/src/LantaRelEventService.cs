/*
 * Registers clients for pushed tag, alarm and network messages over a duplex WCF channel. Each
 * request method takes the caller's ICmCallback from the current OperationContext. It hands that
 * callback to Tag, Alarm or Network together with the filters, custom parameters and timeout, and
 * returns the request handle that comes back. That handle is the input of the matching Unrequest
 * and ConfirmActive methods, which forward only the handle. The class keeps no fields between
 * calls.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ServiceModel;
using Welrevio.BO.Interfaces;
using Welrevio.BO;
using Welrevio.BO.CMDefinitions;
using Welrevio.LANTAREL;

namespace ZalmeTor{
    /// <summary>
    /// Reentrant lets the instance accept calls again while it is calling out, for example through
    /// a callback channel during an operation. PerCall puts each request on its own instance.
    /// </summary>
    [ExportAttribute(typeof(IServiceCM))]
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall, Namespace = "http://services.example/services/", ConcurrencyMode = ConcurrencyMode.Reentrant)]
    public class LantaRelEventService : ILantaRelEventService, IServiceCM
    {
        public int Order { get { return 10; } }

        #region Logic

        #region Tag

        /// <summary>
        /// The defaults of null CustomsParameters and a timeout of 5 are forwarded unchanged, along
        /// with bGetCurrentValue.
        /// </summary>
        public ResultInfo CMRequestTagMessage(List<uint> tagIdList, bool bGetCurrentValue, out uint requestHandle, Dictionary<string, string> CustomsParameters = null, uint timeout = 5)
        {
            uint reqHandle = 0;
            // OperationContext.Current is null outside a WCF operation, so calling this method
            // directly rather than through the service throws a NullReferenceException. The same
            // holds for every request method below.
            ICmCallback callBack = OperationContext.Current.GetCallbackChannel<ICmCallback>();
            ResultInfo rslt = Tag.CMRequestTagMessage(callBack, tagIdList, bGetCurrentValue, ref reqHandle, CustomsParameters, timeout);
            requestHandle = reqHandle;
            return rslt;        
        }

        public ResultInfo CMUnrequestTagMessage(uint requestHandle)
        {
            return Tag.CMUnrequestTagMessage(requestHandle);
        }

        public ResultInfo CMRequestTagDefMsg(out uint requestHandle, Dictionary<string, string> CustomsParameters = null, uint timeout = 5)
        {
            uint reqHandle=0;
            ICmCallback callBack = OperationContext.Current.GetCallbackChannel<ICmCallback>();
            ResultInfo rslt = Tag.CMRequestTagDefMsg(callBack, ref reqHandle, CustomsParameters, timeout);
            requestHandle = reqHandle;
            return rslt;
        }

        public ResultInfo CMUnrequestTagDefMsg(uint requestHandle)
        {
            return Tag.CMUnrequestTagDefMsg(requestHandle);
        }

        /// <summary>
        /// Forwards only the handle, with no check here that it came from CMRequestTagMessage or
        /// CMRequestTagDefMsg.
        /// </summary>
        public ResultInfo CMRequestTagConfirmActive(uint requestHandle)
        {
            return Tag.CMRequestTagConfirmActive(requestHandle);
        }


        #endregion

        #region Alarm

        /// <summary>
        /// filter is forwarded untouched with the callback. requestHandle is 0 if Alarm does not
        /// set it.
        /// </summary>
        public ResultInfo CMRequestAlarmMessage(AlarmRequestFilter filter, out uint requestHandle, Dictionary<string, string> CustomsParameters = null, uint timeout = 5)
        {
            uint reqHandle =0;
            ICmCallback callBack = OperationContext.Current.GetCallbackChannel<ICmCallback>();
            ResultInfo rslt = Alarm.CMRequestAlarmMessage(callBack, filter, ref reqHandle, CustomsParameters, timeout);
            requestHandle = reqHandle;
            return rslt;
        }

        public ResultInfo CMUnrequestAlarmMessage(uint requestHandle)
        {
            return Alarm.CMUnrequestAlarmMessage(requestHandle);
        }

        public ResultInfo CMRequestUnAckedAlarms(out uint requestHandle, Dictionary<string, string> CustomsParameters = null, uint timeout = 5)
        {
            uint reqHandle = 0;
            ICmCallback callBack = OperationContext.Current.GetCallbackChannel<ICmCallback>();
            ResultInfo rslt = Alarm.CMRequestUnAckedAlarms(callBack, ref reqHandle, CustomsParameters, timeout);
            requestHandle = reqHandle;
            return rslt;

        }

        public ResultInfo CMUnrequestUnAckedAlarms(uint requestHandle)
        {
            return Alarm.CMUnrequestUnAckedAlarms(requestHandle);
        }

        public ResultInfo CMRequestAlertDefMsg(out uint requestHandle, Dictionary<string, string> CustomsParameters = null, uint timeout = 5)
        {
            uint reqHandle = 0;
            ICmCallback callBack = OperationContext.Current.GetCallbackChannel<ICmCallback>();
            ResultInfo rslt = Alarm.CMRequestAlertDefMsg(callBack, ref reqHandle, CustomsParameters, timeout);
            requestHandle = reqHandle;
            return rslt;
        }

        public ResultInfo CMUnrequestAlertDefMsg(uint requestHandle)
        {
            return Alarm.CMUnrequestAlertDefMsg(requestHandle);

        }
        
        /// <summary>
        /// Besides the handle, this method outputs arrayId. That list is created here and passed
        /// without ref, so it holds only what Alarm adds to this same instance. countId is
        /// forwarded as given.
        /// </summary>
        public ResultInfo CMRequestAlarmMessageByFilters(List<AlarmSvrFilter> filtersList,
                                    int countId, out uint requestHandle,                                    
                                    out List<uint> arrayId,                                    
                                    Dictionary<string, string> CustomsParameters = null, uint timeout = 5)
        {
            uint reqHandle = 0;
            List<uint> alarmId = new List<uint>();
            ICmCallback callBack = OperationContext.Current.GetCallbackChannel<ICmCallback>();

            ResultInfo rslt = Alarm.CMRequestAlarmMessageByFilters(callBack, filtersList, countId, ref reqHandle, alarmId, CustomsParameters, timeout);
            arrayId = alarmId;
            requestHandle = reqHandle;
            return rslt;

        }

        public ResultInfo CMUnrequestAlarmMessageByFilters(uint requestHandle)
        {
            return Alarm.CMUnrequestAlarmMessageByFilters(requestHandle);
        }

        public ResultInfo CMRequestAlarmConfirmActive(uint requestHandle)
        {
            return Alarm.CMRequestAlarmConfirmActive(requestHandle);
        }

        #endregion

        #region Network

        /// <summary>
        /// The contract name ends in Msg, but the call goes to Network.CMRequestNetworkMessage; the
        /// callback and handle flow is the same as for the tag and alarm requests.
        /// </summary>
        public ResultInfo CMRequestNetworkMsg(out uint requestHandle, Dictionary<string, string> CustomsParameters = null, uint timeout = 5)
        {
            uint reqHandle = 0;
            ICmCallback callBack = OperationContext.Current.GetCallbackChannel<ICmCallback>();

            ResultInfo rslt = Network.CMRequestNetworkMessage(callBack, ref reqHandle, CustomsParameters, timeout);
            requestHandle = reqHandle;
            return rslt;

        }

        public ResultInfo CMUnrequestNetworkMsg(uint requestHandle)
        {
            return Network.CMUnrequestNetworkMessage(requestHandle);

        }

        public ResultInfo CMRequestNetworkConfirmActive(uint requestHandle)
        {
            return Network.CMRequestNetworkConfirmActive(requestHandle);
        }




        #endregion

        #endregion

    }
  
}
