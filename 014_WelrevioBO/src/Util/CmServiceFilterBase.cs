using System.Runtime.Serialization;

namespace Welrevio.BO.Util
{
    /// <summary>
    /// A filter on the messages of the CM runtime: one CM message type and, optionally, the IDs it
    /// concerns (ObjectInstanceIDs).
    /// </summary>
    [DataContract]
    public class CmServiceFilterBase : ServiceFilterBase
    {
        /// <summary>
        /// Gets or sets the name of the CM message type
        /// </summary>
        [DataMember]
        public string CmMsgType { get; set; }

        public override bool Equals(object obj)
        {
            return base.Equals(obj) && CmMsgType == ((CmServiceFilterBase)obj).CmMsgType;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() * 31 + (CmMsgType == null ? 0 : CmMsgType.GetHashCode());
        }
    }
}
