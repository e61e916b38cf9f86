/*
 * Maps one release row into an Entity Framework object whose setters report every change to the
 * tracking context. The row has an ID key, a required version string and a release date.
 * CreateVersion fills all three through those setters.
 */
namespace Welrevio.DAL.EntityFramework
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="ObjectsModel", Name="Version")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Version : EntityObject
    {
        private int _ID;
        private string _Version1;
        private System.DateTime _ReleaseDate;
        /// <summary>
        /// Create a new Version object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="version1">Initial value of the Version1 property.</param>
        /// <param name="releaseDate">Initial value of the ReleaseDate property.</param>
        public static Version CreateVersion(int id, string version1, global::System.DateTime releaseDate)
        {
         
            // A null version1 throws a ConstraintException from the Version1 setter before the
            // object is returned.
            Version version = new Version();

            version.ID = id;
            version.Version1 = version1;
            version.ReleaseDate = releaseDate;
            return version;
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // Equal values skip the change events, so assigning the current ID never counts as
                // a key change.
                if (_ID != value)
                {
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Version1
        {
            get
            {
                return _Version1;
            }
            set
            {
                ReportPropertyChanging("Version1");
                // The false argument makes Version1 required: null throws a ConstraintException,
                // while an empty string is stored.
                _Version1 = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Version1");
            }
        }

        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.DateTime ReleaseDate
        {
            get
            {
                return _ReleaseDate;
            }
            set
            {
                // With no equality check, every assignment raises both events and marks the date
                // modified.
                ReportPropertyChanging("ReleaseDate");
                _ReleaseDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ReleaseDate");
            }
        }
    }
}
