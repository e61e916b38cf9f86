/*
 * Message subclass carrying a station id, a cause code and a station index.
 */
using System.Runtime.Serialization;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract()]
    public class CmMsgNet : CmMsg
    {
        [DataMember()]
        public ushort stnId { get; set; }

        [DataMember()]
        public ushort Cause { get; set; }

        [DataMember()]
        public ushort StnIdx { get; set; }
    }
}
