/*
 * Flat alarm definition record that gathers name, text, severity, class, zone, timing fields and
 * user fields, plus nested ALERT_ATT, ALERT2 and AAM_DATA blocks. The constructor gives every
 * string an empty value, every number zero and every nested object a fresh instance, so a new
 * definition can be read without null checks on those members.
 */
using System.Collections.Generic;

namespace Welrevio.BO.Alarms
{
    public class AlarmDefinition
    {
        public string Name;
        public string Text;
        public ulong Severity;
        public ulong Class;
        public ushort Zone;
        public string InfoFile;
        public ALERT_ATT Att;
        public ulong ulSec;
        public ushort usMiliSec;
        public ushort Event;
        public ushort usComNo;
        public ALERT2 AlertEx;
        public ulong Groups;
        public ulong LevelId;
        public AAM_DATA AamData;
        public string szImageName;
        public string szZoneName;
        public ushort usUserFieldCount;
        public List<string> pUserFields;
        public string szWindowName;
        public string szContextNameOrId;
        public string szUnicodeFamily;

        public AlarmDefinition(int zero)
        {
            Name = "";
            Text = "";
            Severity = 0;
            Class = 0;
            Zone = 0;
            InfoFile = "";
            Att = new ALERT_ATT();
            ulSec = 0;
            usMiliSec = 0;
            Event = 0;
            usComNo = 0;
            AlertEx = new ALERT2(0);
            Groups = 0;
            LevelId = 0;
            AamData = new AAM_DATA(0);
            szImageName = "";
            szZoneName = "";
            usUserFieldCount = 0;
            // Capacity 5 only preallocates; the list starts empty, and usUserFieldCount is a
            // separate field that nothing here keeps equal to the list's Count.
            pUserFields = new List<string>(5);
            szWindowName = "";
            szContextNameOrId = "";
            szUnicodeFamily = "";
        }
    }
}
