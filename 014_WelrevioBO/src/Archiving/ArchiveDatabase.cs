/*
 * An entity record for an archive database, with a parent reference, an optional date range and an
 * archive kind. The properties marked FieldMapping(true) are flagged for mapping to database table
 * fields, and DataMember makes them part of the data contract. The default constructor puts the
 * record in a known starting state: a fixed negative type code, ID -1, null name, parent and
 * dates, and the DATA kind.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization; 

namespace Welrevio.BO.Archiving
{
    /// <summary>
    /// Class representing the database of archived values.
    /// </summary>
    [DataContract]
    public class ArchiveDatabase : EntityBase
    {
        public const string ClassName = "Welrevio.BO.Archiving.ArchiveDatabase";

        #region Enums

        /// <summary>
        /// Archive types.
        /// </summary>
        [DataContract]
        public enum ArchiveType
        {
            /// <summary>
            /// Archive for data.
            /// </summary>
            [EnumMember]
            DATA,

            /// <summary>
            /// Archive for events.
            /// </summary>
            [EnumMember]
            EVENTLOG,

            /// <summary>
            /// These aliases share their values with DATA and EVENTLOG, so the two names compare
            /// equal and either can be used in code.
            /// </summary>
            Standard = DATA,
            Events = EVENTLOG
        }
        #endregion Enums

        #region Constructors
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ArchiveDatabase()
        {
            // The fixed negative ObjectTypeID is this class's type code; ArchivedObjectProperty
            // uses -51.
            ObjectTypeID = -50;
            ID = -1;
            Name = null;
            ParentID = null;
            StartDate = null;
            EndDate = null;
            // DATA is also reachable as ArchiveType.Standard.
            Type = ArchiveType.DATA;
        }
        #endregion Constructors

        #region Properties
       
        /// <summary>
        /// The ID is nullable, so a record can exist with no parent.
        /// </summary>
        [FieldMapping(true)]
        [DataMember]
        public int? ParentID { get; set; }
         
        [FieldMapping(true)]
        [DataMember]
        public DateTime? StartDate { get; set; }

        [FieldMapping(true)]
        [DataMember]
        public DateTime? EndDate { get; set; }

        [FieldMapping(true)]
        [DataMember]
        public ArchiveType Type { get; set; }

        #endregion Properties
    }
}
