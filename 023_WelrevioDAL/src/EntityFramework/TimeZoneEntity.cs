/*
 * Represents a time zone with an integer key and two required names, StandardName and DisplayName.
 * It owns a collection of LookupTimeZoneBiasEntity rows, which is resolved through the
 * RelationshipManager under FK_LookupTimeZoneBias_TimeZones. Scalar setters report each change to
 * Entity Framework's tracker, and ID skips the report when the value does not change.
 */
namespace Welrevio.DAL.EntityFramework
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Data.Objects.DataClasses;
    using System.Data.Objects.DataClasses;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="ObjectsModel", Name="TimeZoneEntity")]
    public partial class TimeZoneEntity : EntityObject
    {
        /// <summary>
        /// Sets all three non-nullable columns. A null for either name throws, because both name
        /// setters pass false to SetValidValue.
        /// </summary>
        public static TimeZoneEntity CreateTimeZoneEntity(int id, string standardName, string displayName)
        {
            TimeZoneEntity timeZoneEntity = new TimeZoneEntity();
            timeZoneEntity.ID = id;
            timeZoneEntity.StandardName = standardName;
            timeZoneEntity.DisplayName = displayName;
            return timeZoneEntity;
        }
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                if ((this._ID != value))
                {
                    this.ReportPropertyChanging("ID");
                    this._ID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID = default(int);
        /// <summary>
        /// There is no equality guard, so assigning the same name still reports a change.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public string StandardName
        {
            get
            {
                return this._StandardName;
            }
            set
            {
                this.ReportPropertyChanging("StandardName");
                this._StandardName = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("StandardName");
            }
        }
        private string _StandardName;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public string DisplayName
        {
            get
            {
                return this._DisplayName;
            }
            set
            {
                this.ReportPropertyChanging("DisplayName");
                this._DisplayName = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("DisplayName");
            }
        }
        private string _DisplayName;
        /// <summary>
        /// The role name "LookupTimeZoneBia" is used exactly as the model declares it; changing it
        /// breaks the lookup. The getter returns the collection even when nothing is loaded. The
        /// setter ignores null.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_LookupTimeZoneBias_TimeZones", "LookupTimeZoneBia")]
        public EntityCollection<LookupTimeZoneBiasEntity> LookupTimeZoneBias
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<LookupTimeZoneBiasEntity>("ObjectsModel.FK_LookupTimeZoneBias_TimeZones", "LookupTimeZoneBia");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<LookupTimeZoneBiasEntity>("ObjectsModel.FK_LookupTimeZoneBias_TimeZones", "LookupTimeZoneBia", value);
                }
            }
        }
    }
}
