/*
 * Message subclass for a tag update, carrying an id, a time in seconds and milliseconds, a copy of
 * the tag attributes, numeric and string values, flags and a cause code.
 */
using System.Runtime.Serialization;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract()]
    public class CmMsgGate : CmMsg
    {
        /// <summary>
        /// The values run 1 to 4 in sequence rather than as bit flags, so Cause must be compared
        /// for equality, not masked.
        /// </summary>
        public enum TagCauseFlags
        {
            DEFINITION_ADDED = 1,
            DEFINITION_CHANGED = 2,
            DEFINITION_DELETED = 3,
            DEFINITION_DELETEALL = 4
        }

        [DataMember()]
        public uint Id { get; set; }

        [DataMember()]
        public uint Seconds { get; set; }

        [DataMember()]
        public ushort Miliseconds { get; set; }

        [DataMember()]
        public CmTagAttShort Att { get; set; }

        [DataMember()]
        public double Value { get; set; }

        [DataMember()]
        public string StringValue { get; set; }

        [DataMember()]
        public CmGtFlag Flag { get; set; }

        /// <summary>
        /// Cause is a ushort while TagCauseFlags is int-based, so a comparison needs a cast.
        /// </summary>
        [DataMember()]
        public ushort Cause { get; set; }
    }
}
