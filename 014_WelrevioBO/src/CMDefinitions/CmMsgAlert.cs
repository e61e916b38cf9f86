using System.Runtime.Serialization;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract()]
    public class CmMsgAlert : CmMsg
    {
        // Cause flags: By using the Cause field the module can determine what caused this alert message
        // and what needs to be updated.
        public enum AlarmCauseFlags
        {
            CM_START_ALERT = 0x0001,
            CM_ACK_ALERT = 0x0002,
            CM_END_ALERT = 0x0004,
            CM_TEXT_ALERT = 0x0008,
            CM_OPEN_ALERT = 0x00010,
            CM_CANCELED_ALERT = 0x0020,
            CM_RESTART_ALERT = 0x0040,
            CM_ALARM_STATE_0 = 0x0080,
            CM_ALARM_STATE_1 = 0x0100,
            CM_ALARM_COMMENT = 0x0200, // has a comment been added
            CM_HANDLER_NAME = 0x0400, // has a handler name been added
            CM_ACK_END_ALERT = 0x0800,
            CM_ZONE_ALERT = 0x1000, // used when zone alarms put into alarm or inhibited
        }

        public enum AlertDefCauseFlags
        {
            DEFINITION_ADDED = 1,
            DEFINITION_CHANGED = 2,
            DEFINITION_DELETED = 3,
            DEFINITION_DELETEALL = 4
        }

        // Public Member and constants

        [DataMember()]
        public uint AlertId { get; set; }

        [DataMember()]
        public ushort Cause { get; set; }

        [DataMember()]
        public ushort UnAckedCnt { get; set; }

        [DataMember()]
        public CmAlertAtt Att { get; set; }

        [DataMember()]
        public ushort usStnId { get; set; }

        // Alert attributes extended
        [DataMember()]
        public CmAlertAtt2 AttrEx { get; set; }

        [DataMember()]
        public uint ClientData { get; set; }
    }
}
