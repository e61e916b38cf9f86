using System.Runtime.Serialization;

namespace Welrevio.BO.SystemTypes
{
    /// <summary>
    /// A stored system type: its ID, name and the object type it stands for.
    /// </summary>
    [DataContract]
    public class SystemType
    {
        public SystemType(int id, string name, int? objectTypeID)
        {
            ID = id;
            Name = name;
            ObjectTypeID = objectTypeID;
        }

        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int? ObjectTypeID { get; set; }
    }
}
