/*
 * Creates, updates, soft-deletes and reads object types through an Entity Framework
 * ObjectsEntities context. Each public method opens its own context from ConnectionString,
 * disposes it in finally, and turns exceptions into a failure ResultInfo, null, -1 or false
 * instead of throwing. Create and update first write the type row and its ordered property links
 * and commit them with SaveChanges. They then apply child references and system type settings one
 * at a time, so a failure at that stage returns an error after the first commit has already run.
 * Reads go through private _get...Query helpers, and Mapper.Map turns the entities into business
 * objects while the context is still open.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq;

using NLog;

using Welrevio.BO;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;

namespace Welrevio.DAL.EntityFramework
{
    public partial class EntityObjectDao
    {
        // Create a new object type.
        public ResultInfo CreateObjectType(ObjectTypeGrid objectType)
        {
            // Declared outside the try so that finally can reach it; if the constructor throws, it
            // stays null and the null check in finally skips Dispose.
            ObjectsEntities objectEntities = null;

            try
            {
                objectEntities = new ObjectsEntities(ConnectionString);

                // check that the name is not already used
                IQueryable<ObjectTypeEntity> objectTypes = _getObjectTypesByNameQuery(objectEntities, objectType.Name);
                // The name must be unused by any stored type. A duplicate name skips the whole
                // branch and falls through to NAME_ALREADY_EXIST.
                if (objectTypes.Count() == 0)
                {
                    // The timestamp is written onto the caller's object, so the caller sees
                    // LastChange change even if a later step fails.
                    objectType.LastChange = DateTime.UtcNow;
                    // The ID decides the insert path. IDs of -1 and above are inserted by Entity
                    // Framework, and the database-assigned key is copied back afterwards. IDs
                    // below -1 keep the caller's value and are inserted through the
                    // InsertSystemObjectType context function.
                    if (objectType.ID >= -1) // normal object types
                    {
                        // Map (database insert)
                        var newObjectType = Mapper.Map(objectEntities.ObjectTypeEntities.CreateObject(), objectType);

                        // Only the ObjectType subclass carries children, property definitions and
                        // settings; a plain ObjectTypeGrid creates just the bare type row.
                        if (objectType is ObjectType)
                        {
                            // add child references
                            EntityCollection<ObjectTypeReferenceEntity> childs = new EntityCollection<ObjectTypeReferenceEntity>();
                            // Child references are mapped into a new collection that replaces the
                            // navigation property as a whole, so they are saved together with the
                            // type.
                            foreach (ObjectTypeReference child in (objectType as ObjectType).Children)
                                childs.Add(Mapper.Map(objectEntities.ObjectTypeReferenceEntities.CreateObject(), child));
                            newObjectType.ObjectTypeChildrenReferences = childs;

                            // add name property
                            int iorder = 1;
                            // Property links are numbered from 1. Property definition -2 always
                            // takes order 1, and each listed definition follows in list order.
                            // Example: definitions with IDs 7 and 9 give the links (-2, 1), (7,
                            // 2), (9, 3).
                            ObjectTypePropertyEntity typeProperty = ObjectTypePropertyEntity.CreateObjectTypePropertyEntity(newObjectType.ID, -2, iorder);
                            newObjectType.ObjectTypeProperties.Add(typeProperty);
                            iorder = iorder + 1;

                            // add others properties
                            foreach (PropertyDefinition property in (objectType as ObjectType).PropertyDefinitions)
                            {
                                // The shared counter keeps increasing, so the order values form a
                                // gapless sequence that follows PropertyDefinitions.
                                typeProperty = ObjectTypePropertyEntity.CreateObjectTypePropertyEntity(newObjectType.ID, property.ID, iorder);
                                newObjectType.ObjectTypeProperties.Add(typeProperty);
                                iorder = iorder + 1;
                            }
                        }

                        // add to entities
                        objectEntities.ObjectTypeEntities.AddObject(newObjectType);
                        // commit
                        objectEntities.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);
                        // The key is only final after SaveChanges. Copying it back lets the
                        // settings and references below, and the success result, use the stored
                        // ID.
                        objectType.ID = newObjectType.ID;
                    }
                    else // custom object types (system, sub-object, etc ...)
                    {
                        // An explicit ID must not exist yet; an existing row with that ID ends in
                        // CREATE_SYSTEM_OBJECT_TYPE_FAILED without any insert.
                        IQueryable<ObjectTypeEntity> objectTypesCreated = _getObjectTypesByIDQuery(objectEntities, objectType.ID);
                        if (objectTypesCreated.Count() == 0)
                        {
                            // The context function returns a sequence of nullable decimals. It is
                            // expected to hold at most one value, the ID of the inserted row.
                            IEnumerable<decimal?> result = objectEntities.InsertSystemObjectType(objectType.ID, objectType.Name, objectType.Description, objectType.ApplicationID, objectType.Sealed);
                            // An empty sequence or a null value becomes -1. More than one value
                            // makes SingleOrDefault throw, which the outer catch turns into
                            // UNEXPECTED_ERROR. Example: a result of {-5} sets ID to -5, and an
                            // empty result sets it to -1.
                            objectType.ID = (int)(result.SingleOrDefault() ?? -1);
                            // Here -1 is the failure marker for the insert, so a zero or null
                            // result leads to the else branch.
                            if (objectType.ID != -1)
                            {
                                // The row is reloaded to confirm that exactly one type now has
                                // this ID before any property links are attached to it.
                                objectTypesCreated = _getObjectTypesByIDQuery(objectEntities, objectType.ID);
                                if (objectTypesCreated.Count() == 1)
                                {
                                    // add properties
                                    if (objectType is ObjectType)
                                    {
                                        // add name property
                                        int iorder = 1;
                                        // Each First() call runs the query again. The context
                                        // returns the instance it already tracks, so every link is
                                        // added to the same entity. The numbering matches the
                                        // normal branch: -2 at order 1, then the definitions.
                                        ObjectTypePropertyEntity typeProperty = ObjectTypePropertyEntity.CreateObjectTypePropertyEntity(objectTypesCreated.First().ID, -2, iorder);
                                        objectTypesCreated.First().ObjectTypeProperties.Add(typeProperty);
                                        iorder = iorder + 1;

                                        // add others properties
                                        foreach (PropertyDefinition property in (objectType as ObjectType).PropertyDefinitions)
                                        {
                                            typeProperty = ObjectTypePropertyEntity.CreateObjectTypePropertyEntity(objectTypesCreated.First().ID, property.ID, iorder);
                                            objectTypesCreated.First().ObjectTypeProperties.Add(typeProperty);
                                            iorder = iorder + 1;
                                        }
                                    }

                                    // commit
                                    objectEntities.ObjectTypeEntities.ApplyCurrentValues(objectTypesCreated.First());
                                    // The property links added to the tracked entity are committed
                                    // here; the row itself was already written by the context
                                    // function.
                                    objectEntities.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);
                                }
                                else
                                {
                                    logger.Error("CreateObjectType failed : System object type has not been correctly inserted, ID = '{0}', Name = '{1}', Description = '{2}', Application = '{3}', Sealed = '{4}'", objectType.ID, objectType.Name, objectType.Description, objectType.ApplicationID, objectType.Sealed);
                                    return Results.CREATE_SYSTEM_OBJECT_TYPE_FAILED;
                                }
                            }
                            else
                            {
                                logger.Error("CreateObjectType failed : Insert system object type failed, ID = '{0}', Name = '{1}', Description = '{2}', Application = '{3}', Sealed = '{4}'", objectType.ID, objectType.Name, objectType.Description, objectType.ApplicationID, objectType.Sealed);
                                return Results.CREATE_SYSTEM_OBJECT_TYPE_FAILED;
                            }
                        }
                        else
                        {
                            logger.Error("CreateObjectType failed : Insert system object type failed, ID '{0}' is already defined in the database, Name = '{1}', Description = '{2}', Application = '{3}', Sealed = '{4}'", objectType.ID, objectType.Name, objectType.Description, objectType.ApplicationID, objectType.Sealed);
                            return Results.CREATE_SYSTEM_OBJECT_TYPE_FAILED;
                        }
                    }

                    // This step runs for both insert paths once the type row exists. System type
                    // settings are applied first, then child references, one at a time. The first
                    // failure is logged and its ResultInfo is returned, with the type row and its
                    // links already saved.
                    if (objectType is ObjectType)
                    {
                        foreach(SystemTypeSetting systemTypeSetting in (objectType as ObjectType).SystemTypeSettings)
                        {
                            // Here SetSystemTypeSetting is called without the context, while
                            // UpdateObjectType passes its own context to the same method.
                            ResultInfo resultInfo = SetSystemTypeSetting(systemTypeSetting);
                            if (resultInfo.IsFailure)
                            {
                                logger.Error("CreateObjectType failed : Set System Type Setting (System Type : {0}, Key : {1}) failed, object type will not be created", systemTypeSetting.SystemTypeID, systemTypeSetting.Key);
                                return resultInfo;
                            }
                        }

                        foreach (ObjectTypeReference child in (objectType as ObjectType).Children)
                        {
                            // SetObjectTypeReference receives this method's context, so it works
                            // on the same tracked entities that were saved above.
                            ResultInfo resultInfo = SetObjectTypeReference(objectEntities, child);
                            if (resultInfo.IsFailure)
                            {
                                logger.Error("CreateObjectType failed : Set objet type reference (parent ID : {0}, reference ID : {1}) failed, object type will not be created", objectType.ID, child.ID);
                                return resultInfo;
                            }
                        }
                    }

                    // The new or explicit ID is returned as the first argument of the ResultInfo,
                    // so callers can read the stored key from the result.
                    return new ResultInfo(objectType.ID, "success", "SUCCESS", true, true, false);
                }
                else
                    logger.Error("CreateObjectType failed : name '{0}' is already defined in the database", objectType.Name);
                // This line is reached only when the name was taken. The unbraced else covers just
                // the log call, and every other path has already returned.
                return Results.NAME_ALREADY_EXIST;

            }
            catch (Exception e)
            {
                // Any exception ends here, including one from SingleOrDefault or from the
                // collection loops, and the caller receives UNEXPECTED_ERROR.
                logger.Error("CreateObjectType failed: object type will not be created", objectType.ID, e);
                return Results.UNEXPECTED_ERROR;
            }
            finally
            {
                // The context exists only inside this call, so no tracked entity from it may be
                // used after the method returns.
                if (objectEntities != null)
                    objectEntities.Dispose();
            }
        }

        // Update an object type.
        public ResultInfo UpdateObjectType(ObjectTypeGrid objectType)
        {
            ObjectsEntities objectEntities = null;

            try
            {
                objectEntities = new ObjectsEntities(ConnectionString);

                // find the object type
                IQueryable<ObjectTypeEntity> objectTypes = _getObjectTypesByIDQuery(objectEntities, objectType.ID);
                // Exactly one row must match the ID. Zero or several matches skip the update and
                // end in NOT_FOUND.
                if (objectTypes.Count() == 1)
                {
                    ObjectTypeEntity objectTypeEntity = objectTypes.First();

                    // test that the object name is unique
                    IQueryable<ObjectTypeEntity> objectTypesEntitiesByName = _getObjectTypesByNameQuery(objectEntities, objectType.Name);
                    // The new name is accepted when no type uses it, or when it equals the stored
                    // name. Example: saving "Car" as "Car" passes although one row has that name.
                    // Renaming it to a name held by another type fails with NAME_ALREADY_EXIST.
                    if ((objectTypesEntitiesByName.Count() == 0) || (objectTypeEntity.Name == objectType.Name))
                    {
                        // do not allow to unseal an object type which is referenced
                        IQueryable<ObjectTypeReferenceEntity> referencedObjectTypes = _getObjectTypeReferencesByParentOrReferenceObjectTypeIDQuery(objectEntities, objectType.ID);
                        // The update is refused only when the type is referenced as parent or
                        // child, is stored unsealed, and the request sets Sealed to true. Every
                        // other combination passes, including sealed to unsealed.
                        if ((referencedObjectTypes.Count() == 0) || (objectType.Sealed == false) || (objectTypeEntity.Sealed == true))
                        {
                            objectType.LastChange = DateTime.UtcNow;

                            // The scalar fields are copied onto the tracked entity. Nothing
                            // reaches the database until SaveChanges, so an early return below
                            // discards these edits when the context is disposed.
                            objectTypeEntity.Name = objectType.Name;
                            objectTypeEntity.Description = objectType.Description;
                            objectTypeEntity.ApplicationID = objectType.ApplicationID;
                            objectTypeEntity.IconID = objectType.IconID;
                            objectTypeEntity.LastChange = objectType.LastChange;
                            objectTypeEntity.Sealed = objectType.Sealed;

                            if (objectType is ObjectType)
                            {
                                // Not remove property definitions if they have values
                                var toRemovePropertyDefinitions = objectTypeEntity.ObjectTypeProperties.Where(oldPropertyDefinition => ((ObjectType)objectType).PropertyDefinitions.Select(newPropertyDefinition => newPropertyDefinition.ID).Contains(oldPropertyDefinition.PropertyDefinitionID) == false);

                                // The candidates are the stored links whose PropertyDefinitionID
                                // is absent from the new list. The Where runs lazily over the
                                // loaded collection, and it is fully enumerated here before Clear.
                                // Example: stored {-2, 7, 9} and new {7, 12} give candidates -2
                                // and 9.
                                foreach (ObjectTypePropertyEntity propertyDefinition in toRemovePropertyDefinitions)
                                {
                                    // A candidate that still has current values blocks the update
                                    // with OBJECT_TYPE_HAS_VALUES. Archived values are checked
                                    // next and block the update the same way. Both checks happen
                                    // before any save.
                                    var values = _getObjectPropertyValuesForObjectTypeAndProperty(objectEntities, objectType.ID, propertyDefinition.PropertyDefinitionID);
                                    if (values.Any())
                                    {
                                        logger.Error("UpdateObjectType failed : there are values for property definition ID #{0}, object type will not be updated", propertyDefinition.PropertyDefinitionID);
                                        return Results.OBJECT_TYPE_HAS_VALUES;
                                    }

                                    var archivedValues = _getArchivedObjectPropertyValuesForObjectTypeAndProperty(objectEntities, objectType.ID, propertyDefinition.PropertyDefinitionID);
                                    if (archivedValues.Any())
                                    {
                                        logger.Error("UpdateObjectType failed : there are archived values for property definition ID #{0}, object type will not be updated", propertyDefinition.PropertyDefinitionID);
                                        return Results.OBJECT_TYPE_HAS_VALUES;
                                    }
                                }
                                
                                // All links are dropped and rebuilt from the new list, so the
                                // order values are reassigned from 1 in list order rather than
                                // kept.
                                objectTypeEntity.ObjectTypeProperties.Clear();
                                // add property definitions
                                int iorder = 1;
                                ObjectTypePropertyEntity typeProperty = null;

                                // add name property if not present
                                if (!(objectType as ObjectType).PropertyDefinitions.Exists(x => x.Description.ToLower() == "name"))
                                {
                                    // Property -2 is inserted at order 1 only when no definition
                                    // has the Description "name", compared in lower case. A
                                    // definition with a null Description throws here, which ends
                                    // in UNEXPECTED_ERROR.
                                    typeProperty = ObjectTypePropertyEntity.CreateObjectTypePropertyEntity(objectTypeEntity.ID, -2, iorder);
                                    objectTypeEntity.ObjectTypeProperties.Add(typeProperty);
                                    iorder = iorder + 1;
                                }
                                foreach (PropertyDefinition property in (objectType as ObjectType).PropertyDefinitions)
                                {
                                    // chek each property definition exists
                                    IQueryable<PropertyDefinitionEntity> pDE = _getPropertyDefinitionsByIDQuery(objectEntities, property.ID);
                                    // Each definition must match exactly one stored definition. An
                                    // unknown ID returns PROPERTY_DEFINITION_ID_DOES_NOT_EXIST
                                    // before SaveChanges, so the stored type stays unchanged.
                                    // Example: new list {7, 12} without a name definition gives
                                    // (-2, 1), (7, 2), (12, 3).
                                    if(pDE.Count() == 1)
                                    {
                                        typeProperty = ObjectTypePropertyEntity.CreateObjectTypePropertyEntity(objectTypeEntity.ID, pDE.First().ID, iorder);
                                        objectTypeEntity.ObjectTypeProperties.Add(typeProperty);
                                        iorder = iorder + 1;
                                    }
                                    else
                                    {
                                        logger.Error("UpdateObjectType failed : property definition ID '{0}' does not exist, object type will not be updated", property.ID);
                                        return Results.PROPERTY_DEFINITION_ID_DOES_NOT_EXIST;
                                    }
                                }
                            }

                            objectEntities.ObjectTypeEntities.ApplyCurrentValues(objectTypeEntity);
                            // The scalar fields and the rebuilt property links are committed
                            // together in this single SaveChanges.
                            objectEntities.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

                            if (objectType is ObjectType)
                            {
                                // update child references
                                foreach (ObjectTypeReference refer in (objectType as ObjectType).Children)
                                {
                                    // Child references are applied after the commit. A failure
                                    // returns that ResultInfo, while the fields and links saved
                                    // above stay stored.
                                    ResultInfo resultInfo = SetObjectTypeReference(objectEntities, refer);
                                    if (resultInfo.IsFailure)
                                    {
                                        logger.Error("UpdateObjectType failed : Set objet type reference (parent ID : {0}, reference ID : {1}) failed, object type will not be updated", objectType.ID, refer.ID);
                                        return resultInfo;
                                    }
                                }

                                // remove system type setting if needed
                                if (Enum.IsDefined(typeof(CommonSystemTypesID), objectType.ID))
                                {
                                    // For IDs that match a CommonSystemTypesID value, all settings
                                    // are loaded and filtered in memory. Every existing setting of
                                    // that system type is deleted before the new ones are written,
                                    // so the final set is exactly the one supplied.
                                    var systemTypeSettings = GetSystemTypeSettings().Where(e => (int)e.SystemTypeID == objectType.ID);
                                    foreach (SystemTypeSetting systemTypeSetting in systemTypeSettings)
                                    {
                                        DeleteSystemTypeSetting(systemTypeSetting.ID);
                                    }
                                }
                                
                                // Set system type settings
                                if ((objectType as ObjectType).SystemTypeSettings != null)
                                {
                                    foreach(SystemTypeSetting systemTypeSetting in (objectType as ObjectType).SystemTypeSettings)
                                    {
                                        // This overload receives the open context, so the setting
                                        // is written with the same context as the type.
                                        ResultInfo resultInfo = SetSystemTypeSetting(systemTypeSetting, objectEntities);
                                        if (resultInfo.IsFailure)
                                        {
                                            logger.Error("UpdateObjectType failed : Set systemTypeSetting (objectType ID : {0}, systemTypeSetting ID : {1}) failed, object type will not be updated", objectType.ID, systemTypeSetting.Key);
                                            return resultInfo;
                                        }
                                    }
                                }
                            }

                            return Results.SUCCESS;
                        }
                        else
                            logger.Error("UpdateObjectType failed : the object type ID '{0}' is referenced {1} time(s), it is not possible to change the sealed attribute without removing the reference(s)", objectType.ID, referencedObjectTypes.Count());
                        // This line is reached only after the sealed check refused the change. The
                        // log call runs the reference query a second time to report the count.
                        return Results.OBJECT_TYPE_REFERENCED;
                    }
                    else
                        logger.Error("UpdateObjectType failed : name '{0}' is already defined in the database", objectType.Name);
                    // This is reached only when the name belongs to another type; the unbraced
                    // else covers just the log line.
                    return Results.NAME_ALREADY_EXIST;
                }
                else
                    logger.Error("UpdateObjectType failed : ID '{0}' does not exist in the database.", objectType.ID);
                // This is reached when the ID matched zero rows or more than one row.
                return Results.NOT_FOUND;
            }
            catch (Exception e)
            {
                logger.Error("CreateObjectType failed: object type will not be created", objectType.ID, e);
                // Exceptions during update also end in UNEXPECTED_ERROR, and no partial save
                // happens unless SaveChanges had already completed.
                return Results.UNEXPECTED_ERROR;
            }
            finally
            {
                if (objectEntities != null)
                    objectEntities.Dispose();
            }
        }

        // Delete an object type.
        public ResultInfo DeleteObjectType(int objectTypeID)
        {
            ObjectsEntities objectEntities = null;

            try
            {
                objectEntities = new ObjectsEntities(ConnectionString);

                // find the object type
                IQueryable<ObjectTypeEntity> objectTypes = _getObjectTypesByIDQuery(objectEntities, objectTypeID);
                // Deletion requires exactly one matching type; otherwise the method falls through
                // to NOT_FOUND.
                if (objectTypes.Count() == 1)
                {
                    // do not remove an instantiated object type 
                    IQueryable<ObjectInstanceEntity> instantiatedObjectType = _getObjectInstancesByObjectTypeIDQuery(objectEntities, objectTypeID);
                    // A type that has any instance cannot be deleted and ends in
                    // OBJECT_TYPE_INSTANTIATED.
                    if (!instantiatedObjectType.Any())
                    {
                        // do not remove an object type if it is referenced by another object type
                        IQueryable<ObjectTypeReferenceEntity> referencedObjectTypes = _getObjectTypeReferencesByParentOrReferenceObjectTypeIDQuery(objectEntities, objectTypeID);
                        // The reference query matches the type as parent or as referenced type, so
                        // either kind of link blocks the deletion.
                        if (!referencedObjectTypes.Any())
                        {
                           // The row is not removed. It is marked Deleted, stamped, and stripped
                           // of its property links, and all three changes are committed in one
                           // SaveChanges.
                           ObjectTypeEntity objectType = objectTypes.First();
                            // set the deleted flag
                            objectType.Deleted = true;
                            objectType.LastChange = DateTime.UtcNow;
                            objectType.ObjectTypeProperties.Clear();
                            objectEntities.ObjectTypeEntities.ApplyCurrentValues(objectType);
                            objectEntities.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);
                            return Results.SUCCESS;
                        }

                        logger.Error("DeleteObjectType failed : the object type ID '{0}' is referenced {1} time(s), it is not possible to delete it without removing the reference(s)", objectTypeID, referencedObjectTypes.Count());
                        return  Results.OBJECT_TYPE_REFERENCED;
                    }

                    // Count issues a second query to report how many instances block the deletion.
                    logger.Error("DeleteObjectType failed : Object type ID '{0}' is instantiated {1} time(s), remove this/these reference(s) before deleting it.", objectTypeID, instantiatedObjectType.Count());
                    return Results.OBJECT_TYPE_INSTANTIATED;
                }

                logger.Error("DeleteObjectType failed : ID '{0}' does not exist in the database.", objectTypeID);
                return Results.NOT_FOUND;
            }
            catch (Exception e)
            {
                logger.ErrorException("DeleteObjectType " + objectTypeID + " failed: " + e.Message, e);
                return Results.UNEXPECTED_ERROR;
            }
            finally
            {
                if (objectEntities != null)
                    objectEntities.Dispose();
            }
        }

        // Return an object type.
        public ObjectType GetObjectType(int objectTypeID)
        {
            ObjectsEntities objectEntities = null;

            try
            {
                objectEntities = new ObjectsEntities(ConnectionString);

                // find the object type
                IQueryable<ObjectTypeEntity> objectTypes = _getObjectTypesByIDQuery(objectEntities, objectTypeID);
                // Exactly one match is mapped and returned. No match logs a warning and returns
                // null, and an exception also returns null, so callers cannot tell the two apart.
                if (objectTypes.Count() == 1)
                    return Mapper.Map(objectTypes.First());
                else
                    logger.Warn("GetObjectType failed : ID '{0}' does not exist in the database.", objectTypeID);
                return null;
            }
            catch (Exception e)
            {
                logger.ErrorException("GetObjectType " + objectTypeID + " failed: " + e.Message, e);
                return null;
            }
            finally
            {
                if (objectEntities != null)
                    objectEntities.Dispose();
            }
        }

        // Return an object type.
        public ObjectType GetObjectTypeByName(string objectTypeName)
        {
            ObjectsEntities objectEntities = null;

            try
            {
                objectEntities = new ObjectsEntities(ConnectionString);

                // find the object type
                IQueryable<ObjectTypeEntity> objectTypes = _getObjectTypesByNameQuery(objectEntities, objectTypeName);
                // A name held by several types throws DuplicateNameException. The catch below
                // catches it, so the caller gets null, the same as for an unknown name, and the
                // condition is logged twice.
                if (objectTypes.Count() == 1)
                    return Mapper.Map(objectTypes.First());
                else if (objectTypes.Count() > 1)
                {
                    logger.Error("Database integrity error : the object type name '{0}' is defined {1} times in the database", objectTypeName, objectTypes.Count());
                    throw new System.Data.DuplicateNameException("Several object types have the same name in the database!");
                }
                else
                    logger.Warn("GetObjectTypeByName failed : Name '{0}' does not exist in the database.", objectTypeName);
                return null;
            }
            catch (Exception e)
            {
                logger.ErrorException("GetObjectTypeByName '" + objectTypeName + "' failed: " + e.Message, e);
                return null;
            }
            finally
            {
                if (objectEntities != null)
                    objectEntities.Dispose();
            }
        }

        /// <summary>
        /// Return an object type ID by Object Instance ID.
        /// </summary>
        /// <param name="objectInstanceID">Object instance ID.</param>
        public int GetObjectTypeIDByInstanceID(int objectInstanceID)
        {
            ObjectsEntities objectEntities = null;

            try
            {
                objectEntities = new ObjectsEntities(ConnectionString);

                // find the object type
                IQueryable<int> objectTypes = _getObjectTypeIDByInstanceIDQuery(objectEntities, objectInstanceID);
                // Count and First each run a query. Any result other than exactly one ID, or an
                // error, returns -1.
                if (objectTypes.Count() == 1)
                    return objectTypes.First();
                else if (objectTypes.Count() > 1)
                {
                    logger.Error("Database integrity error : the object instance id '{0}' is defined {1} times in the database", objectInstanceID, objectTypes.Count());
                    // This throw is caught by this method's own catch, so duplicates also return
                    // -1.
                    throw new System.Data.DuplicateNameException("Several object types have the same name in the database!");
                }
                else
                    logger.Warn("GetObjectTypeIDByInstanceID failed : ID '{0}' does not exist in the database.", objectInstanceID);
                return -1;
            }
            catch (Exception e)
            {
                logger.ErrorException("GetObjectTypeIDByInstanceID '" + objectInstanceID + "' failed: " + e.Message, e);
                return -1;
            }
            finally
            {
                if (objectEntities != null)
                    objectEntities.Dispose();
            }
        }

        /// <summary>
        /// Return an object type by Object Instance ID.
        /// </summary>
        /// <param name="objectInstanceID">Object instance ID.</param>
        public ObjectType GetObjectTypeByInstanceID(int objectInstanceID)
        {
            ObjectsEntities objectEntities = null;

            try
            {
                objectEntities = new ObjectsEntities(ConnectionString);

                // find the object type
                IQueryable<ObjectTypeEntity> objectTypes = _getObjectTypesByInstanceIDQuery(objectEntities, objectInstanceID);
                // This follows the lookup pattern above: one match is mapped, duplicates throw
                // into the local catch, and zero matches return null.
                if (objectTypes.Count() == 1)
                    return Mapper.Map(objectTypes.First());
                else if (objectTypes.Count() > 1)
                {
                    logger.Error("Database integrity error : the object instance id '{0}' is defined {1} times in the database", objectInstanceID, objectTypes.Count());
                    throw new System.Data.DuplicateNameException("Several object types have the same name in the database!");
                }
                else
                    logger.Warn("GetObjectTypeByInstanceID failed : ID '{0}' does not exist in the database.", objectInstanceID);
                return null;
            }
            catch (Exception e)
            {
                logger.ErrorException("GetObjectTypeByInstanceID '" + objectInstanceID + "' failed: " + e.Message, e);
                return null;
            }
            finally
            {
                if (objectEntities != null)
                    objectEntities.Dispose();
            }
        }

        // Return a list of user defined object types.
        public ObjectType[] GetUserDefinedObjectTypes(bool rootOnly)
        {
            ObjectsEntities objectEntities = null;

            try
            {
                objectEntities = new ObjectsEntities(ConnectionString);
                // rootOnly is passed to the query helper, which decides how it filters. Mapper.Map
                // runs before finally disposes the context, so the query is read while the context
                // is open.
                return Mapper.Map(_getObjectTypesQuery(objectEntities, rootOnly));
            }
            catch (Exception e)
            {
                logger.ErrorException("GetUserDefinedObjectTypes failed: " + e.Message, e);
                return null;
            }
            finally
            {
                if (objectEntities != null)
                    objectEntities.Dispose();
            }
        }

        // Return a list of user-defined an system object types.
        public ObjectType[] GetAllObjectTypes()
        {
            ObjectsEntities objectEntities = null;

            try
            {
                objectEntities = new ObjectsEntities(ConnectionString);

                // Queryable.Union merges the system and user-defined queries into one database
                // query and drops rows that appear in both.
                return Mapper.Map(_getMainSystemObjectTypesQuery(objectEntities).Union(_getObjectTypesQuery(objectEntities, false)));
            }
            catch (Exception e)
            {
                logger.ErrorException("GetAllObjectTypes failed: " + e.Message, e);
                return null;
            }
            finally
            {
                if (objectEntities != null)
                    objectEntities.Dispose();
            }
        }

        // Return a list of system object types.
        public ObjectType[] GetSystemObjectTypes()
        {
            ObjectsEntities objectEntities = null;

            try
            {
                objectEntities = new ObjectsEntities(ConnectionString);

                return Mapper.Map(_getMainSystemObjectTypesQuery(objectEntities));
            }
            catch (Exception e)
            {
                logger.ErrorException("GetSystemObjectTypes failed: " + e.Message, e);
                return null;
            }
            finally
            {
                if (objectEntities != null)
                    objectEntities.Dispose();
            }
        }
        
        // Return an object type reference.
        public ObjectTypeReference GetObjectTypeReferenceByID(int objectTypeReferenceID)
        {
            ObjectsEntities objectEntities = null;

            try
            {
                objectEntities = new ObjectsEntities(ConnectionString);
                // First throws when no reference has this ID, and the catch turns that into null.
                return Mapper.Map(_getObjectTypeReferencesByIDQuery(objectEntities, objectTypeReferenceID).First());
            }
            catch (Exception e)
            {
                logger.ErrorException("GetObjectTypeReferenceByID '" + objectTypeReferenceID + "' failed: " + e.Message, e);
                return null;
            }
            finally
            {
                if (objectEntities != null)
                    objectEntities.Dispose();
            }
        }

        // Return the children of an object type.
        public ObjectTypeReference[] GetObjectTypeReferences(int parentObjectTypeID)
        {
            ObjectsEntities objectEntities = null;

            try
            {
                objectEntities = new ObjectsEntities(ConnectionString);
                // An unknown parent yields whatever Mapper.Map returns for an empty query; only
                // exceptions return null.
                return Mapper.Map(_getObjectTypeReferencesByParentObjectTypeIDQuery(objectEntities, parentObjectTypeID));
            }
            catch (Exception e)
            {
                logger.ErrorException("GetObjectTypeReferences for parent object type '" + parentObjectTypeID + "' failed: " + e.Message, e);
                return null;
            }
            finally
            {
                if (objectEntities != null)
                    objectEntities.Dispose();
            }
        }

        // Return the property definitions of an object type.
        public ObjectTypeProperty[] GetObjectTypeProperties(int parentObjectTypeID)
        {
            ObjectsEntities objectEntities = null;

            try
            {
                objectEntities = new ObjectsEntities(ConnectionString);
                // Mapping happens inside the try and before Dispose, because the return expression
                // is evaluated before finally runs.
                return Mapper.Map(_getObjectTypePropertiesByObjectTypeIDQuery(objectEntities, parentObjectTypeID));
            }
            catch (Exception e)
            {
                logger.ErrorException("GetObjectTypeProperties for parent object type '" + parentObjectTypeID + "' failed: " + e.Message, e);
                return null;
            }
            finally
            {
                if (objectEntities != null)
                    objectEntities.Dispose();
            }
        }

        public bool IsPropertyDefinedFor(int objectTypeID, int propertyDefinitionID)
        {
            ObjectsEntities objectEntities = null;

            try
            {
                objectEntities = new ObjectsEntities(ConnectionString);
                // Any is evaluated by the database and only checks that a link exists. A failure
                // is logged and reported as false, the same as for a missing link.
                return objectEntities.ObjectTypePropertyEntities.Any(x => (x.ObjectTypeID == objectTypeID) && (x.PropertyDefinitionID == propertyDefinitionID));
            }
            catch (Exception e)
            {
                logger.ErrorException("IsPropertyDefinedFor '" + objectTypeID + "' '" + propertyDefinitionID + "' failed: " + e.Message, e);
                return false;
            }
            finally
            {
                if (objectEntities != null)
                    objectEntities.Dispose();
            }
        }
        #region Usefull internal methods
        /// <summary>
        /// This returns the first ID of any match, without rejecting duplicates. No match or an
        /// error gives null, where GetObjectTypeIDByInstanceID returns -1.
        /// </summary>
        private int? GetObjectInstanceObjectTypeID(int objectInstanceID)
        {
            ObjectsEntities objectEntities = null;

            try
            {
                objectEntities = new ObjectsEntities(ConnectionString);

                // search the one whose id is sent
                IQueryable<int> objectTypes = _getObjectTypeIDsByInstanceIDQuery(objectEntities, objectInstanceID);
                // The null check guards the helper's return value before Count runs the query.
                if (objectTypes != null && objectTypes.Count() > 0)
                    return objectTypes.First();
                return null;
            }
            catch (Exception e)
            {
                logger.ErrorException("GetObjectInstanceObjectTypeID '" + objectInstanceID + "' failed: " + e.Message, e);
                return null;
            }
            finally
            {
                if (objectEntities != null)
                    objectEntities.Dispose();
            }
        }
        #endregion       
    }
}
