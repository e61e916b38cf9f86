/*
 * A serializable settings object for one archive database: its name, path, connection string and
 * an optional start and end date. The default constructor chains to the full one with empty
 * strings and null dates. After default construction the three strings are therefore empty rather
 * than null, though the public setters can still assign null.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using Welrevio.BO;
using Welrevio.BO.Archiving;

namespace Welrevio.BO.ArchiveDatabaseConfig
{
    /// <summary>
    /// Class representing the database of archived values.
    /// </summary>
    [DataContract]
    public sealed class ArchiveDatabaseConfig
    {        

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ArchiveDatabaseConfig() : this(string.Empty, string.Empty, string.Empty, null, null)  {}

        /// <summary>
        /// The parameter order (connection string, name, path) is not the order of the assignments
        /// below, so positional callers must follow this signature. The dates are stored as given,
        /// without comparing them to each other.
        /// </summary>
        public ArchiveDatabaseConfig(string connectionString, string databaseName, string path, DateTime? startDate, DateTime? endDate)
        {
            DatabaseName = databaseName;
            Path = path;
            ConnectionString = connectionString;
            StartDate = startDate;
            EndDate = endDate;
        }

        #endregion Constructors

       #region Properties

        [DataMember]
        public string DatabaseName { get; set; }

        [DataMember]
        public string Path { get; set; }
       
        [DataMember]
        public string ConnectionString { get; set; }
       
        /// <summary>
        /// A null StartDate or EndDate means that bound was not given.
        /// </summary>
        [DataMember]
        public DateTime? StartDate { get; set; }
       
        [DataMember]
        public DateTime? EndDate { get; set; }

        #endregion Properties
    }
}
