/*
 * Maps one conversion row, keyed by the ordered pair of source and target unit IDs, into an Entity
 * Framework object whose setters report every scalar change to the tracking context.
 * CreateUnitConversionEntity builds a detached instance by pushing each value through those same
 * public setters, so validation and change events follow the same path as later edits. Unit and
 * Unit1 reach the two related UnitEntity objects through the relationship manager. They share
 * state with UnitEntity.SourcesUnitConversions and TargetsUnitConversions, because each pair names
 * the same association, so setting one side is reflected on the other.
 */
namespace Welrevio.DAL.EntityFramework
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="ObjectsModel", Name="UnitConversionEntity")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class UnitConversionEntity : EntityObject
    {
        /// <summary>
        /// Backing fields hold plain values; every write goes through the property setters below so
        /// the context is told before and after the change.
        /// </summary>
        private int _SourceUnitID;
        private int _TargetUnitID;
        private System.DateTime _CreationDate;
        private double _Factor;
        private double _Offset;
        private string _Name;
        private System.DateTime _LastChange;
        private bool _Deleted;
        /// <summary>
        /// Create a new UnitConversionEntity object.
        /// </summary>
        /// <param name="sourceUnitID">Initial value of the SourceUnitID property.</param>
        /// <param name="targetUnitID">Initial value of the TargetUnitID property.</param>
        /// <param name="creationDate">Initial value of the CreationDate property.</param>
        /// <param name="factor">Initial value of the Factor property.</param>
        /// <param name="offset">Initial value of the Offset property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="lastChange">Initial value of the LastChange property.</param>
        /// <param name="deleted">Initial value of the Deleted property.</param>
        public static UnitConversionEntity CreateUnitConversionEntity(int sourceUnitID, int targetUnitID, global::System.DateTime creationDate, double factor, double offset, string name, global::System.DateTime lastChange, bool deleted)
        {
         
            // Because every value, including both key parts, goes through a setter, a null name
            // throws a ConstraintException here and no half-filled object is returned.
            UnitConversionEntity unitConversionEntity = new UnitConversionEntity();

            unitConversionEntity.SourceUnitID = sourceUnitID;
            unitConversionEntity.TargetUnitID = targetUnitID;
            unitConversionEntity.CreationDate = creationDate;
            unitConversionEntity.Factor = factor;
            unitConversionEntity.Offset = offset;
            unitConversionEntity.Name = name;
            unitConversionEntity.LastChange = lastChange;
            unitConversionEntity.Deleted = deleted;
            return unitConversionEntity;
        }

        /// <summary>
        /// This is the first half of the composite key, and together with TargetUnitID it
        /// identifies a conversion. So 3→5 and 5→3 are distinct rows, while a second 3→5 in the
        /// same context collides with the first.
        /// </summary>
        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public int SourceUnitID
        {
            get
            {
                return _SourceUnitID;
            }
            set
            {
                // The equality check makes reassigning the current key a no-op with no change
                // events. Entity Framework rejects a real key change on an attached entity that is
                // not in the Added state.
                if (_SourceUnitID != value)
                {
                    ReportPropertyChanging("SourceUnitID");
                    _SourceUnitID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("SourceUnitID");
                }
            }
        }

        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public int TargetUnitID
        {
            get
            {
                return _TargetUnitID;
            }
            set
            {
                if (_TargetUnitID != value)
                {
                    ReportPropertyChanging("TargetUnitID");
                    _TargetUnitID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("TargetUnitID");
                }
            }
        }

        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.DateTime CreationDate
        {
            get
            {
                return _CreationDate;
            }
            set
            {
                // Unlike the key setters there is no equality check, so assigning an unchanged
                // date to a tracked entity still raises both events and marks the property
                // modified.
                ReportPropertyChanging("CreationDate");
                _CreationDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CreationDate");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public double Factor
        {
            get
            {
                return _Factor;
            }
            set
            {
                ReportPropertyChanging("Factor");
                _Factor = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Factor");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public double Offset
        {
            get
            {
                return _Offset;
            }
            set
            {
                ReportPropertyChanging("Offset");
                _Offset = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Offset");
            }
        }

        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                // The false argument declares the value non-nullable, so SetValidValue throws a
                // ConstraintException for null, while an empty string is stored.
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }

        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.DateTime LastChange
        {
            get
            {
                return _LastChange;
            }
            set
            {
                ReportPropertyChanging("LastChange");
                _LastChange = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LastChange");
            }
        }

        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public bool Deleted
        {
            get
            {
                return _Deleted;
            }
            set
            {
                // Deleted is only a flag, and setting it does not remove the object from the
                // context or the database.
                ReportPropertyChanging("Deleted");
                _Deleted = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Deleted");
            }
        }

        /// <summary>
        /// XmlIgnore and SoapIgnore keep this object-valued link out of XML and SOAP output, while
        /// DataMember still includes it for DataContract serialization.
        /// </summary>
        [DataMemberAttribute()]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_UnitConversions_Units", "Unit")]
        public UnitEntity Unit
        {
            get
            {
                // This returns null while no unit is held by the reference for this association.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UnitEntity>("ObjectsModel.FK_UnitConversions_Units", "Unit").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UnitEntity>("ObjectsModel.FK_UnitConversions_Units", "Unit").Value = value;
            }
        }

        /// <summary>
        /// This exposes the reference object itself, which carries loading state and the related
        /// key. Browsable(false) hides it from property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<UnitEntity> UnitReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UnitEntity>("ObjectsModel.FK_UnitConversions_Units", "Unit");
            }
            set
            {
                // A null assignment is ignored and leaves the existing reference in place. A
                // non-null one is installed with InitializeRelatedReference, so deserialization
                // can restore the link.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<UnitEntity>("ObjectsModel.FK_UnitConversions_Units", "Unit", value);
                }
            }
        }

        /// <summary>
        /// This is a second link to UnitEntity through a different association, the one whose
        /// collection end is TargetsUnitConversions. Both links point at the same unit when a
        /// conversion's key pair repeats one ID.
        /// </summary>
        [DataMemberAttribute()]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_UnitConversions_Units1", "Unit")]
        public UnitEntity Unit1
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UnitEntity>("ObjectsModel.FK_UnitConversions_Units1", "Unit").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UnitEntity>("ObjectsModel.FK_UnitConversions_Units1", "Unit").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<UnitEntity> Unit1Reference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UnitEntity>("ObjectsModel.FK_UnitConversions_Units1", "Unit");
            }
            set
            {
                // The same null rule as UnitReference applies: null leaves the reference
                // untouched.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<UnitEntity>("ObjectsModel.FK_UnitConversions_Units1", "Unit", value);
                }
            }
        }
    }
}
