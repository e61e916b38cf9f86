using System;
using System.Runtime.Serialization;

namespace Welrevio.BO
{
    /// <summary>
    /// Base of every stored entity: its ID, name, last change, deleted flag and object type.
    /// </summary>
    [Serializable]
    [DataContract]
    public class EntityBase
    {
        public EntityBase()
        {
        }

        [DataMember]
        [FieldMapping(true)]
        public int ID { get; set; }

        [DataMember]
        [FieldMapping(true)]
        public string Name { get; set; }

        [DataMember]
        [FieldMapping(true)]
        public DateTime LastChange { get; set; }

        [DataMember]
        [FieldMapping(true)]
        public bool Deleted { get; set; }

        [DataMember]
        public virtual int ObjectTypeID { get; set; }
    }
}
