/*
 * Base message with a type and a string dictionary. Its KnownType list lets DataContractSerializer
 * deserialize a CmMsg member as any of five subclasses. CustomsParameters starts null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract()]
    [KnownType(typeof(CmMsgGate))]
    [KnownType(typeof(CmMsgAlert))]
    [KnownType(typeof(CmMsgAlarmServerData))]
    [KnownType(typeof(CmMsgNet))]
    [KnownType(typeof(CmMsgInitComplete))]

    public class CmMsg
    {
        [DataMember()]
        public CmMsgType type { get; set; }

        [DataMember()]
        public Dictionary<string, string> CustomsParameters { get; set; }
    }
}
