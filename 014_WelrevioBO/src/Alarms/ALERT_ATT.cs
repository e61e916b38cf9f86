/*
 * Sixteen single-byte alarm attribute flags with no behaviour of their own; the empty constructor
 * leaves each field at zero, the default for byte fields.
 */
using System;

namespace Welrevio.BO.Alarms
{
public class ALERT_ATT
{
        public byte Discard;
        public byte AutoAck;
        public Byte AutoTerm;
        public Byte HelpFile;
        public Byte History;
        public Byte System;
        public Byte AckClass;
        public Byte Remote;
        public Byte LclChg;
        public Byte Acked;
        public Byte Ended;
        public Byte InUse;
        public Byte Canceled;
        public Byte Deleted;
        public Byte ForceEnd;
        public Byte Inhibit;
	public ALERT_ATT() { }
};
}
