/*
 * Plain alarm data holder: a group mask, two 260-character buffers and a flag byte, all zeroed or
 * allocated on construction.
 */
using System;

namespace Welrevio.BO.Alarms
{
public class AAM_DATA
{
        public ulong m_Groups;
        public char[] m_szFile;
        public char[] m_szVoiceFile;
        public Byte m_ucSynthesized;

	public AAM_DATA(int zero)
	{
		m_Groups = 0;
		m_szFile = new char[260];
		m_szVoiceFile = new char[260];
		m_ucSynthesized = 0;
	}
};
}
