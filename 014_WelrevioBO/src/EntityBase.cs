using System;
using System.IO;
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

        /// <summary>
        /// A deep copy, made by a round trip through the data contract of the entity's own type,
        /// so a cached entity is never handed out itself.
        /// </summary>
        public EntityBase Clone(bool loadGridType)
        {
            DataContractSerializer serializer = new DataContractSerializer(GetType());
            using (MemoryStream stream = new MemoryStream())
            {
                serializer.WriteObject(stream, this);
                stream.Position = 0;
                return (EntityBase)serializer.ReadObject(stream);
            }
        }
    }
}
