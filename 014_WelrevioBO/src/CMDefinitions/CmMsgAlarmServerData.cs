/*
 * Message subclass carrying a status, user data and counts of started, acked and ended alarms.
 */
using System.Runtime.Serialization;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract()]
    public class CmMsgAlarmServerData : CmMsg
    {
        [DataMember()]
        public ushort Status { get; set; }

        [DataMember()]
        public uint UserData { get; set; }

        [DataMember()]
        public int StartedAlarms { get; set; }

        [DataMember()]
        public int AckedAlarms { get; set; }

        [DataMember()]
        public int EndedAlarms { get; set; }
    }
}
