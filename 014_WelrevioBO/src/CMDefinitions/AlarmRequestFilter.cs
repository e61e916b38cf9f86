/*
 * Holds alarm request criteria as public fields: severity and zone ranges, a class value, family
 * and station name lists, and optional extended attributes.
 */
using System.Collections.Generic;

namespace Welrevio.BO.CMDefinitions
{
    public class AlarmRequestFilter
    {
        public List<string> m_familyList;
        public ushort m_minSeverity;
        public ushort m_maxSeverity;
        public uint m_class;
        public ushort m_minZone;
        public ushort m_maxZone;
        public List<string> m_stnNameList;
        public CmAlertAtt2? m_attrEx;
    }
}
