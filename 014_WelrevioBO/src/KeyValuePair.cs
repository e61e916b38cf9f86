/*
 * A serializable data contract carrying one string Key and one string Value, both starting as
 * null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Welrevio.BO
{
    [DataContract]
    public class KeyValuePair
    {
        [DataMember]
        public string Key { get; set; }
        [DataMember]
        public string Value { get; set; }

        public KeyValuePair()
        {
        }
    }
}
