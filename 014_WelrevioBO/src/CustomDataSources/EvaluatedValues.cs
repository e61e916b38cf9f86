/*
 * Pairs archived values with the parent-id path they belong to, plus two flags,
 * noGranularityCutting and IsSpecificPeriod. All four members are serialized. The parameterless
 * constructor leaves every member at its default for deserialization, and the four-argument
 * constructor sets each member from its matching argument.
 */
using Welrevio.BO.Archiving;

namespace Welrevio.BO.CustomDataSources
{
    [System.Runtime.Serialization.DataContract]
    public class EvaluatedValues
    {
        public EvaluatedValues()
        {
        }

        public EvaluatedValues(string fullPathParentsIds, ArchivedValues archivedValues, bool noGranularityCutting, bool isSpecificPeriod)
        {
            this.FullPathParentsIds = fullPathParentsIds;
            this.ArchivedValues = archivedValues;
            this.noGranularityCutting = noGranularityCutting;
            this.IsSpecificPeriod = isSpecificPeriod;
        }

        [System.Runtime.Serialization.DataMember]
        public string FullPathParentsIds { get; set; }

        [System.Runtime.Serialization.DataMember]
        public ArchivedValues ArchivedValues { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool noGranularityCutting { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool IsSpecificPeriod { get; set; }
    }
}
