/*
 * Serializable entry with a uint level id, a name and an inhibit flag, stored as public fields.
 */
using System.Runtime.Serialization;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract()]
    public class CmAlarmLevelChild
    {
        [DataMember()]
        public uint levelId;

        [DataMember()]
        public string levelName;

        [DataMember()]
        public bool bInhibit;
    }
}
