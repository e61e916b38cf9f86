/*
 * Defines a named alarm filter with severity and zone ranges, a class mask, start/ack/end count
 * restrictions, a family, station names and user fields. The constructor sets every string to
 * empty and both lists to new empty lists. CreateDefault builds on that by widening the ranges and
 * adding five empty user fields. EqualWrtParameters compares two filters field by field.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Welrevio.BO.CMDefinitions
{
    //
    // This structures are used by simple commands
    // CHANGING the structures may have severe tiggers in a lot of commands implementations
    //
    public class CmAlarmFilterDef
    {
        public string m_szFilterName;
        public string m_szDescription;
        public ushort m_usMinSeverity;             /* 0 	- 	Severity of the alarm 50.001 */
        public ushort m_usMaxSeverity;             /* 0 	- 	Severity of the alarm 50.001 */
        public uint m_ulClass;                     /* 0 	- 	Bit Mask 4 Bytes */
        public ushort m_usMinZone = 0;	               /* 0 	- 	custom field*/
        public ushort m_usMaxZone = 0;	               /* 0 	- 	custom field;*/
        public string m_szStartCount;                // restriction on m_usStartCount
        public string m_szAckCount;                  // restriction on m_usAckCount
        public string m_szEndCount;	               // restriction on m_usEndCount
        public List<string>		m_StnNameList;    /* 0		-	Name of the alarmed station.*/
        public string m_szFamily;                       /* 0	-	Name of the class. */
        public List<string > m_UserFieldList;
        public bool                 m_bAllStations;


        /// <summary>
        /// Strings start empty rather than null and both lists exist, so a newly built filter can
        /// be counted and sorted by EqualWrtParameters without null checks.
        /// </summary>
        public CmAlarmFilterDef ()
        {
            m_szFilterName = string.Empty;
            m_szDescription = string.Empty;
            m_szStartCount = string.Empty;
            m_szAckCount = string.Empty;
            m_szEndCount = string.Empty;
            m_szFamily = string.Empty;
            m_StnNameList = new List<string>();
            m_UserFieldList = new List<string>();
        }

        /// <summary>
        /// Builds a filter whose severity and zone both span 0 to 50000, the same bounds as
        /// VpConst, with bit 30 set in the class mask. It adds five empty user-field slots to match
        /// the five positions EqualWrtParameters compares.
        /// </summary>
        public static CmAlarmFilterDef CreateDefault()
        {
            CmAlarmFilterDef a;
            int i;

            a = new CmAlarmFilterDef();


            a.m_usMinSeverity = 0;
            a.m_usMaxSeverity = 50000;
            a.m_usMinZone = 0;
            a.m_usMaxZone = 50000;
            a.m_ulClass = 0x40000000;


            for (i = 0; i < 5; i++)
            {
                a.m_UserFieldList.Add(string.Empty);
            }


            return a;
        }


        /// <summary>
        /// Returns true only when every compared parameter matches. m_szFilterName is not compared,
        /// so two filters that differ only in name are equal.
        /// </summary>
        public bool EqualWrtParameters(object obj)
        { // compares this object WRT all the parameters which are read from GUI
            // CHANGES HERE must be done to NonDefaultAlertEventFilters.cs
            // Function EqualWrtParameters too
            
            CmAlarmFilterDef aOther = obj as CmAlarmFilterDef;
            int i;
            if (aOther == null)
                return false;

            if (m_szDescription != aOther.m_szDescription)
                return false;
            if (m_usMinSeverity != aOther.m_usMinSeverity)
                return false;
            if (m_usMaxSeverity != aOther.m_usMaxSeverity)
                return false;
            if (m_ulClass != aOther.m_ulClass)
                return false;
            if (m_usMinZone != aOther.m_usMinZone)
                return false;
            if (m_usMaxZone != aOther.m_usMaxZone)
                return false;
            if (m_szStartCount != aOther.m_szStartCount)
                return false;
            if (m_szAckCount != aOther.m_szAckCount)
                return false;
            if (m_szEndCount != aOther.m_szEndCount)
                return false;

            // ElementAtOrDefault yields null past the end of a list. A list shorter than five
            // entries therefore equals one holding nulls at those positions, but not one holding
            // empty strings. Entries past index 4 are ignored.
            for (i = 0; i < 5; i++)
            {
                if (m_UserFieldList.ElementAtOrDefault(i) != aOther.m_UserFieldList.ElementAtOrDefault(i))
                    return false;
            }

            if (m_szFamily != aOther.m_szFamily)
                return false;
            if (m_StnNameList.Count != aOther.m_StnNameList.Count)
                return false;

            // Stations are compared as sorted copies, so order does not matter: {"B","A"} equals
            // {"A","B"}. The count check above keeps the index loop inside both lists.
            List<string> aMine = m_StnNameList.OrderBy(s=>s).ToList();
            List<string> aTheirs = aOther.m_StnNameList.OrderBy(s=>s).ToList();
            for (i = 0; i < aMine.Count; i++)
            {
                if (aMine[i] != aTheirs[i])
                    return false;
            }
        
            if (m_bAllStations != aOther.m_bAllStations)
                return false;

            return true;
        }

    }
}
