/*
 * Converts between Entity Framework entity classes and Welrevio business objects in both
 * directions, with one Map overload per shape. Overloads that take an existing entity overwrite
 * its columns from the business object and return that same entity, several of them stamping
 * LastChange with the current UTC time. Overloads that take an entity build new business objects,
 * and some read names through navigation properties that must be loaded when they run. Collection
 * overloads enumerate an IQueryable and pass each row to the single-row overload; some return null
 * when nothing matched, while others return an empty array. Object-type mapping reuses the
 * property-definition and reference mappers, and property values are regrouped from one row per
 * value into one object per instance and property.
 */
using System.Collections.Generic;
using System.Linq;
using Welrevio.BO.Applications;
using Welrevio.BO.Archiving;
using Welrevio.BO.Localization;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Units;
using Welrevio.Utilities;

namespace Welrevio.DAL.EntityFramework
{
    internal partial class Mapper
    {
        #region "Archive Database Recipe caches: archives, histories and records"

        /// <summary>
        /// Overwrites the columns of the caller-supplied entity and returns that same instance.
        /// LastChange is set to the current UTC time rather than copied from the business object,
        /// and the Type enum is stored as its integer value.
        /// </summary>
        internal static ArchiveDatabaseEntity Map(ArchiveDatabaseEntity entity, Welrevio.BO.Archiving.ArchiveDatabase archivedatabase)
        {
            entity.Deleted = archivedatabase.Deleted;
            entity.EndDate = archivedatabase.EndDate;
            entity.StartDate = archivedatabase.StartDate;
            entity.ParentID = archivedatabase.ParentID;
            entity.LastChange = System.DateTime.UtcNow;
            entity.Name = archivedatabase.Name;
            entity.ID = archivedatabase.ID;
            entity.Type = (int)archivedatabase.Type;

            return entity;
        }

        /// <summary>
        /// Builds a new ArchiveDatabase from one row. ObjectTypeID is set to a fixed value whatever
        /// the row holds, and Type is cast back from the stored integer to the ArchiveType enum.
        /// </summary>
        internal static Welrevio.BO.Archiving.ArchiveDatabase Map(ArchiveDatabaseEntity archivedatabaseEntity)
        {
            // A ParentID of -1 and a missing ParentID both come out as null, so a row with
            // ParentID -1 maps to null while 7 stays 7. Writing the object back through the
            // entity-bound overload therefore stores null, not -1.
            Welrevio.BO.Archiving.ArchiveDatabase archivedatabase = new Welrevio.BO.Archiving.ArchiveDatabase
            {
                ObjectTypeID = -50,
                Deleted = archivedatabaseEntity.Deleted,
                EndDate = archivedatabaseEntity.EndDate,
                StartDate = archivedatabaseEntity.StartDate,
                ParentID = archivedatabaseEntity.ParentID == -1 || !archivedatabaseEntity.ParentID.HasValue ? (int?)null : archivedatabaseEntity.ParentID,
                LastChange = archivedatabaseEntity.LastChange,
                Name = archivedatabaseEntity.Name,
                ID = archivedatabaseEntity.ID,
                Type = (Welrevio.BO.Archiving.ArchiveDatabase.ArchiveType)archivedatabaseEntity.Type
            };

            return archivedatabase;
        }

        /// <summary>
        /// Enumerating the IQueryable runs the query, and each row goes through the single-row
        /// overload above.
        /// </summary>
        internal static Welrevio.BO.Archiving.ArchiveDatabase[] Map(IQueryable<ArchiveDatabaseEntity> archivedatabases)
        {
            List<Welrevio.BO.Archiving.ArchiveDatabase> archivedatabaseList = new List<Welrevio.BO.Archiving.ArchiveDatabase>();

            foreach (ArchiveDatabaseEntity archivedatabase in archivedatabases)
            {
                archivedatabaseList.Add(Map(archivedatabase));
            }

            // Returns null rather than an empty array when no rows matched, so callers have to
            // check for null before indexing.
            return archivedatabaseList.Any() ? archivedatabaseList.ToArray() : null;
        }

        #endregion "Archive Database Recipe caches: archives, histories and records"

        #region "Property Definitions and Value Sets"

        /// <summary>
        /// Copies a Property Definition business object, its value sets and its rule into the entity.
        /// </summary>
        /// <param name="property">Property Definition Business Object</param>
        internal static void Map(Welrevio.BO.Property.PropertyDefinition property, ref PropertyDefinitionEntity propertyDefinitionEntity)
        {
            propertyDefinitionEntity.ID = property.ID;
            propertyDefinitionEntity.TypeID = (int)property.TypeID;
            propertyDefinitionEntity.Name = property.Name;
            propertyDefinitionEntity.Description = property.Description;
            // The stored LastChange is the time of this mapping, not the business object's
            // LastChange.
            propertyDefinitionEntity.LastChange = System.DateTime.UtcNow;
            // Deleted is reset to false whatever the business object says, so a definition mapped
            // with Deleted true is stored as not deleted.
            propertyDefinitionEntity.Deleted = false;
            propertyDefinitionEntity.UnitID = property.UnitID;
            // Clearing first makes the value sets replace the stored ones instead of piling up;
            // without it, every save would append another copy of each value.
            propertyDefinitionEntity.PropertyDefinitionsValueSets.Clear();
            // Each value is stored through ToString, so an integer 5 is saved as "5" and comes
            // back from the entity-to-object overload as the string "5". ValueSets must not be
            // null, or the foreach throws a NullReferenceException.
            foreach (var valueSet in property.ValueSets)
            {
                propertyDefinitionEntity.PropertyDefinitionsValueSets.Add(new PropertyDefinitionsValueSetEntity
                {
                    Value = valueSet.ToString()
                });
            }
            {
                // The rule association is rebuilt on every call, and a business object with a null
                // Rule clears the stored rule by assigning null.
                PropertyDefinitionRuleEntity ruleEntity = null;
                if (property.Rule != null)
                {
                    ruleEntity = new PropertyDefinitionRuleEntity
                    {
                        Min = property.Rule.Min,
                        Max = property.Rule.Max,
                        Length = property.Rule.Length,
                        Pattern = property.Rule.Pattern
                    };
                }
                propertyDefinitionEntity.PropertyDefinitionsRules = ruleEntity;
            }
        }

        /// <summary>
        /// Builds a new PropertyDefinition whose ValueSets list holds the stored strings as
        /// objects, whatever type they had before they were saved.
        /// </summary>
        internal static Welrevio.BO.Property.PropertyDefinition Map(PropertyDefinitionEntity property)
        {
            List<object> listValueSets = new List<object>();
            foreach (var valueSet in property.PropertyDefinitionsValueSets)
            {
                listValueSets.Add(valueSet.Value);
            }

            Welrevio.BO.Property.PropertyDefinitionRule rule = null;
            {
                // A rule object is created only when the row has an associated rule row; otherwise
                // Rule stays null.
                if (property.PropertyDefinitionsRules != null)
                {
                    rule = new Welrevio.BO.Property.PropertyDefinitionRule(property.PropertyDefinitionsRules.Min, property.PropertyDefinitionsRules.Max, property.PropertyDefinitionsRules.Length, property.PropertyDefinitionsRules.Pattern);
                }

                Welrevio.BO.Property.PropertyDefinition propertyDefinition = new BO.Property.PropertyDefinition
                {
                    ID = property.ID,
                    TypeID = (BO.Property.PropertyTypeID)property.TypeID,
                    Name = property.Name,
                    Description = property.Description,
                    LastChange = property.LastChange,
                    ValueSets = listValueSets,
                    Deleted = property.Deleted,
                    UnitID = property.UnitID,
                    Rule = rule
                };
                return propertyDefinition;
            }
        }

        /// <summary>
        /// Repeats the single-entity mapping inline for each row, so a change to one copy has to be
        /// mirrored in the other. Returns an empty array when no rows matched.
        /// </summary>
        internal static Welrevio.BO.Property.PropertyDefinition[] Map(IQueryable<PropertyDefinitionEntity> propertyDefinitionsEntity)
        {
            List<Welrevio.BO.Property.PropertyDefinition> listProperties = new List<Welrevio.BO.Property.PropertyDefinition>();

            foreach (PropertyDefinitionEntity property in propertyDefinitionsEntity)
            {
                List<object> listValueSets = new List<object>();
                foreach (var valueSet in property.PropertyDefinitionsValueSets)
                {
                    listValueSets.Add(valueSet.Value);
                }

                Welrevio.BO.Property.PropertyDefinitionRule rule = null;
                if (property.PropertyDefinitionsRules != null)
                {
                    rule = new Welrevio.BO.Property.PropertyDefinitionRule(property.PropertyDefinitionsRules.Min, property.PropertyDefinitionsRules.Max, property.PropertyDefinitionsRules.Length, property.PropertyDefinitionsRules.Pattern);
                }

                listProperties.Add(new Welrevio.BO.Property.PropertyDefinition
                {
                    ID = property.ID,
                    TypeID = (BO.Property.PropertyTypeID)property.TypeID,
                    Name = property.Name,
                    Description = property.Description,
                    LastChange = property.LastChange,
                    ValueSets = listValueSets,
                    Deleted = property.Deleted,
                    UnitID = property.UnitID,
                    Rule = rule
                });
            }

            return listProperties.ToArray();
        }
        #endregion "Property Definitions and Value Sets"

        #region "Object Types, Properties and References"

        #region "Object Types"

        /// <summary>
        /// Overwrites the entity from an ObjectTypeGrid, forces Deleted to false and stamps
        /// LastChange with the current UTC time. IconID is not written here, although the
        /// entity-to-object overload reads it.
        /// </summary>
        internal static ObjectTypeEntity Map(ObjectTypeEntity entity, ObjectTypeGrid objectType)
        {
            entity.ID = objectType.ID;
            entity.Name = objectType.Name;
            entity.Description = objectType.Description;
            entity.ApplicationID = objectType.ApplicationID;
            entity.LastChange = System.DateTime.UtcNow;
            entity.Deleted = false;
            entity.Sealed = objectType.Sealed;

            return entity;
        }

        /// <summary>
        /// Assembles an ObjectType from the entity and its related rows, reusing the
        /// property-definition and reference mappers. ObjectTypeProperties, each one's
        /// PropertyDefinition, both reference collections and each reference's
        /// ChildReferenceObjectType must be loaded or loadable when this runs.
        /// </summary>
        internal static Welrevio.BO.Objects.ObjectType Map(ObjectTypeEntity objectType)
        {
            List<Welrevio.BO.Property.PropertyDefinition> properties = new List<BO.Property.PropertyDefinition>();
            List<Welrevio.BO.Objects.ObjectTypeReference> parentTypes = new List<Welrevio.BO.Objects.ObjectTypeReference>();
            List<Welrevio.BO.Objects.ObjectTypeReference> childrenTypes = new List<Welrevio.BO.Objects.ObjectTypeReference>();

            // Sorting by Order sets the order of PropertyDefinitions; rows with Order 3, 1 and 2
            // give definitions in the order 1, 2, 3.
            foreach (ObjectTypePropertyEntity objectTypePropertyDefinition in objectType.ObjectTypeProperties.OrderBy(e => e.Order))
            {
                properties.Add(Map(objectTypePropertyDefinition.PropertyDefinition));
            }
            // Children and parents keep the order in which the navigation collections enumerate,
            // because no sort is applied to them.
            foreach (ObjectTypeReferenceEntity objectTypeReferenceEntity in objectType.ObjectTypeChildrenReferences)
            {
                childrenTypes.Add(Map(objectTypeReferenceEntity));
            }
            foreach (ObjectTypeReferenceEntity objectTypeReferenceEntity in objectType.ObjectTypeParentsReferences)
            {
                parentTypes.Add(Map(objectTypeReferenceEntity));
            }

            Welrevio.BO.Objects.ObjectType result = new ObjectType
            {
                ID = objectType.ID,
                Name = objectType.Name,
                Description = objectType.Description,
                ApplicationID = objectType.ApplicationID,
                IconID = objectType.IconID,
                LastChange = objectType.LastChange,
                Sealed = objectType.Sealed,
                PropertyDefinitions = properties,
                Children = childrenTypes,
                Parents = parentTypes,
                Deleted = objectType.Deleted
            };

            return result;
        }

        /// <summary>
        /// Count() and the foreach each evaluate the query, and the array is sized from the count.
        /// No rows gives an empty array rather than null.
        /// </summary>
        internal static Welrevio.BO.Objects.ObjectType[] Map(IQueryable<ObjectTypeEntity> objectTypeEntities)
        {
            Welrevio.BO.Objects.ObjectType[] objectTypes = new ObjectType[objectTypeEntities.Count()];
            int i = 0;
            foreach (ObjectTypeEntity objectTypeEntity in objectTypeEntities)
            {
                objectTypes[i] = Map(objectTypeEntity);
                i++;
            }
            return objectTypes;

        }

        #endregion "Object Types"

        #region "Object Type Properties"

        /// <summary>
        /// Same pattern as the object-type overload: the array is sized from Count(), then filled
        /// by position as the query is enumerated. No rows gives an empty array.
        /// </summary>
        internal static Welrevio.BO.Objects.ObjectTypeProperty[] Map(IQueryable<ObjectTypePropertyEntity> objectTypePropertyEntities)
        {
            Welrevio.BO.Objects.ObjectTypeProperty[] objectTypeProperties = new ObjectTypeProperty[objectTypePropertyEntities.Count()];
            int i = 0;
            foreach (ObjectTypePropertyEntity objectTypePropertyDefinitionEntity in objectTypePropertyEntities)
            {
                objectTypeProperties[i] = Map(objectTypePropertyDefinitionEntity);
                i++;
            }
            return objectTypeProperties;
        }

        /// <summary>
        /// Reads the unit and name through the PropertyDefinition navigation, so it must be loaded.
        /// A definition without a unit gives UnitID -1 and a null Unit name instead of failing.
        /// </summary>
        internal static Welrevio.BO.Objects.ObjectTypeProperty Map(ObjectTypePropertyEntity objectTypePropertyEntity)
        {
            return new Welrevio.BO.Objects.ObjectTypeProperty
            {
                PropertyDefinitionID = objectTypePropertyEntity.PropertyDefinitionID,
                UnitID = objectTypePropertyEntity.PropertyDefinition.UnitID.HasValue ? objectTypePropertyEntity.PropertyDefinition.UnitID.Value : -1,
                Unit = objectTypePropertyEntity.PropertyDefinition.Unit == null ? null : objectTypePropertyEntity.PropertyDefinition.Unit.Name,
                ParentObjectTypeID = objectTypePropertyEntity.ObjectTypeID,
                FavoriteOrder = objectTypePropertyEntity.Order,
                Name = objectTypePropertyEntity.PropertyDefinition.Name
            };
        }

        /// <summary>
        /// Creates a fresh entity holding only the two keys and the order. Navigation properties
        /// are left unset, so the definition and unit data on the business object are not carried
        /// over.
        /// </summary>
        internal static ObjectTypePropertyEntity Map(Welrevio.BO.Objects.ObjectTypeProperty objectTypeProperty)
        {
            return new ObjectTypePropertyEntity
                    {
                        PropertyDefinitionID = objectTypeProperty.PropertyDefinitionID,
                        ObjectTypeID = objectTypeProperty.ParentObjectTypeID,
                        Order = objectTypeProperty.FavoriteOrder
                    };
        }

        #endregion "Object Type Properties"

        #region "Object Type References"

        /// <summary>
        /// ReferenceObjectTypeName comes from the ChildReferenceObjectType navigation, which has to
        /// be loaded; the other fields are copied straight from the row.
        /// </summary>
        internal static Welrevio.BO.Objects.ObjectTypeReference Map(ObjectTypeReferenceEntity objectTypeReferenceEntity)
        {
            return new Welrevio.BO.Objects.ObjectTypeReference
            {
                ID = objectTypeReferenceEntity.ID,
                ParentObjectTypeID = objectTypeReferenceEntity.ParentObjectTypeID,
                ReferenceObjectTypeID = objectTypeReferenceEntity.ReferenceObjectTypeID,
                ReferenceObjectTypeName = objectTypeReferenceEntity.ChildReferenceObjectType.Name,
                IsCollection = objectTypeReferenceEntity.IsCollection,
                FavoriteOrder = objectTypeReferenceEntity.Order,
                Name = objectTypeReferenceEntity.Name
            };
        }

        /// <summary>
        /// Returns null rather than an empty array when the query yields no references.
        /// </summary>
        internal static Welrevio.BO.Objects.ObjectTypeReference[] Map(IQueryable<ObjectTypeReferenceEntity> objectTypeReferenceEntities)
        {
            List<Welrevio.BO.Objects.ObjectTypeReference> objectTypeReferenceList = new List<Welrevio.BO.Objects.ObjectTypeReference>();

            foreach (ObjectTypeReferenceEntity objectTypeReferenceEntity in objectTypeReferenceEntities)
            {
                objectTypeReferenceList.Add(Map(objectTypeReferenceEntity));
            }

            return objectTypeReferenceList.Any() ? objectTypeReferenceList.ToArray() : null;
        }

        /// <summary>
        /// Overwrites every stored field, including ID, from the business object and returns the
        /// same entity.
        /// </summary>
        internal static ObjectTypeReferenceEntity Map(ObjectTypeReferenceEntity entity, Welrevio.BO.Objects.ObjectTypeReference objectTypeReference)
        {
            entity.ID = objectTypeReference.ID;
            entity.ParentObjectTypeID = objectTypeReference.ParentObjectTypeID;
            entity.ReferenceObjectTypeID = objectTypeReference.ReferenceObjectTypeID;
            entity.IsCollection = objectTypeReference.IsCollection;
            entity.Order = objectTypeReference.FavoriteOrder;
            entity.Name = objectTypeReference.Name;
            return entity;
        }

        /// <summary>
        /// Copies the two instance keys, the type-reference key and the order; the entity's own ID
        /// is left untouched.
        /// </summary>
        internal static ObjectInstanceReferenceEntity Map(ObjectInstanceReferenceEntity entity, Welrevio.BO.Objects.ObjectInstanceReference objectInstanceReference)
        {
            entity.ParentObjectInstanceID = objectInstanceReference.ParentObjectInstanceID;
            entity.ObjectTypeReferenceID = objectInstanceReference.ObjectTypeReferenceID;
            entity.ReferenceObjectInstanceID = objectInstanceReference.ReferenceObjectInstanceID;
            entity.Order = objectInstanceReference.FavoriteOrder;
            return entity;
        }

        #endregion "Object Type References"

        #region "Object Instances references Categories and Applications"

        /// <summary>
        /// LastChange is stamped with the current UTC time, while Deleted is copied from the
        /// business object, unlike the object-type and property-definition overloads that force
        /// Deleted to false.
        /// </summary>
        internal static ObjectInstanceEntity Map(ObjectInstanceEntity entity, Welrevio.BO.Objects.ObjectInstanceBase objectInstance)
        {
            entity.ID = objectInstance.ID;
            entity.ObjectTypeID = objectInstance.ObjectTypeID;
            entity.ApplicationID = objectInstance.ApplicationID;
            entity.IconID = objectInstance.IconID;
            entity.Name = objectInstance.Name;
            entity.LastChange = System.DateTime.UtcNow;
            entity.Deleted = objectInstance.Deleted;
            entity.TimeZoneID = objectInstance.TimezoneID;

            return entity;
        }

        /// <summary>
        /// Fills the caller's array by position: the first row goes into slot 0, the next into slot
        /// 1, and so on. The array must have at least as many slots as the query returns rows, or
        /// an IndexOutOfRangeException is thrown. Slots beyond the row count are left as they were.
        /// </summary>
        internal static void Map(IQueryable<ObjectInstanceEntity> objectInstanceEntities, ref Welrevio.BO.Objects.ObjectInstance[] objectInstances)
        {
            int i = 0;
            foreach (ObjectInstanceEntity objectInstanceEntity in objectInstanceEntities)
            {
                // Passing the array slot by ref lets the callee put a new object into a slot that
                // held null.
                Map(objectInstanceEntity, ref objectInstances[i]);
                i++;
            }
        }

        /// <summary>
        /// Because the parameter is by ref, a null reference is replaced by a new
        /// ObjectInstanceBase that the caller sees; a non-null one is updated in place.
        /// </summary>
        internal static void Map(ObjectInstanceEntity objectInstanceEntity, ref Welrevio.BO.Objects.ObjectInstanceBase objectInstanceBase)
        {
            if (objectInstanceBase == null)
            {
                objectInstanceBase = new Welrevio.BO.Objects.ObjectInstanceBase();
            }

            objectInstanceBase.ID = objectInstanceEntity.ID;
            objectInstanceBase.ObjectTypeID = objectInstanceEntity.ObjectTypeID;
            objectInstanceBase.ApplicationID = objectInstanceEntity.ApplicationID;
            objectInstanceBase.IconID = objectInstanceEntity.IconID;
            objectInstanceBase.Name = objectInstanceEntity.Name;
            objectInstanceBase.LastChange = objectInstanceEntity.LastChange;
            objectInstanceBase.TimezoneID = objectInstanceEntity.TimeZoneID;
            objectInstanceBase.Deleted = objectInstanceEntity.Deleted;
        }

        internal static void Map(ObjectInstanceEntity objectInstanceEntity, ref Welrevio.BO.Objects.ObjectInstance objectInstance)
        {
            if (objectInstance == null)
            {
                objectInstance = new Welrevio.BO.Objects.ObjectInstance();
            }

            // By now objectInstance is not null, so the delegated overload writes the fields into
            // this same object instead of creating a new ObjectInstanceBase.
            Welrevio.BO.Objects.ObjectInstanceBase objectInstanceBase = objectInstance;
            Map(objectInstanceEntity, ref objectInstanceBase);
        }

        /// <summary>
        /// Same positional fill as the ObjectInstance array overload; the array needs at least one
        /// slot per row.
        /// </summary>
        internal static void Map(IQueryable<ObjectInstanceEntity> objectInstanceEntities, ref Welrevio.BO.Objects.ObjectInstanceBase[] objectInstanceBases)
        {
            int i = 0;
            foreach (ObjectInstanceEntity objectInstanceEntity in objectInstanceEntities)
            {
                Map(objectInstanceEntity, ref objectInstanceBases[i]);
                i++;
            }
        }

        /// <summary>
        /// Copies the same fields as the ObjectInstanceBase overload into a tree node, creating the
        /// node when the caller passes null.
        /// </summary>
        internal static void Map(ObjectInstanceEntity objectInstanceEntity, ref Welrevio.BO.Objects.ObjectInstanceTreeNode objectInstanceBase)
        {
            if (objectInstanceBase == null)
            {
                objectInstanceBase = new Welrevio.BO.Objects.ObjectInstanceTreeNode();
            }

            objectInstanceBase.ID = objectInstanceEntity.ID;
            objectInstanceBase.ObjectTypeID = objectInstanceEntity.ObjectTypeID;
            objectInstanceBase.ApplicationID = objectInstanceEntity.ApplicationID;
            objectInstanceBase.IconID = objectInstanceEntity.IconID;
            objectInstanceBase.Name = objectInstanceEntity.Name;
            objectInstanceBase.LastChange = objectInstanceEntity.LastChange;
            objectInstanceBase.TimezoneID = objectInstanceEntity.TimeZoneID;
            objectInstanceBase.Deleted = objectInstanceEntity.Deleted;
        }

        /// <summary>
        /// Positional fill for tree nodes; the array must be at least as long as the result set,
        /// and null slots receive new nodes.
        /// </summary>
        internal static void Map(IQueryable<ObjectInstanceEntity> objectInstanceEntities, ref Welrevio.BO.Objects.ObjectInstanceTreeNode[] objectInstanceBases)
        {
            int i = 0;
            foreach (ObjectInstanceEntity objectInstanceEntity in objectInstanceEntities)
            {
                Map(objectInstanceEntity, ref objectInstanceBases[i]);
                i++;
            }
        }

        #endregion "Object Instances references Categories and Applications"

        #region "Object Types, Properties and References"
        /// <summary>
        /// Writes value number i of objectPropertyValue into one row, so a property with three
        /// TimedValues needs three calls with i from 0 to 2. Index is first set to i and then
        /// replaced by the TimedValue's own Index.
        /// </summary>
        internal static ObjectPropertyValueEntity Map(ObjectPropertyValueEntity objectPropertyValueEntity, Welrevio.BO.Objects.ObjectPropertyValue objectPropertyValue, int i)
        {
            objectPropertyValueEntity.ObjectInstanceID = objectPropertyValue.ObjectInstanceID;
            objectPropertyValueEntity.PropertyDefinitionID = objectPropertyValue.PropertyDefinitionID;
            objectPropertyValueEntity.Index = i;

            // Reading .Value on a null LastChange throws an InvalidOperationException, so the
            // business object must carry a LastChange before it is mapped.
            objectPropertyValueEntity.LastChange = objectPropertyValue.LastChange.Value;

            // Exactly one of Value and StringValue is filled and the other is set to null, so a
            // reused row that changes between numeric and text keeps no stale value in the other
            // column.
            if (objectPropertyValue.IsNumerical())
            {
                Welrevio.BO.Objects.TimedValue tv = objectPropertyValue.Values[i];

                objectPropertyValueEntity.Index = tv.Index;
                objectPropertyValueEntity.Value = string.IsNullOrWhiteSpace(System.Convert.ToString(tv.Value)) ? (double?)null : System.Convert.ToDouble(tv.Value);
                objectPropertyValueEntity.TimestampGMT = tv.TimeStampGMT;
                objectPropertyValueEntity.StringValue = null;
            }
            else
            {
                Welrevio.BO.Objects.TimedValue tv = objectPropertyValue.Values[i];

                objectPropertyValueEntity.Value = null;
                objectPropertyValueEntity.Index = tv.Index;
                // Convert.ToString turns a null value into an empty string, so a null text value
                // is stored as "" rather than null.
                objectPropertyValueEntity.StringValue = System.Convert.ToString(tv.Value);
                objectPropertyValueEntity.TimestampGMT = tv.TimeStampGMT;
            }

            return objectPropertyValueEntity;
        }

        /// <summary>
        /// Regroups rows into one ObjectPropertyValue per pair of instance and property definition,
        /// adding one TimedValue per row in enumeration order. Rows (1,10,index 0,2.0), (1,10,index
        /// 1,3.0) and (2,10,index 0,5.0) give two objects: the first holds two values and the
        /// second holds one.
        /// </summary>
        internal static Welrevio.BO.Objects.ObjectPropertyValue[] Map(IQueryable<ObjectPropertyValueEntity> objectPropertyValueEntities)
        {
            List<Welrevio.BO.Objects.ObjectPropertyValue> objectPropertyValueList = new List<Welrevio.BO.Objects.ObjectPropertyValue>();

            int index;

            foreach (ObjectPropertyValueEntity objectPropertyValueEntity in objectPropertyValueEntities)
            {
                // Each row searches the groups built so far one by one, matching on both the
                // instance ID and the property-definition ID.
                index = objectPropertyValueList.FindIndex(p => p.ObjectInstanceID == objectPropertyValueEntity.ObjectInstanceID && p.PropertyDefinitionID == objectPropertyValueEntity.PropertyDefinitionID);

                if (index >= 0)
                {
                    // Keeps the latest LastChange seen in the group. When the group has no
                    // LastChange yet, the current time is used for the comparison, so only a row
                    // stamped in the future replaces it.
                    if ((objectPropertyValueList[index].LastChange ?? System.DateTime.UtcNow) < objectPropertyValueEntity.LastChange)
                    {
                        objectPropertyValueList[index].LastChange = objectPropertyValueEntity.LastChange;
                    }
                    // The numeric column wins when it is set; otherwise the text column is used,
                    // even when it is also null.
                    if (objectPropertyValueEntity.Value != null)
                    {
                        objectPropertyValueList[index].Values.Add(new Welrevio.BO.Objects.TimedValue(objectPropertyValueEntity.Index, objectPropertyValueEntity.Value,
                            objectPropertyValueEntity.TimestampGMT));
                    }
                    else
                    {
                        objectPropertyValueList[index].Values.Add(new Welrevio.BO.Objects.TimedValue(objectPropertyValueEntity.Index, objectPropertyValueEntity.StringValue,
                            objectPropertyValueEntity.TimestampGMT));
                    }
                }
                else
                {
                    // The first row of a pair starts its group through the constructor. A row
                    // where both columns are null starts nothing, so the next row for the same
                    // pair begins the group instead.
                    if (objectPropertyValueEntity.Value != null)
                    {
                        objectPropertyValueList.Add(new Welrevio.BO.Objects.ObjectPropertyValue(objectPropertyValueEntity.ObjectInstanceID, objectPropertyValueEntity.PropertyDefinitionID,
                            objectPropertyValueEntity.LastChange, objectPropertyValueEntity.TimestampGMT, objectPropertyValueEntity.Value ?? 0));
                    }
                    else if (objectPropertyValueEntity.StringValue != null)
                    {
                        objectPropertyValueList.Add(new Welrevio.BO.Objects.ObjectPropertyValue(objectPropertyValueEntity.ObjectInstanceID, objectPropertyValueEntity.PropertyDefinitionID,
                            objectPropertyValueEntity.LastChange, objectPropertyValueEntity.TimestampGMT, objectPropertyValueEntity.StringValue));
                    }
                }
            }

            return objectPropertyValueList.ToArray();
        }
        #endregion "Object Types, Properties and References"

        #endregion "Object Types, Properties and References"

        #region "Applications and Categories"

        /// <summary>
        /// Copies only ID, Name, Deleted and TimeZoneID; LastChange on the entity is left
        /// unchanged.
        /// </summary>
        internal static ApplicationEntity Map(ApplicationEntity entity, Welrevio.BO.Applications.Application application)
        {
            entity.ID = application.ID;
            entity.Name = application.Name;
            entity.Deleted = application.Deleted;
            entity.TimeZoneID = application.TimezoneID;
            return entity;
        }

        internal static Welrevio.BO.Applications.Application Map(ApplicationEntity application)
        {
            Welrevio.BO.Applications.Application applicationBO = new Welrevio.BO.Applications.Application
            {
                ID = application.ID,
                Name = application.Name,
                Deleted = application.Deleted,
                LastChange = application.LastChange,
                TimezoneID = application.TimeZoneID
            };

            return applicationBO;
        }

        /// <summary>
        /// Returns a List rather than an array, and null when no applications matched.
        /// </summary>
        internal static List<Welrevio.BO.Applications.Application> Map(IQueryable<ApplicationEntity> applications)
        {
            List<Welrevio.BO.Applications.Application> applicationList = new List<Welrevio.BO.Applications.Application>();

            foreach (ApplicationEntity application in applications)
            {
                applicationList.Add(Map(application));
            }

            return applicationList.Any() ? applicationList : null;
        }
        #endregion "Applications and Categories"

        #region "Units and Unit Conversions"
        /// <summary>
        /// LastChange is copied from the UnitGrid instead of being stamped with the current time,
        /// unlike most entity-bound overloads here.
        /// </summary>
        internal static UnitEntity Map(UnitEntity entity, UnitGrid unit)
        {
            entity.ID = unit.ID;
            entity.BaseUnitTypeID = unit.BaseUnitTypeID;
            entity.Name = unit.Name;
            entity.Abbr = unit.Abbr;
            entity.Plural = unit.Plural;
            entity.LastChange = unit.LastChange;
            entity.Deleted = unit.Deleted;
            entity.ApplicationID = unit.ApplicationID;
            return entity;
        }

        /// <summary>
        /// In conversions where this unit is the source, UnitID holds the target unit; in those
        /// where it is the target, UnitID holds the source unit. Either way, each entry points at
        /// the other unit of the pair.
        /// </summary>
        internal static Welrevio.BO.Units.Unit Map(UnitEntity unitEntity)
        {
            List<UnitConversion> save = new List<UnitConversion>();
            if (unitEntity.SourcesUnitConversions.Count > 0)
            {
                foreach (UnitConversionEntity uce in unitEntity.SourcesUnitConversions)
                {
                    save.Add(new UnitConversion
                    {
                        Name = "Conversion from unit " + uce.Unit.Abbr + " to " + uce.Unit1.Abbr,
                        UnitID = uce.TargetUnitID,
                        CreationDate = uce.CreationDate,
                        Factor = uce.Factor,
                        Offset = uce.Offset
                    });
                }
            }

            List<UnitConversion> target = new List<UnitConversion>();
            if (unitEntity.TargetsUnitConversions.Count > 0)
            {
                foreach (UnitConversionEntity uce in unitEntity.TargetsUnitConversions)
                {
                    target.Add(new UnitConversion
                    {
                        Name = "Conversion from unit " + uce.Unit.Abbr + " to " + uce.Unit1.Abbr,
                        UnitID = uce.SourceUnitID,
                        CreationDate = uce.CreationDate,
                        Factor = uce.Factor,
                        Offset = uce.Offset
                    });
                }
            }
            // Empty conversion lists are turned into null, so callers have to test
            // SourceConversion and TargetConversion for null rather than for zero items.
            Welrevio.BO.Units.Unit unit = new Welrevio.BO.Units.Unit
            {
                ID = unitEntity.ID,
                BaseUnitTypeID = unitEntity.BaseUnitTypeID,
                Name = unitEntity.Name,
                Abbr = unitEntity.Abbr,
                Plural = unitEntity.Plural,
                LastChange = unitEntity.LastChange,
                Deleted = unitEntity.Deleted,
                ApplicationID = unitEntity.ApplicationID,
                SourceConversion = save.Any() ? save : null,
                TargetConversion = target.Any() ? target : null
            };
            return unit;
        }

        /// <summary>
        /// Returns null rather than an empty array when no units matched.
        /// </summary>
        internal static Welrevio.BO.Units.Unit[] Map(IQueryable<UnitEntity> units)
        {
            List<Welrevio.BO.Units.Unit> unitList = new List<Welrevio.BO.Units.Unit>();

            foreach (UnitEntity unitEntity in units)
            {
                unitList.Add(Map(unitEntity));
            }

            return unitList.Any() ? unitList.ToArray() : null;
        }

        /// <summary>
        /// Uses the stored Name instead of building one, and UnitID is the target unit of the
        /// conversion.
        /// </summary>
        internal static UnitConversion Map(UnitConversionEntity unitConversionEntity)
        {
            UnitConversion unitConversion = new UnitConversion
            {
                Name = unitConversionEntity.Name,
                CreationDate = unitConversionEntity.CreationDate,
                Factor = unitConversionEntity.Factor,
                Offset = unitConversionEntity.Offset,
                UnitID = unitConversionEntity.TargetUnitID
            };

            return unitConversion;
        }

        #endregion "Units and Unit Conversions"

        #region Icons

        internal static Icon Map(IconEntity iconEntity)
        {
            Icon icon = new Icon
            {
                ID = iconEntity.ID,
                Name = iconEntity.Name,
                FileName = iconEntity.FileName,
                LastChange = iconEntity.LastChange,
                Deleted = iconEntity.Deleted,
                ApplicationID = iconEntity.ApplicationID
            };

            return icon;
        }

        /// <summary>
        /// LastChange is stamped with the current UTC time, and every other field, ID included, is
        /// copied from the icon.
        /// </summary>
        internal static IconEntity Map(IconEntity entity, Icon icon)
        {
            entity.ID = icon.ID;
            entity.Name = icon.Name;
            entity.FileName = icon.FileName;
            entity.LastChange = System.DateTime.UtcNow;
            entity.Deleted = icon.Deleted;
            entity.ApplicationID = icon.ApplicationID;
            return entity;
        }

        /// <summary>
        /// Returns an empty array when the query yields nothing.
        /// </summary>
        internal static Icon[] Map(IQueryable<IconEntity> iconEntities)
        {
            List<Icon> iconList = new List<Icon>();

            foreach (IconEntity iconEntity in iconEntities)
            {
                iconList.Add(Map(iconEntity));
            }

            return iconList.ToArray();
        }

        #endregion Icons

        #region Getting the string from localization values

        #region Language

        /// <summary>
        /// The constructor is positional: ID, Name, the two ISO 639 codes and then Available.
        /// Swapping the two code arguments would swap the codes without any error.
        /// </summary>
        internal static Language Map(LanguageEntity languageEntity)
        {
            return new Language(
                languageEntity.ID,
                languageEntity.Name,
                languageEntity.ISO_639_1,
                languageEntity.ISO_639_2,
                languageEntity.Available
            );
        }

        internal static LanguageEntity Map(LanguageEntity entity, Language language)
        {
            entity.Available = language.Available;
            entity.ID = language.ID;
            entity.ISO_639_1 = language.Iso_639_1;
            entity.ISO_639_2 = language.Iso_639_2;
            entity.Name = language.Name;
            // LastChange is stamped at mapping time and is not taken from the Language object.
            entity.LastChange = System.DateTime.UtcNow;

            return entity;
        }

        internal static Language[] Map(IQueryable<LanguageEntity> languageEntities)
        {
            List<Language> languages = new List<Language>();

            foreach (LanguageEntity languageEntity in languageEntities)
            {
                languages.Add(Map(languageEntity));
            }

            return languages.ToArray();
        }

        #endregion Language

        #region TextLocalization

        /// <summary>
        /// Positional construction from TextKey, LanguageID and Name.
        /// </summary>
        internal static TextLocalization Map(TextLocalizationEntity tlEntity)
        {
            return new TextLocalization(
                tlEntity.TextKey,
                tlEntity.LanguageID,
                tlEntity.Name
            );
        }

        internal static TextLocalizationEntity Map(TextLocalizationEntity entity, TextLocalization textLocalization)
        {
            entity.TextKey = textLocalization.TextKey;
            entity.LanguageID = textLocalization.LanguageID;
            entity.Name = textLocalization.Name;
            entity.LastChange = System.DateTime.UtcNow;

            return entity;
        }

        internal static TextLocalization[] Map(IQueryable<TextLocalizationEntity> tlEntities)
        {
            List<TextLocalization> textLocalizations = new List<TextLocalization>();

            foreach (TextLocalizationEntity textLocalizationEntity in tlEntities)
            {
                textLocalizations.Add(Map(textLocalizationEntity));
            }

            return textLocalizations.ToArray();
        }

        #endregion TextLocalization

        #region ObjectLocalization

        /// <summary>
        /// The entity's Name becomes LocalName on the business object.
        /// </summary>
        internal static ObjectLocalization Map(ObjectLocalizationEntity objectLocalizationEntity)
        {
            ObjectLocalization objectLocalization = new ObjectLocalization
            {
                ID = objectLocalizationEntity.ID,
                LanguageID = objectLocalizationEntity.LanguageID,
                LocalName = objectLocalizationEntity.Name,
                ObjectID = objectLocalizationEntity.ObjectID,
                PropertyDefinitionID = objectLocalizationEntity.PropertyDefinitionID,
                Index = objectLocalizationEntity.Index,
                SystemTypeID = objectLocalizationEntity.SystemTypeID
            };

            return objectLocalization;
        }

        /// <summary>
        /// The entity's ID is not written, so the caller's entity keeps its own key; LocalName is
        /// stored in Name.
        /// </summary>
        internal static ObjectLocalizationEntity Map(ObjectLocalizationEntity entity, ObjectLocalization objectLocalization)
        {
            entity.SystemTypeID = objectLocalization.SystemTypeID;
            entity.ObjectID = objectLocalization.ObjectID;
            entity.PropertyDefinitionID = objectLocalization.PropertyDefinitionID;
            entity.Index = objectLocalization.Index;
            entity.LanguageID = objectLocalization.LanguageID;
            entity.Name = objectLocalization.LocalName;
            entity.LastChange = System.DateTime.UtcNow;

            return entity;
        }

        internal static ObjectLocalization[] Map(IQueryable<ObjectLocalizationEntity> objectLocalizationEntities)
        {
            List<ObjectLocalization> objectLocalizations = new List<ObjectLocalization>();

            foreach (ObjectLocalizationEntity objectLocalizationEntity in objectLocalizationEntities)
            {
                objectLocalizations.Add(Map(objectLocalizationEntity));
            }

            return objectLocalizations.ToArray();
        }

        #endregion ObjectLocalization

        #endregion Getting the string from localization values

        #region SystemType

        /// <summary>
        /// Positional construction from ID, Name and ObjectTypeID.
        /// </summary>
        internal static SystemType Map(SystemTypeEntity systemtypeEntity)
        {
            return new SystemType(
                systemtypeEntity.ID,
                systemtypeEntity.Name,
                systemtypeEntity.ObjectTypeID
            );
        }

        /// <summary>
        /// Copies all three fields, ID included, and sets no timestamp.
        /// </summary>
        internal static SystemTypeEntity Map(SystemTypeEntity entity, SystemType systemtype)
        {
            entity.ID = systemtype.ID;
            entity.Name = systemtype.Name;
            entity.ObjectTypeID = systemtype.ObjectTypeID;

            return entity;
        }

        internal static SystemType[] Map(IQueryable<SystemTypeEntity> objectEntities)
        {
            List<SystemType> systemtypes = new List<SystemType>();

            foreach (SystemTypeEntity systemtypeEntity in objectEntities)
            {
                systemtypes.Add(Map(systemtypeEntity));
            }

            return systemtypes.ToArray();
        }

        #endregion SystemType

        #region SystemTypeSetting

        /// <summary>
        /// The stored integer is cast to CommonSystemTypesID. C# enum casts do not check their
        /// range, so a number with no named member passes through unchanged.
        /// </summary>
        internal static SystemTypeSetting Map(SystemTypeSettingEntity systemtypesettingEntity)
        {
            return new SystemTypeSetting
            {
                ID = systemtypesettingEntity.ID,
                SystemTypeID = (CommonSystemTypesID)systemtypesettingEntity.SystemTypeID,
                ApplicationID = systemtypesettingEntity.ApplicationID,
                Key = systemtypesettingEntity.Key,
                Value = systemtypesettingEntity.Value,
                Type = systemtypesettingEntity.Type,
                Version = systemtypesettingEntity.Version,
                EntityID = systemtypesettingEntity.EntityID
            };
        }

        /// <summary>
        /// ID is not written, so the caller's entity keeps its key; the enum goes back to its
        /// integer value.
        /// </summary>
        internal static SystemTypeSettingEntity Map(SystemTypeSettingEntity entity, SystemTypeSetting systemtypesetting)
        {
            entity.SystemTypeID = (int)systemtypesetting.SystemTypeID;
            entity.ApplicationID = systemtypesetting.ApplicationID;
            entity.Key = systemtypesetting.Key;
            entity.Value = systemtypesetting.Value;
            entity.Type = systemtypesetting.Type;
            entity.Version = systemtypesetting.Version;
            entity.EntityID = systemtypesetting.EntityID;

            return entity;
        }

        internal static SystemTypeSetting[] Map(IQueryable<SystemTypeSettingEntity> objectEntities)
        {
            List<SystemTypeSetting> systemtypesettings = new List<SystemTypeSetting>();

            foreach (SystemTypeSettingEntity systemtypesettingEntity in objectEntities)
            {
                systemtypesettings.Add(Map(systemtypesettingEntity));
            }

            return systemtypesettings.ToArray();
        }

        #endregion SystemTypeSetting

        #region ObjectPropertyArchived

        /// <summary>
        /// Reads the type and names through the ObjectInstance and PropertyDefinition navigations,
        /// which must be loaded. The name joins the instance and definition names, so "Pump1" and
        /// "Speed" give "Pump1_Speed"; a missing RecordRate becomes 0.
        /// </summary>
        internal static ArchivedObjectProperty Map(ArchivedObjectPropertyEntity entity)
        {
            ArchivedObjectProperty objectPropertyArchived = new ArchivedObjectProperty
            {
                ID = entity.ID,
                ObjectInstanceTypeID = entity.ObjectInstance.ObjectTypeID,
                ObjectInstanceID = entity.ObjectInstanceID,
                ObjectInstanceName = entity.ObjectInstance.Name,
                PropertyDefinitionID = entity.PropertyDefinitionID,
                PropertyDefinitionName = entity.PropertyDefinition.Name,
                ArchiveDatabaseID = entity.ArchiveDatabaseID,
                LastChange = entity.LastChange,
                Name = entity.ObjectInstance.Name + "_" + entity.PropertyDefinition.Name,
                Overwrite = entity.Overwrite,
                RecordMode = (RecordModes)entity.RecordMode,
                RecordRate = entity.RecordRate.HasValue ? entity.RecordRate.Value : 0
            };

            return objectPropertyArchived;
        }

        /// <summary>
        /// One business object per row, and an empty array when nothing matched.
        /// </summary>
        internal static ArchivedObjectProperty[] Map(IQueryable<ArchivedObjectPropertyEntity> objectEntities)
        {
            List<ArchivedObjectProperty> entitys = new List<ArchivedObjectProperty>();

            foreach (ArchivedObjectPropertyEntity entity in objectEntities)
            {
                entitys.Add(Map(entity));
            }

            return entitys.ToArray();
        }

        /// <summary>
        /// LastChange is copied from the business object rather than stamped, and RecordMode is
        /// stored as a byte, so its enum values must fit in 0 to 255.
        /// </summary>
        internal static ArchivedObjectPropertyEntity Map(ArchivedObjectPropertyEntity entity, ArchivedObjectProperty archivedObjectProperty)
        {
            entity.ID = archivedObjectProperty.ID;
            entity.ObjectInstanceID = archivedObjectProperty.ObjectInstanceID;
            entity.PropertyDefinitionID = archivedObjectProperty.PropertyDefinitionID;
            entity.ArchiveDatabaseID = archivedObjectProperty.ArchiveDatabaseID;
            entity.LastChange = archivedObjectProperty.LastChange;
            entity.Overwrite = archivedObjectProperty.Overwrite;
            entity.RecordMode = (byte)archivedObjectProperty.RecordMode;
            entity.RecordRate = archivedObjectProperty.RecordRate;

            return entity;
        }

        #endregion ObjectPropertyArchived
    }
}
