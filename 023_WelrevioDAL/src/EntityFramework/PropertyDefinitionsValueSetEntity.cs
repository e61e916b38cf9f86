/*
 * Stores one allowed value in a property definition's list of choices. A row is keyed by the pair
 * (PropertyDefinitionID, Value), and Index holds its position in the list. Setters report each
 * change to the Entity Framework change tracker. The owning PropertyDefinitionEntity is reached
 * through the RelationshipManager under FK_PropertyDefinitionsValueSets_PropertyDefinitions.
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
    [EdmEntityTypeAttribute(NamespaceName="ObjectsModel", Name="PropertyDefinitionsValueSetEntity")]
    public partial class PropertyDefinitionsValueSetEntity : EntityObject
    {
        /// <summary>
        /// Fills all three non-nullable columns. For example, (5, "Red", 0) and (5, "Blue", 1) are
        /// two entries of definition 5's list. A second (5, "Red", 2) repeats the composite key and
        /// is a duplicate, even though its Index differs.
        /// </summary>
        public static PropertyDefinitionsValueSetEntity CreatePropertyDefinitionsValueSetEntity(int propertyDefinitionID, string value, int index)
        {
            PropertyDefinitionsValueSetEntity propertyDefinitionsValueSetEntity = new PropertyDefinitionsValueSetEntity();
            propertyDefinitionsValueSetEntity.PropertyDefinitionID = propertyDefinitionID;
            propertyDefinitionsValueSetEntity.Value = value;
            propertyDefinitionsValueSetEntity.Index = index;
            return propertyDefinitionsValueSetEntity;
        }
        /// <summary>
        /// This is the first half of the composite key. Like the other key setter, it reports a
        /// change only when the value actually differs.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public int PropertyDefinitionID
        {
            get
            {
                return this._PropertyDefinitionID;
            }
            set
            {
                if ((this._PropertyDefinitionID != value))
                {
                    this.ReportPropertyChanging("PropertyDefinitionID");
                    this._PropertyDefinitionID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("PropertyDefinitionID");
                }
            }
        }
        private int _PropertyDefinitionID = default(int);
        /// <summary>
        /// This is the second half of the key, which makes it both guarded and non-nullable.
        /// SetValidValue(value, false) throws on null, so every entry needs a non-null string.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public string Value
        {
            get
            {
                return this._Value;
            }
            set
            {
                if ((this._Value != value))
                {
                    this.ReportPropertyChanging("Value");
                    this._Value = StructuralObject.SetValidValue(value, false);
                    this.ReportPropertyChanged("Value");
                }
            }
        }
        private string _Value;
        /// <summary>
        /// Index is not part of the key, so two entries can share the same Index. Nothing here
        /// keeps the positions unique or gap-free.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public int Index
        {
            get
            {
                return this._Index;
            }
            set
            {
                this.ReportPropertyChanging("Index");
                this._Index = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Index");
            }
        }
        private int _Index = default(int);
        /// <summary>
        /// This is null until the definition is loaded or attached. Assigning it sets the
        /// reference's Value through the RelationshipManager.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_PropertyDefinitionsValueSets_PropertyDefinitions", "PropertyDefinition")]
        public PropertyDefinitionEntity PropertyDefinition
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<PropertyDefinitionEntity>("ObjectsModel.FK_PropertyDefinitionsValueSets_PropertyDefinitions", "PropertyDefinition").Value;
            }
            set
            {
                ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<PropertyDefinitionEntity>("ObjectsModel.FK_PropertyDefinitionsValueSets_PropertyDefinitions", "PropertyDefinition").Value = value;
            }
        }
        /// <summary>
        /// Passing null to the setter is ignored, so a reference cannot be cleared this way.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<PropertyDefinitionEntity> PropertyDefinitionReference
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<PropertyDefinitionEntity>("ObjectsModel.FK_PropertyDefinitionsValueSets_PropertyDefinitions", "PropertyDefinition");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<PropertyDefinitionEntity>("ObjectsModel.FK_PropertyDefinitionsValueSets_PropertyDefinitions", "PropertyDefinition", value);
                }
            }
        }
    }
}
