/*
 * Holds eleven integer attributes of an alarm level as data members.
 */
using System.Runtime.Serialization;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract()]
    public class CmAlarmLevelAtt
    {
        /// <summary>
        /// Every member is an int rather than a bool, so values other than 0 and 1 pass through
        /// unchanged. A new instance holds 0 for all of them.
        /// </summary>
        [DataMember()]
        public int m_AutoAck { get; set; }
        [DataMember()]
        public int m_AutoTerm { get; set; }
        [DataMember()]
        public int m_HelpFile { get; set; }
        [DataMember()]
        public int m_History { get; set; }
        [DataMember()]
        public int m_System { get; set; }
        [DataMember()]
        public int m_AckClass { get; set; }
        [DataMember()]
        public int m_Deleted { get; set; }
        [DataMember()]
        public int m_Inhibit { get; set; }
        [DataMember()]
        public int m_DelayType { get; set; }
        [DataMember()]
        public int m_ExcludePrint { get; set; }
        [DataMember()]
        public int m_PrintHelp { get; set; }
    }
}
