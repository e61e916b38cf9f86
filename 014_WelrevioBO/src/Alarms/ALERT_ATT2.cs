/*
 * Twelve single-byte extended alarm attributes, including a filler byte, with no logic; each field
 * starts at zero.
 */
using System;

namespace Welrevio.BO.Alarms
{
public class ALERT_ATT2
{
    public Byte StartAction;
    public Byte AckAction;
    public Byte EndAction;
    public Byte m_TagRelated;
    public Byte m_DelayType;
    public Byte m_ExcludePrint;
    public Byte m_PrintHelp;
    public Byte m_State0;
    public Byte m_State1;
    public Byte AckEnd;
    public Byte EndAcked;
    public Byte filler;
	public ALERT_ATT2() { }
};
}
