/*
 * Stores one localized text for one language: a TextKey, the localized Name, a LanguageID, a
 * LastChange time and a Deleted flag. Only ID is the entity key. Each setter reports its change to
 * Entity Framework's tracker, and ID is the only one that skips unchanged values. The language row
 * is reached through the RelationshipManager under FK_TextLocalizations_LanguageID with the role
 * name "LanguageEntity".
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
    [EdmEntityTypeAttribute(NamespaceName="ObjectsModel", Name="TextLocalizationEntity")]
    public partial class TextLocalizationEntity : EntityObject
    {
        /// <summary>
        /// Sets every non-nullable column. Note the order: the key ID comes last. For example,
        /// ("Save", now, false, 2, "Speichern", 10) creates row 10 for language 2. A null textKey
        /// or name throws inside the setters.
        /// </summary>
        public static TextLocalizationEntity CreateTextLocalizationEntity(string textKey, global::System.DateTime lastChange, bool deleted, int languageID, string name, int id)
        {
            TextLocalizationEntity textLocalizationEntity = new TextLocalizationEntity();
            textLocalizationEntity.TextKey = textKey;
            textLocalizationEntity.LastChange = lastChange;
            textLocalizationEntity.Deleted = deleted;
            textLocalizationEntity.LanguageID = languageID;
            textLocalizationEntity.Name = name;
            textLocalizationEntity.ID = id;
            return textLocalizationEntity;
        }
        /// <summary>
        /// TextKey is not part of the key. This entity does not stop several rows from sharing the
        /// same TextKey and LanguageID.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public string TextKey
        {
            get
            {
                return this._TextKey;
            }
            set
            {
                this.ReportPropertyChanging("TextKey");
                this._TextKey = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("TextKey");
            }
        }
        private string _TextKey;
        /// <summary>
        /// LastChange is never stamped automatically. Callers must assign it, otherwise it keeps
        /// default(DateTime).
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.DateTime LastChange
        {
            get
            {
                return this._LastChange;
            }
            set
            {
                this.ReportPropertyChanging("LastChange");
                this._LastChange = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("LastChange");
            }
        }
        private global::System.DateTime _LastChange = default(global::System.DateTime);
        /// <summary>
        /// Deleted is only a stored flag. Setting it to true does not remove the row from the
        /// context.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public bool Deleted
        {
            get
            {
                return this._Deleted;
            }
            set
            {
                this.ReportPropertyChanging("Deleted");
                this._Deleted = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Deleted");
            }
        }
        private bool _Deleted = default(bool);
        /// <summary>
        /// LanguageID is an ordinary column with no equality guard, so every assignment reports a
        /// change. The Language navigation describes the same association.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public int LanguageID
        {
            get
            {
                return this._LanguageID;
            }
            set
            {
                this.ReportPropertyChanging("LanguageID");
                this._LanguageID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("LanguageID");
            }
        }
        private int _LanguageID = default(int);
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this.ReportPropertyChanging("Name");
                this._Name = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Name");
            }
        }
        private string _Name;
        /// <summary>
        /// This is the entity key. Because of the guard, assigning the current value does not
        /// report a change.
        /// </summary>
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
        /// The role name here is "LanguageEntity", not "Language", and it must match the model. The
        /// result is null until the language is loaded.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_TextLocalizations_LanguageID", "LanguageEntity")]
        public LanguageEntity Language
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<LanguageEntity>("ObjectsModel.FK_TextLocalizations_LanguageID", "LanguageEntity").Value;
            }
            set
            {
                ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<LanguageEntity>("ObjectsModel.FK_TextLocalizations_LanguageID", "LanguageEntity").Value = value;
            }
        }
        /// <summary>
        /// Passing null to the setter does nothing.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<LanguageEntity> LanguageReference
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<LanguageEntity>("ObjectsModel.FK_TextLocalizations_LanguageID", "LanguageEntity");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<LanguageEntity>("ObjectsModel.FK_TextLocalizations_LanguageID", "LanguageEntity", value);
                }
            }
        }
    }
}
