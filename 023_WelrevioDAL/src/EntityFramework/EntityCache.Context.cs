/*
 * Exposes the object repository database as one Entity Framework ObjectContext bound to the
 * ObjectsEntities container. Typed ObjectSet properties give query access to each entity set,
 * AddTo methods queue new entities for insertion, and three wrappers call stored procedures by
 * function-import name. Each ObjectSet is created on first read and then cached for the life of
 * the context, so all queries through one context share its tracked objects. Added entities become
 * rows only when the caller later runs SaveChanges. The stored procedure wrappers run on the
 * database as soon as they are called and don't save those pending changes.
 */
namespace Welrevio.DAL.EntityFramework
{
    using System;
    using System.Data.Objects;
    using System.Data.EntityClient;
    
    /// <summary>
    /// One instance is a unit of work: it tracks every entity it loads or is given until it is
    /// disposed. Create a short-lived instance per operation and dispose it, because an
    /// ObjectContext holds a connection and a growing cache of entities.
    /// </summary>
    public class ObjectsEntities : ObjectContext
    {
        /// <summary>
        /// Backing fields for the set properties below. Each stays null until its property is first
        /// read, so a context that touches only one or two sets never builds the others.
        /// </summary>
        private ObjectSet<ObjectPropertyValueEntity> _ObjectPropertyValueEntities;
        private ObjectSet<ApplicationEntity> _ApplicationEntities;
        private ObjectSet<ArchivedObjectPropertyEntity> _ArchivedObjectPropertyEntities;
        private ObjectSet<LanguageEntity> _LanguageEntities;
        private ObjectSet<PropertyDefinitionRuleEntity> _PropertyDefinitionRuleEntities;
        private ObjectSet<SystemTypeEntity> _SystemTypeEntities;
        private ObjectSet<SystemTypeSettingEntity> _SystemTypeSettingEntities;
        private ObjectSet<ObjectTypePropertyEntity> _ObjectTypePropertyEntities;
        private ObjectSet<PropertyDefinitionsValueSetEntity> _PropertyDefinitionsValueSetEntities;
        private ObjectSet<UnitConversionEntity> _UnitConversionEntities;
        private ObjectSet<UnitEntity> _UnitEntities;
        private ObjectSet<PropertyDefinitionEntity> _PropertyDefinitionEntities;
        private ObjectSet<Version> _Versions;
        private ObjectSet<LookupTimeZoneBiasEntity> _LookupTimeZoneBiasEntities;
        private ObjectSet<TimeZoneEntity> _TimeZoneEntities;
        private ObjectSet<ArchiveDatabaseEntity> _ArchiveDatabaseEntities;
        private ObjectSet<IconEntity> _IconEntities;
        private ObjectSet<ObjectInstanceEntity> _ObjectInstanceEntities;
        private ObjectSet<ObjectTypeEntity> _ObjectTypeEntities;
        private ObjectSet<TextLocalizationEntity> _TextLocalizationEntities;
        private ObjectSet<ObjectLocalizationEntity> _ObjectLocalizationEntities;
        private ObjectSet<ObjectInstanceReferenceEntity> _ObjectInstanceReferenceEntities;
        private ObjectSet<ObjectTypeReferenceEntity> _ObjectTypeReferenceEntities;

        /// <summary>
        /// Reads the connection string named ObjectsEntities from the application configuration
        /// file and fails if that entry is missing. The second argument makes ObjectsEntities the
        /// default container, so the unqualified set names used below resolve against it.
        /// </summary>
        public ObjectsEntities()
            : base("name=ObjectsEntities", "ObjectsEntities")
        {
            // All three constructors turn lazy loading on. Without it, navigation collections such
            // as ApplicationEntity.Units stay empty on an attached entity until the caller loads
            // them explicitly with Load or Include.
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Takes a full entity connection string, with metadata and provider parts, instead of a
        /// configuration entry name. The default container is the same as in the parameterless
        /// constructor.
        /// </summary>
        public ObjectsEntities(string connectionString)
            : base(connectionString, "ObjectsEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Uses a connection the caller already built. The context doesn't take ownership of it, so
        /// the caller must dispose it after the context is done.
        /// </summary>
        public ObjectsEntities(EntityConnection connection)
            : base(connection, "ObjectsEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Every set property follows the same pattern: on first read it asks the base context for
        /// the ObjectSet by entity set name, then returns that cached instance on every later read.
        /// </summary>
        public ObjectSet<ObjectPropertyValueEntity> ObjectPropertyValueEntities
        {
            get
            {
                // The null check and assignment aren't synchronized. A second thread reading at
                // the same moment could build a second ObjectSet, and the ObjectContext itself
                // isn't built for concurrent use either, so each context belongs to one thread.
                if ((this._ObjectPropertyValueEntities == null))
                {
                    // The string must equal the entity set name in the ObjectsEntities container
                    // exactly. CreateObjectSet throws at run time, not at compile time, if the
                    // name and the entity type don't match a set in the model.
                    this._ObjectPropertyValueEntities = base.CreateObjectSet<ObjectPropertyValueEntity>("ObjectPropertyValueEntities");
                }
                return this._ObjectPropertyValueEntities;
            }
        }
    
        public ObjectSet<ApplicationEntity> ApplicationEntities
        {
            get
            {
                if ((this._ApplicationEntities == null))
                {
                    this._ApplicationEntities = base.CreateObjectSet<ApplicationEntity>("ApplicationEntities");
                }
                return this._ApplicationEntities;
            }
        }
    
        public ObjectSet<ArchivedObjectPropertyEntity> ArchivedObjectPropertyEntities
        {
            get
            {
                if ((this._ArchivedObjectPropertyEntities == null))
                {
                    this._ArchivedObjectPropertyEntities = base.CreateObjectSet<ArchivedObjectPropertyEntity>("ArchivedObjectPropertyEntities");
                }
                return this._ArchivedObjectPropertyEntities;
            }
        }
    
        public ObjectSet<LanguageEntity> LanguageEntities
        {
            get
            {
                if ((this._LanguageEntities == null))
                {
                    this._LanguageEntities = base.CreateObjectSet<LanguageEntity>("LanguageEntities");
                }
                return this._LanguageEntities;
            }
        }
    
        public ObjectSet<PropertyDefinitionRuleEntity> PropertyDefinitionRuleEntities
        {
            get
            {
                if ((this._PropertyDefinitionRuleEntities == null))
                {
                    this._PropertyDefinitionRuleEntities = base.CreateObjectSet<PropertyDefinitionRuleEntity>("PropertyDefinitionRuleEntities");
                }
                return this._PropertyDefinitionRuleEntities;
            }
        }
    
        public ObjectSet<SystemTypeEntity> SystemTypeEntities
        {
            get
            {
                if ((this._SystemTypeEntities == null))
                {
                    this._SystemTypeEntities = base.CreateObjectSet<SystemTypeEntity>("SystemTypeEntities");
                }
                return this._SystemTypeEntities;
            }
        }
    
        public ObjectSet<SystemTypeSettingEntity> SystemTypeSettingEntities
        {
            get
            {
                if ((this._SystemTypeSettingEntities == null))
                {
                    this._SystemTypeSettingEntities = base.CreateObjectSet<SystemTypeSettingEntity>("SystemTypeSettingEntities");
                }
                return this._SystemTypeSettingEntities;
            }
        }
    
        public ObjectSet<ObjectTypePropertyEntity> ObjectTypePropertyEntities
        {
            get
            {
                if ((this._ObjectTypePropertyEntities == null))
                {
                    this._ObjectTypePropertyEntities = base.CreateObjectSet<ObjectTypePropertyEntity>("ObjectTypePropertyEntities");
                }
                return this._ObjectTypePropertyEntities;
            }
        }
    
        public ObjectSet<PropertyDefinitionsValueSetEntity> PropertyDefinitionsValueSetEntities
        {
            get
            {
                if ((this._PropertyDefinitionsValueSetEntities == null))
                {
                    this._PropertyDefinitionsValueSetEntities = base.CreateObjectSet<PropertyDefinitionsValueSetEntity>("PropertyDefinitionsValueSetEntities");
                }
                return this._PropertyDefinitionsValueSetEntities;
            }
        }
    
        public ObjectSet<UnitConversionEntity> UnitConversionEntities
        {
            get
            {
                if ((this._UnitConversionEntities == null))
                {
                    this._UnitConversionEntities = base.CreateObjectSet<UnitConversionEntity>("UnitConversionEntities");
                }
                return this._UnitConversionEntities;
            }
        }
    
        public ObjectSet<UnitEntity> UnitEntities
        {
            get
            {
                if ((this._UnitEntities == null))
                {
                    this._UnitEntities = base.CreateObjectSet<UnitEntity>("UnitEntities");
                }
                return this._UnitEntities;
            }
        }
    
        public ObjectSet<PropertyDefinitionEntity> PropertyDefinitionEntities
        {
            get
            {
                if ((this._PropertyDefinitionEntities == null))
                {
                    this._PropertyDefinitionEntities = base.CreateObjectSet<PropertyDefinitionEntity>("PropertyDefinitionEntities");
                }
                return this._PropertyDefinitionEntities;
            }
        }
    
        public ObjectSet<Version> Versions
        {
            get
            {
                if ((this._Versions == null))
                {
                    // Unlike the other sets, this set name has no Entities suffix. The string
                    // still has to match the container's set name exactly, so it can't be renamed
                    // to follow the others.
                    this._Versions = base.CreateObjectSet<Version>("Versions");
                }
                return this._Versions;
            }
        }
    
        public ObjectSet<LookupTimeZoneBiasEntity> LookupTimeZoneBiasEntities
        {
            get
            {
                if ((this._LookupTimeZoneBiasEntities == null))
                {
                    this._LookupTimeZoneBiasEntities = base.CreateObjectSet<LookupTimeZoneBiasEntity>("LookupTimeZoneBiasEntities");
                }
                return this._LookupTimeZoneBiasEntities;
            }
        }
    
        public ObjectSet<TimeZoneEntity> TimeZoneEntities
        {
            get
            {
                if ((this._TimeZoneEntities == null))
                {
                    this._TimeZoneEntities = base.CreateObjectSet<TimeZoneEntity>("TimeZoneEntities");
                }
                return this._TimeZoneEntities;
            }
        }
    
        public ObjectSet<ArchiveDatabaseEntity> ArchiveDatabaseEntities
        {
            get
            {
                if ((this._ArchiveDatabaseEntities == null))
                {
                    this._ArchiveDatabaseEntities = base.CreateObjectSet<ArchiveDatabaseEntity>("ArchiveDatabaseEntities");
                }
                return this._ArchiveDatabaseEntities;
            }
        }
    
        public ObjectSet<IconEntity> IconEntities
        {
            get
            {
                if ((this._IconEntities == null))
                {
                    this._IconEntities = base.CreateObjectSet<IconEntity>("IconEntities");
                }
                return this._IconEntities;
            }
        }
    
        public ObjectSet<ObjectInstanceEntity> ObjectInstanceEntities
        {
            get
            {
                if ((this._ObjectInstanceEntities == null))
                {
                    this._ObjectInstanceEntities = base.CreateObjectSet<ObjectInstanceEntity>("ObjectInstanceEntities");
                }
                return this._ObjectInstanceEntities;
            }
        }
    
        public ObjectSet<ObjectTypeEntity> ObjectTypeEntities
        {
            get
            {
                if ((this._ObjectTypeEntities == null))
                {
                    this._ObjectTypeEntities = base.CreateObjectSet<ObjectTypeEntity>("ObjectTypeEntities");
                }
                return this._ObjectTypeEntities;
            }
        }
    
        public ObjectSet<TextLocalizationEntity> TextLocalizationEntities
        {
            get
            {
                if ((this._TextLocalizationEntities == null))
                {
                    this._TextLocalizationEntities = base.CreateObjectSet<TextLocalizationEntity>("TextLocalizationEntities");
                }
                return this._TextLocalizationEntities;
            }
        }
    
        public ObjectSet<ObjectLocalizationEntity> ObjectLocalizationEntities
        {
            get
            {
                if ((this._ObjectLocalizationEntities == null))
                {
                    this._ObjectLocalizationEntities = base.CreateObjectSet<ObjectLocalizationEntity>("ObjectLocalizationEntities");
                }
                return this._ObjectLocalizationEntities;
            }
        }
    
        public ObjectSet<ObjectInstanceReferenceEntity> ObjectInstanceReferenceEntities
        {
            get
            {
                if ((this._ObjectInstanceReferenceEntities == null))
                {
                    this._ObjectInstanceReferenceEntities = base.CreateObjectSet<ObjectInstanceReferenceEntity>("ObjectInstanceReferenceEntities");
                }
                return this._ObjectInstanceReferenceEntities;
            }
        }
    
        public ObjectSet<ObjectTypeReferenceEntity> ObjectTypeReferenceEntities
        {
            get
            {
                if ((this._ObjectTypeReferenceEntities == null))
                {
                    this._ObjectTypeReferenceEntities = base.CreateObjectSet<ObjectTypeReferenceEntity>("ObjectTypeReferenceEntities");
                }
                return this._ObjectTypeReferenceEntities;
            }
        }

        /// <summary>
        /// Each AddTo method marks the given entity as Added in the named set. Nothing reaches the
        /// database until SaveChanges runs, and then the entity's key properties are filled from
        /// the database if the model generates them.
        /// </summary>
        public void AddToObjectPropertyValueEntities(ObjectPropertyValueEntity objectPropertyValueEntity)
        {
            // AddObject also pulls in any detached entities reachable through the new entity's
            // navigation properties. Adding an ApplicationEntity whose Units collection holds new
            // UnitEntity objects therefore inserts those units too on the next SaveChanges.
            base.AddObject("ObjectPropertyValueEntities", objectPropertyValueEntity);
        }

        public void AddToApplicationEntities(ApplicationEntity applicationEntity)
        {
            base.AddObject("ApplicationEntities", applicationEntity);
        }

        public void AddToArchivedObjectPropertyEntities(ArchivedObjectPropertyEntity archivedObjectPropertyEntity)
        {
            base.AddObject("ArchivedObjectPropertyEntities", archivedObjectPropertyEntity);
        }

        public void AddToLanguageEntities(LanguageEntity languageEntity)
        {
            base.AddObject("LanguageEntities", languageEntity);
        }

        public void AddToPropertyDefinitionRuleEntities(PropertyDefinitionRuleEntity propertyDefinitionRuleEntity)
        {
            base.AddObject("PropertyDefinitionRuleEntities", propertyDefinitionRuleEntity);
        }

        public void AddToSystemTypeEntities(SystemTypeEntity systemTypeEntity)
        {
            base.AddObject("SystemTypeEntities", systemTypeEntity);
        }

        public void AddToSystemTypeSettingEntities(SystemTypeSettingEntity systemTypeSettingEntity)
        {
            base.AddObject("SystemTypeSettingEntities", systemTypeSettingEntity);
        }

        public void AddToObjectTypePropertyEntities(ObjectTypePropertyEntity objectTypePropertyEntity)
        {
            base.AddObject("ObjectTypePropertyEntities", objectTypePropertyEntity);
        }

        public void AddToPropertyDefinitionsValueSetEntities(PropertyDefinitionsValueSetEntity propertyDefinitionsValueSetEntity)
        {
            base.AddObject("PropertyDefinitionsValueSetEntities", propertyDefinitionsValueSetEntity);
        }

        public void AddToUnitConversionEntities(UnitConversionEntity unitConversionEntity)
        {
            base.AddObject("UnitConversionEntities", unitConversionEntity);
        }

        public void AddToUnitEntities(UnitEntity unitEntity)
        {
            base.AddObject("UnitEntities", unitEntity);
        }

        public void AddToPropertyDefinitionEntities(PropertyDefinitionEntity propertyDefinitionEntity)
        {
            base.AddObject("PropertyDefinitionEntities", propertyDefinitionEntity);
        }

        public void AddToVersions(Version version)
        {
            base.AddObject("Versions", version);
        }

        public void AddToLookupTimeZoneBiasEntities(LookupTimeZoneBiasEntity lookupTimeZoneBiasEntity)
        {
            base.AddObject("LookupTimeZoneBiasEntities", lookupTimeZoneBiasEntity);
        }

        public void AddToTimeZoneEntities(TimeZoneEntity timeZoneEntity)
        {
            base.AddObject("TimeZoneEntities", timeZoneEntity);
        }

        public void AddToArchiveDatabaseEntities(ArchiveDatabaseEntity archiveDatabaseEntity)
        {
            base.AddObject("ArchiveDatabaseEntities", archiveDatabaseEntity);
        }

        public void AddToIconEntities(IconEntity iconEntity)
        {
            base.AddObject("IconEntities", iconEntity);
        }

        public void AddToObjectInstanceEntities(ObjectInstanceEntity objectInstanceEntity)
        {
            base.AddObject("ObjectInstanceEntities", objectInstanceEntity);
        }

        public void AddToObjectTypeEntities(ObjectTypeEntity objectTypeEntity)
        {
            base.AddObject("ObjectTypeEntities", objectTypeEntity);
        }

        public void AddToTextLocalizationEntities(TextLocalizationEntity textLocalizationEntity)
        {
            base.AddObject("TextLocalizationEntities", textLocalizationEntity);
        }

        public void AddToObjectLocalizationEntities(ObjectLocalizationEntity objectLocalizationEntity)
        {
            base.AddObject("ObjectLocalizationEntities", objectLocalizationEntity);
        }

        public void AddToObjectInstanceReferenceEntities(ObjectInstanceReferenceEntity objectInstanceReferenceEntity)
        {
            base.AddObject("ObjectInstanceReferenceEntities", objectInstanceReferenceEntity);
        }

        public void AddToObjectTypeReferenceEntities(ObjectTypeReferenceEntity objectTypeReferenceEntity)
        {
            base.AddObject("ObjectTypeReferenceEntities", objectTypeReferenceEntity);
        }

        public ObjectResult<Nullable<decimal>> InsertSystemObjectType(Nullable<int> iD, string name, string description, Nullable<int> applicationID, Nullable<bool> @sealed)
        {
            // Each argument goes through the same two-way choice. A supplied value becomes a
            // parameter holding that value. A null becomes a parameter that only states its type,
            // which is sent to the database as a null of that type. For example,
            // InsertSystemObjectType(null, "Pump", null, 3, false) sends ID as a null int, Name as
            // "Pump", Description as a null string, ApplicationID as 3 and Sealed as false.
            ObjectParameter iDParameter;
            if (iD.HasValue)
            {
                iDParameter = new ObjectParameter("ID", iD);
            }
            else
            {
                // The typeof argument is needed because a null value carries no type, and the
                // provider must still declare the parameter with the int type the function import
                // expects.
                iDParameter = new ObjectParameter("ID", typeof(int));
            }
    
            ObjectParameter nameParameter;
            // Strings are reference types, so the null test here is name != null rather than
            // HasValue. An empty string is not null and is sent as a value.
            if (name != null)
            {
                nameParameter = new ObjectParameter("Name", name);
            }
            else
            {
                nameParameter = new ObjectParameter("Name", typeof(string));
            }
    
            ObjectParameter descriptionParameter;
            if (description != null)
            {
                descriptionParameter = new ObjectParameter("Description", description);
            }
            else
            {
                descriptionParameter = new ObjectParameter("Description", typeof(string));
            }
    
            ObjectParameter applicationIDParameter;
            if (applicationID.HasValue)
            {
                applicationIDParameter = new ObjectParameter("ApplicationID", applicationID);
            }
            else
            {
                applicationIDParameter = new ObjectParameter("ApplicationID", typeof(int));
            }
    
            ObjectParameter sealedParameter;
            if (@sealed.HasValue)
            {
                sealedParameter = new ObjectParameter("Sealed", @sealed);
            }
            else
            {
                sealedParameter = new ObjectParameter("Sealed", typeof(bool));
            }
    
            // ExecuteFunction runs the procedure immediately and returns an ObjectResult that can
            // be enumerated only once; a second enumeration throws. Its open reader occupies the
            // connection until the caller finishes or disposes the result, so read it before
            // issuing another command on the same context.
            return base.ExecuteFunction<Nullable<decimal>>("InsertSystemObjectType", iDParameter, nameParameter, descriptionParameter, applicationIDParameter, sealedParameter);
        }

        /// <summary>
        /// Runs the ValidateObjectTypeHierarchy procedure for a reference and parent object type
        /// pair. The method itself never interprets the outcome; the caller must read the nullable
        /// int rows to get it. A null ID is passed as a typed null int in the same way as in the
        /// insert wrappers.
        /// </summary>
        public ObjectResult<Nullable<int>> ValidateObjectTypeHierarchy(Nullable<int> referenceObjectTypeID, Nullable<int> parentObjectTypeID)
        {
            ObjectParameter referenceObjectTypeIDParameter;
            if (referenceObjectTypeID.HasValue)
            {
                referenceObjectTypeIDParameter = new ObjectParameter("ReferenceObjectTypeID", referenceObjectTypeID);
            }
            else
            {
                referenceObjectTypeIDParameter = new ObjectParameter("ReferenceObjectTypeID", typeof(int));
            }
    
            ObjectParameter parentObjectTypeIDParameter;
            if (parentObjectTypeID.HasValue)
            {
                parentObjectTypeIDParameter = new ObjectParameter("ParentObjectTypeID", parentObjectTypeID);
            }
            else
            {
                parentObjectTypeIDParameter = new ObjectParameter("ParentObjectTypeID", typeof(int));
            }
    
            // Nothing on this path adds or changes tracked entities, so calling it while unsaved
            // changes are pending neither saves nor discards them.
            return base.ExecuteFunction<Nullable<int>>("ValidateObjectTypeHierarchy", referenceObjectTypeIDParameter, parentObjectTypeIDParameter);
        }

        /// <summary>
        /// Calls InsertSystemProperty with the same null handling as InsertSystemObjectType, and
        /// returns nullable decimal rows. For example, InsertSystemProperty(null, "Speed", null, 4,
        /// null) sends ID as a null int, Name as "Speed", Description as a null string, TypeID as 4
        /// and UnitID as a null int.
        /// </summary>
        public ObjectResult<Nullable<decimal>> InsertSystemProperty(Nullable<int> iD, string name, string description, Nullable<int> typeID, Nullable<int> unitID)
        {
            ObjectParameter iDParameter;
            if (iD.HasValue)
            {
                iDParameter = new ObjectParameter("ID", iD);
            }
            else
            {
                iDParameter = new ObjectParameter("ID", typeof(int));
            }
    
            ObjectParameter nameParameter;
            if (name != null)
            {
                nameParameter = new ObjectParameter("Name", name);
            }
            else
            {
                nameParameter = new ObjectParameter("Name", typeof(string));
            }
    
            ObjectParameter descriptionParameter;
            if (description != null)
            {
                descriptionParameter = new ObjectParameter("Description", description);
            }
            else
            {
                descriptionParameter = new ObjectParameter("Description", typeof(string));
            }
    
            ObjectParameter typeIDParameter;
            if (typeID.HasValue)
            {
                typeIDParameter = new ObjectParameter("TypeID", typeID);
            }
            else
            {
                typeIDParameter = new ObjectParameter("TypeID", typeof(int));
            }
    
            ObjectParameter unitIDParameter;
            if (unitID.HasValue)
            {
                unitIDParameter = new ObjectParameter("UnitID", unitID);
            }
            else
            {
                // A property without a unit reaches this branch. UnitID is then sent as a typed
                // null int rather than being left out, so the procedure always receives all five
                // parameters.
                unitIDParameter = new ObjectParameter("UnitID", typeof(int));
            }
    
            return base.ExecuteFunction<Nullable<decimal>>("InsertSystemProperty", iDParameter, nameParameter, descriptionParameter, typeIDParameter, unitIDParameter);
        }

        /// <summary>
        /// Calls InsertObjectTypeReference with a parent and a referenced object type ID, plus
        /// collection flag, order and name values. The result rows are nullable decimals, as with
        /// the other insert wrappers.
        /// </summary>
        public ObjectResult<Nullable<decimal>> InsertObjectTypeReference(Nullable<int> iD, Nullable<int> parentObjectTypeID, Nullable<int> referenceObjectTypeID, Nullable<int> isCollection, Nullable<int> order, string name)
        {
            ObjectParameter iDParameter;
            if (iD.HasValue)
            {
                iDParameter = new ObjectParameter("ID", iD);
            }
            else
            {
                iDParameter = new ObjectParameter("ID", typeof(int));
            }
    
            ObjectParameter parentObjectTypeIDParameter;
            if (parentObjectTypeID.HasValue)
            {
                parentObjectTypeIDParameter = new ObjectParameter("ParentObjectTypeID", parentObjectTypeID);
            }
            else
            {
                parentObjectTypeIDParameter = new ObjectParameter("ParentObjectTypeID", typeof(int));
            }
    
            ObjectParameter referenceObjectTypeIDParameter;
            if (referenceObjectTypeID.HasValue)
            {
                referenceObjectTypeIDParameter = new ObjectParameter("ReferenceObjectTypeID", referenceObjectTypeID);
            }
            else
            {
                referenceObjectTypeIDParameter = new ObjectParameter("ReferenceObjectTypeID", typeof(int));
            }
    
            // The collection flag is an int here, not a bool. Callers must pass the integer value
            // the procedure expects, and null is sent as a typed null int.
            ObjectParameter isCollectionParameter;
            if (isCollection.HasValue)
            {
                isCollectionParameter = new ObjectParameter("IsCollection", isCollection);
            }
            else
            {
                isCollectionParameter = new ObjectParameter("IsCollection", typeof(int));
            }
    
            ObjectParameter orderParameter;
            if (order.HasValue)
            {
                orderParameter = new ObjectParameter("Order", order);
            }
            else
            {
                orderParameter = new ObjectParameter("Order", typeof(int));
            }
    
            ObjectParameter nameParameter;
            if (name != null)
            {
                nameParameter = new ObjectParameter("Name", name);
            }
            else
            {
                nameParameter = new ObjectParameter("Name", typeof(string));
            }
    
            // Six parameters are passed to the function import. Each parameter name built above
            // must match the function import's parameter names in the model, or the call fails at
            // run time.
            return base.ExecuteFunction<Nullable<decimal>>("InsertObjectTypeReference", iDParameter, parentObjectTypeIDParameter, referenceObjectTypeIDParameter, isCollectionParameter, orderParameter, nameParameter);
        }
    }
}
