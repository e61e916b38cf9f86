/*
 * Holds a length and SID, an ALERT_ATT2 block and three 9-character macro-name buffers, all
 * allocated so none is null.
 */
using System;

namespace Welrevio.BO.Alarms
{
public class ALERT2
{
	public ALERT2(int zero)
	{
		nLength=0;
		AttrEx=new ALERT_ATT2();
		NameStartMacro=new char[9];
		NameAckMacro=new char[9];
		NameEndMacro=new char[9];
		SID=0;
	}
    public UInt64 nLength;
    public ALERT_ATT2 AttrEx;
    public char[]    NameStartMacro;
    public char[]    NameAckMacro;
    public char[]    NameEndMacro;
    public UInt64    SID;
};
}
