/*
 * Message subclass sent on init completion, carrying a station id and station index.
 */
using System.Runtime.Serialization;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract()]
    public class CmMsgInitComplete : CmMsg
    {

        [DataMember()]
        public ushort m_StnId { get; set; }

        [DataMember()]
        public ushort m_usStnIndex { get; set; }
    }
}
