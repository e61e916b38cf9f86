/*
 * An entity that ties one property definition of one object instance to an archive database and
 * says how its values are recorded. Only the three link IDs, Overwrite, RecordMode and RecordRate
 * are marked for table field mapping. The type ID and the two name properties carry only
 * DataMember, so they travel with serialized data but are not flagged for field mapping. The
 * constructor sets every link ID to -1, then calls SetDefaults.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Welrevio.BO.Archiving
{
    [DataContract]
    public class ArchivedObjectProperty : EntityBase
    {
        public const string ClassName = "Welrevio.BO.Archiving.ArchivedObjectProperty";

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ArchivedObjectProperty()
        {
            // The three link IDs start at -1 rather than 0. Overwrite is on, the mode is Always,
            // and the rate is 0.
            ObjectTypeID = -51;
            ID = -1;
            Name = null;
            ArchiveDatabaseID = -1;
            ObjectInstanceID = -1;
            PropertyDefinitionID = -1;
            Overwrite = true;
            RecordMode = Welrevio.BO.Archiving.RecordModes.Always;
            RecordRate = 0;

            // This runs after the assignments above, so anything placed in SetDefaults can
            // override them.
            SetDefaults();
        }

        /// <summary>
        /// It is called only from the constructor. Unlike Tariff and BillingContract, nothing calls
        /// it after deserialization.
        /// </summary>
        private void SetDefaults()
        {
            
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// The constructor does not set this value, so a new instance holds 0.
        /// </summary>
        [DataMember]
        public int ObjectInstanceTypeID { get; set; }

        [DataMember]
        [FieldMapping(true)]
        public int ObjectInstanceID { get; set; }

        [DataMember]
        public string ObjectInstanceName { get; set; }

        [DataMember]
        [FieldMapping(true)]
        public int PropertyDefinitionID { get; set; }

        [DataMember]
        public string PropertyDefinitionName { get; set; }

        [DataMember]
        [FieldMapping(true)]
        public int ArchiveDatabaseID { get; set; }

        [DataMember]
        [FieldMapping(true)]
        public bool Overwrite { get; set; }

        [FieldMapping(true)]
        [DataMember]
        public Welrevio.BO.Archiving.RecordModes RecordMode { get; set; }

        [FieldMapping(true)]
        [DataMember]
        public int RecordRate { get; set; }

        #endregion Properties
    }
}
