/*
 * Serializable record of a unique int id with UI name, name and context strings.
 */
using System.Runtime.Serialization;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract()]
    public class CmSubLevelEx
    {
        [DataMember()]
        public int nUniqueId { get; set; }

        [DataMember()]
        public string szUIName { get; set; }

        [DataMember()]
        public string szName { get; set; }

        [DataMember()]
        public string szContext { get; set; }
    }
}
