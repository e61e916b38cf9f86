/*
 * Holds alarm filter criteria for the server side; ConvertStructure.ConvertFrom fills it from a
 * CmAlarmFilterDef and shares that filter's station and user-field list instances instead of
 * copying them.
 */
using System.Collections.Generic;

namespace Welrevio.BO.CMDefinitions
{
    public class AlarmSvrFilter
    {
        public ushort m_usMinSeverity;
        public ushort m_usMaxSeverity;
        public uint m_ulClass;
        public ushort m_usMinZone;
        public ushort m_usMaxZone;
        public List<string> m_StnNameList;
        public string m_szFamily;
        public List<string> m_UserFieldList;
        public bool m_bAllStations;
    }
}
