/*
 * Holds one validation rule for a property definition as an Entity Framework entity: optional
 * numeric bounds (Min, Max), an optional Length and an optional Pattern string. Every setter tells
 * the base EntityObject that a value is about to change and then that it has changed, so the
 * context's change tracker sees each edit. The link to the owning PropertyDefinitionEntity goes
 * through the RelationshipManager under the association
 * FK_PropertyDefinitionsRules_PropertyDefinitions. DataContract with IsReference=true keeps object
 * identity when the graph is serialized, so the back-reference to the definition does not loop.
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
    [EdmEntityTypeAttribute(NamespaceName="ObjectsModel", Name="PropertyDefinitionRuleEntity")]
    public partial class PropertyDefinitionRuleEntity : EntityObject
    {
        /// <summary>
        /// Sets only the key, because it is the one non-nullable column. Min, Max, Length and
        /// Pattern stay null until assigned. For example, CreatePropertyDefinitionRuleEntity(7)
        /// returns a rule with PropertyDefinitionID 7 and no limits.
        /// </summary>
        public static PropertyDefinitionRuleEntity CreatePropertyDefinitionRuleEntity(int propertyDefinitionID)
        {
            PropertyDefinitionRuleEntity propertyDefinitionRuleEntity = new PropertyDefinitionRuleEntity();
            propertyDefinitionRuleEntity.PropertyDefinitionID = propertyDefinitionID;
            return propertyDefinitionRuleEntity;
        }
        /// <summary>
        /// This is the whole entity key and also the id of the owning definition, so a definition
        /// has at most one rule row. The equality check means assigning the same id raises no
        /// change notification; changing the key of an entity the context already tracks is
        /// rejected by Entity Framework.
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
        /// Non-key setters have no equality guard, so they report a change on every assignment,
        /// even when the new value equals the old one.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<double> Min
        {
            get
            {
                return this._Min;
            }
            set
            {
                this.ReportPropertyChanging("Min");
                this._Min = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Min");
            }
        }
        private Nullable<double> _Min = default(Nullable<double>);
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<double> Max
        {
            get
            {
                return this._Max;
            }
            set
            {
                this.ReportPropertyChanging("Max");
                this._Max = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Max");
            }
        }
        private Nullable<double> _Max = default(Nullable<double>);
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<int> Length
        {
            get
            {
                return this._Length;
            }
            set
            {
                this.ReportPropertyChanging("Length");
                this._Length = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Length");
            }
        }
        private Nullable<int> _Length = default(Nullable<int>);
        /// <summary>
        /// The second argument, true, lets Pattern be null. The non-nullable string columns in the
        /// other entities pass false, which makes SetValidValue throw on null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string Pattern
        {
            get
            {
                return this._Pattern;
            }
            set
            {
                this.ReportPropertyChanging("Pattern");
                this._Pattern = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Pattern");
            }
        }
        private string _Pattern;
        /// <summary>
        /// Returns the loaded end of the reference. The result is null when the definition has not
        /// been loaded or attached, so read PropertyDefinitionReference and load it first if
        /// needed.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_PropertyDefinitionsRules_PropertyDefinitions", "PropertyDefinition")]
        public PropertyDefinitionEntity PropertyDefinition
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<PropertyDefinitionEntity>("ObjectsModel.FK_PropertyDefinitionsRules_PropertyDefinitions", "PropertyDefinition").Value;
            }
            set
            {
                ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<PropertyDefinitionEntity>("ObjectsModel.FK_PropertyDefinitionsRules_PropertyDefinitions", "PropertyDefinition").Value = value;
            }
        }
        /// <summary>
        /// Passing null to the setter does nothing, because only a non-null reference is handed to
        /// InitializeRelatedReference.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<PropertyDefinitionEntity> PropertyDefinitionReference
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<PropertyDefinitionEntity>("ObjectsModel.FK_PropertyDefinitionsRules_PropertyDefinitions", "PropertyDefinition");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<PropertyDefinitionEntity>("ObjectsModel.FK_PropertyDefinitionsRules_PropertyDefinitions", "PropertyDefinition", value);
                }
            }
        }
    }
}
