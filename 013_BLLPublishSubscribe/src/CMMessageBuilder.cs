/*
 * Builds a CM message for an alert. When the given type name resolves to CmMsgAlert, it fetches
 * the short alert from the alarm service, flattens it into a VfiLrmFlat using the given time zone
 * name, marks it online and serializes it into the message payload. Any other type, or a failed
 * service call, yields null, and the factory then replaces it with a bare ServiceMessageBase. The
 * property-based members accept every object and build nothing.
 */
using System;
using Welrevio.BO.Util;
using Welrevio.BO.Property;
using Welrevio.BO.Objects;
using Welrevio.BLLCore;
using Welrevio.CGPlugins.EventViewer;
using Welrevio.BO;
using Welrevio.Utilities.Service;
using Welrevio.BO.Interfaces;
using Welrevio.BO.CMDefinitions;

namespace BLLPublishSubscribe
{
    public class CMMessageBuilder : IMessageFilterBuilder<CMMessage>
    {

        public CMMessage GetCMMessage(string CmMsgType, uint? ID, string timeZoneName, EventType eventType)
        {
            CMMessage message = null;

            // Type.GetType needs an assembly-qualified name unless the type is in the calling
            // assembly or mscorlib. An unresolved name returns null, and then no message is built.
            if (Type.GetType(CmMsgType) == typeof(CmMsgAlert))
            {
                CmAlertShort alert = new CmAlertShort();
                // ID must have a value here. The out alert is read only after the call reports
                // success.
                var result = ServiceConnection<ILantaRelAlarmService>.Use((fn) => fn.CMGetAlertShort(ID.Value, out alert));
                if (result.IsSuccessful)
                {
                    VfiLrmFlat alarm = VfiLrmFlat.ConvertFrom(alert, timeZoneName);

                    alarm.EventId = ID.Value;
                    alarm.IsOnlineOrOffline = Welrevio.BO.Apps.EventSummary.EventSummaryAlarmFilterOnline.Online;
                    alarm.InternalIdentifier = ID.ToString();
                    alarm.RequiresSignIn = alert.RequiresSignIn();
                    alarm.RequiresComment = alert.RequiresComment();
                    alarm.RequiresClass = alert.m_Attr.AckClass;
                    alarm.ResponseClassIsSet = false;
                    // Keeps only the low 16 bits of the class, so 0x00030002 becomes 0x0002.
                    alarm.ResponseClass = alert.m_ulClass & 0xFFFF;

                    message = new CMMessage(ID.Value, eventType, BOUtil.Serialize(alarm));
                }
            }

            return message;
        }

        public bool Check(int? objectTypeID, int? objectInstanceID)
        {
            return true;
        }

        /// <summary>
        /// Returns null, so the factory falls back to a bare ServiceMessageBase for property events
        /// routed to this message type.
        /// </summary>
        public CMMessage GetMessage(int? objectTypeID, int? objectInstanceID, int? propertyDefinitionID, EventType eventType, string jsonData)
        {
            return null;
        }
    }
}
