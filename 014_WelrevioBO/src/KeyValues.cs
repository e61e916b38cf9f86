/*
 * Serializable pairing of one key with a list of KeyValuePair entries; neither member gets a
 * default value.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Welrevio.BO
{
    [DataContract]
    public class KeyValues
    {
        [DataMember]
        public string Key { get; set; }

        [DataMember]
        public List<KeyValuePair> Values { get; set; }
    }

}
