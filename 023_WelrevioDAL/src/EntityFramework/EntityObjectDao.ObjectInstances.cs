/*
 * Stores object instances through Entity Framework: it links property definitions to object types
 * with an order, and it creates, updates, soft-deletes and reads object instances. Methods that
 * take an IDisposable context work inside an ObjectsEntities owned by the caller and leave
 * disposal to that caller. The other methods open their own context from ConnectionString and
 * dispose it in a finally block. Lookups by ID go through shared query helpers and count a row as
 * found only when exactly one matches. Deletion walks parent/child reference links recursively and
 * marks instances Deleted instead of removing their rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Objects;
using System.Data.Common;

using NLog;

using Welrevio.BO;
using Welrevio.Utilities;

using Welrevio.BO.Objects;



namespace Welrevio.DAL.EntityFramework
{
    /// <summary>
    /// Represents the entity framework concrete implementation of the data access layer for Objects and Values
    /// </summary>
    public partial class EntityObjectDao : IObjectDao
    {
        #region IObjectDao Members

        #region ObjectTypeProperty
        /// <summary>
        /// Changes the relationship between an Object Type and a Property Definition
        /// </summary>
        /// <param name="objectTypeID">The Object Type ID.</param>
        /// <param name="propertyDefinitionID">The Property Definition ID.</param>
        /// <param name="order">The Order.</param>
        /// <returns>
        /// Returns a ResultInfo with the status of the operation.
        /// </returns>
        public ResultInfo SetObjectTypeProperty(int objectTypeID, int propertyDefinitionID, int ? order)
        {
            // Declared outside the try so the finally block can dispose it on every return path;
            // the null check there covers a constructor that throws before assignment.
            ObjectsEntities context = null;
            try
            {
                context = new ObjectsEntities(ConnectionString);
                IQueryable<ObjectTypeEntity> objectTypes = _getObjectTypesByIDQuery(context, objectTypeID);
                // The object type and the property definition must each resolve to exactly one
                // row; zero matches falls through to the NOT_FOUND branches, which log which ID
                // was missing.
                if (objectTypes.Count() == 1)
                {
                    ObjectTypeEntity objectTypeEntity = objectTypes.First();

                    IQueryable<PropertyDefinitionEntity> propertyDefinitions = _getPropertyDefinitionsByIDQuery(context, propertyDefinitionID);
                    if (propertyDefinitions.Count() == 1)
                    {
                        // Filtered in memory from the type's link collection; the sequence is
                        // deferred, so orders below re-reads it each time it is enumerated.
                        var properties = objectTypeEntity.ObjectTypeProperties.Where(e => e.ObjectTypeID == objectTypeID);
                        // When the link already exists nothing is changed and SUCCESS is still
                        // returned, so a repeated call with the same pair does nothing and the
                        // requested order is not applied to the existing link.
                        if (properties.Where(e => e.PropertyDefinitionID == propertyDefinitionID).Any() == false)
                        {//add only if not exist!
                            IEnumerable<int> orders = properties.Select(e => e.Order);

                            // Null, zero and negative orders all mean append after the highest
                            // order. Example: existing orders 1, 2 and 5 give order 6; a type with
                            // no properties yet gets 1.
                            if ((order == null) || (order <= 0) || (!order.HasValue))
                            {//if order invalid, set order to max + 1
                                if (orders.Any())
                                {
                                    order = orders.Max() + 1;
                                }
                                else
                                {//first property
                                    order = 1;
                                }
                            }
                            else
                            {
                                // A requested order already in use takes that slot, and the
                                // previous holder moves past the end. Example: orders 1, 2, 3 with
                                // order 2 requested: the old link at 2 becomes 4 and the new link
                                // takes 2. A requested order above the maximum, such as 10, is
                                // used as given and leaves a gap. Single throws if two links share
                                // the order, which ends in UNEXPECTED_ERROR.
                                if (orders.Contains(order.Value))
                                {//move property with same order to the end
                                    ObjectTypePropertyEntity objectTypeProperty = properties.Single(e => e.Order == order.Value);
                                    objectTypeProperty.Order = orders.Max() + 1;
                                    context.ObjectTypeEntities.ApplyCurrentValues(objectTypeEntity);
                                    //do not save, save done at the end.                                 
                                }
                            }
                            // The new link and any moved order are written together by the single
                            // SaveChanges below.
                            objectTypeEntity.ObjectTypeProperties.Add(ObjectTypePropertyEntity.CreateObjectTypePropertyEntity(objectTypeID, propertyDefinitionID, order.Value));
                            context.ObjectTypeEntities.ApplyCurrentValues(objectTypeEntity);
                            context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);
                        }
                        return Results.SUCCESS;
                    }
                    else
                    {
                        logger.Error("SetObjectTypeProperty failed : Property Definition ID '{0}' does not exist in the database.", propertyDefinitionID);
                        return Results.NOT_FOUND;
                    }
                }
                else
                {
                    logger.Error("SetObjectTypeProperty failed : Object type ID '{0}' does not exist in the database.", objectTypeID);
                    return Results.NOT_FOUND;
                }
            }
            catch (Exception e)
            {
                // Any exception, including one from Single or SaveChanges, is logged with both IDs
                // and reported as UNEXPECTED_ERROR; nothing is rethrown to the caller.
                logger.ErrorException("SetObjectTypeProperty for object Type " + objectTypeID + " and property definition " + propertyDefinitionID + " failed: " + e.Message, e);
                return Results.UNEXPECTED_ERROR;
            }
            finally
            {
                if (context != null)
                {
                    context.Dispose();
                }
            }
        }


        /// <summary>
        /// Removes the relationship between an Object Type and a Property Definition
        /// </summary>
        /// <param name="objectTypeID">The object type ID.</param>
        /// <param name="propertyDefinitionID">The property definition ID.</param>
        /// <returns>Returns a ResultInfo with the status of the operation.</returns>
        public ResultInfo RemoveObjectTypeProperty(int objectTypeID, int propertyDefinitionID)
        {
            ObjectsEntities context = null;
            try
            {
                // The context is opened here and disposed in the finally block, so nothing loaded
                // by this method outlives the call.
                context = new ObjectsEntities(ConnectionString);
                IQueryable<ObjectTypeEntity> objectTypes = _getObjectTypesByIDQuery(context, objectTypeID);
                if (objectTypes.Count() == 1)
                {
                    ObjectTypeEntity objectTypeEntity = objectTypes.First();

                    IQueryable<PropertyDefinitionEntity> propertyDefinitions = _getPropertyDefinitionsByIDQuery(context, propertyDefinitionID);
                    if (propertyDefinitions.Count() == 1)
                    {

                        // When the link is absent nothing is deleted and SUCCESS is still
                        // returned.
                        if (objectTypeEntity.ObjectTypeProperties.Where(e => e.PropertyDefinitionID == propertyDefinitionID).Any() == true)
                        {//remove only if exist!
                            //Delete references in object properties.
                            IQueryable<ObjectInstanceEntity> objectInstances = _getObjectInstancesByObjectTypeIDQuery(context, objectTypeID);
                            // For every instance of this object type, the values stored for the
                            // removed property definition are deleted first, so no instance keeps
                            // a value for a property its type no longer lists.
                            foreach (ObjectInstanceEntity objectInstanceToUpdate in objectInstances)
                            {
                                // The values come from the property definition's own collection,
                                // filtered to this instance; ToList takes a snapshot so
                                // DeleteObject does not change the sequence while it is being
                                // enumerated.
                                var objectPropertyValues = propertyDefinitions.First().ObjectPropertyValues.Where(p => p.ObjectInstanceID == objectInstanceToUpdate.ID && p.PropertyDefinitionID == propertyDefinitionID).ToList();
                                foreach (ObjectPropertyValueEntity objectPropertyValue in objectPropertyValues)
                                {
                                    context.ObjectPropertyValueEntities.DeleteObject(objectPropertyValue);
                                }
                            }
                            //Delete object type property!
                            while (objectTypeEntity.ObjectTypeProperties.Where(e => e.PropertyDefinitionID == propertyDefinitionID).Any() == true)
                            { //when the default Cascade delete behavior is used, the corresponding entities in the context are not deleted. So loop on entity collection to delete all references.
                                // Each pass removes one matching link and queries again, which
                                // avoids changing the collection while iterating it; the loop ends
                                // when no link for this definition is left.
                                ObjectTypePropertyEntity objectTypeProperty = objectTypeEntity.ObjectTypeProperties.Where(e => e.PropertyDefinitionID == propertyDefinitionID).First();
                                objectTypeEntity.ObjectTypeProperties.Remove(objectTypeProperty);
                            }
                            context.ObjectTypeEntities.ApplyCurrentValues(objectTypeEntity);
                            // The value deletions and the link removals are committed together by
                            // this one save.
                            context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

                        }
                        return Results.SUCCESS;
                    }
                    else
                    {
                        logger.Error("RemoveObjectTypeProperty failed : Property Definition ID '{0}' does not exist in the database.", propertyDefinitionID);
                        return Results.NOT_FOUND;
                    }
                }
                else
                {
                    logger.Error("RemoveObjectTypeProperty failed : Object type ID '{0}' does not exist in the database.", objectTypeID);
                    return Results.NOT_FOUND;
                }
            }
            catch (Exception e)
            {
                logger.ErrorException("RemoveObjectTypeProperty for object type '" + objectTypeID + "' and property definition " + propertyDefinitionID + " failed: " + e.Message, e);
                return Results.UNEXPECTED_ERROR;
            }
            finally
            {
                if (context != null)
                {
                    context.Dispose();
                }
            }
        }
 
        #endregion

        #region ObjectInstance

        /// <summary>
        /// Creates a new object instance in the database.
        /// </summary>
        /// <returns>Returns ResultInfo(keys are newly assigned object instance ID and XML ID) with the Success property set to true, or set to false if an error occurred</returns>
        public ResultInfo CreateObjectInstance(IDisposable daoContext, ObjectInstanceBase objectInstanceBase, int? parentEntityID)
        {
            ObjectsEntities context = null;
            try
            {
                // The caller owns this context, so there is no finally and it is not disposed
                // here; a context that is not an ObjectsEntities makes the cast throw, which ends
                // in UNEXPECTED_ERROR.
                context = (ObjectsEntities)daoContext;
                IQueryable<SystemTypeSettingEntity> systemTypeSettingsIntegritySingleStorageForObjectType = _getSystemTypeSettingsBySystemTypeIDAndApplicationIDQuery(context, objectInstanceBase.ApplicationID, objectInstanceBase.ObjectTypeID, null);
                IQueryable<ObjectInstanceEntity> objectInstances = _getObjectInstancesByObjectTypeIDAndNameAndApplicationIDQuery(context, objectInstanceBase.ObjectTypeID, objectInstanceBase.Name, objectInstanceBase.ApplicationID, parentEntityID, null, true);
                // Name uniqueness is enforced only when exactly one UNIQUE_NAME setting for this
                // application and type holds "true" in any letter case, such as "True". Then any
                // instance with the same type, name, application and parent blocks creation.
                // Without that setting duplicate names are allowed.
                if ((systemTypeSettingsIntegritySingleStorageForObjectType.Where(e => e.Key == "UNIQUE_NAME" && e.Value != null && e.Value.ToLower() == "true").Count() == 1) && (objectInstances.Count() >= 1))
                {
                    logger.Error("CreateObjectInstance failed : name '{0}' is already defined in the database", objectInstanceBase.Name);
                    return Results.NAME_ALREADY_EXIST;
                }

                // The type check runs after the name check, so a name clash under an enforced
                // UNIQUE_NAME setting is reported before an unknown type ID.
                IQueryable<ObjectTypeEntity> objectTypes = _getObjectTypesByIDQuery(context, objectInstanceBase.ObjectTypeID);
                if (objectTypes.Count() == 1)
                {
                    // Stamped on the business object before mapping, so the new entity and the
                    // caller's object carry the same UTC time.
                    objectInstanceBase.LastChange = DateTime.UtcNow;                   
                    ObjectInstanceEntity objectInstanceEntity = Mapper.Map(context.ObjectInstanceEntities.CreateObject(), objectInstanceBase);
                    context.ObjectInstanceEntities.AddObject(objectInstanceEntity);
                    context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);                    
                    // The key is known only after SaveChanges, so it is copied back onto the
                    // caller's object as well as returned in the result.
                    objectInstanceBase.ID = objectInstanceEntity.ID;
                    return new ResultInfo(objectInstanceEntity.ID, objectInstanceEntity.ID, "success", "SUCCESS", true, true, false);
                }
                else
                {
                    logger.Error("CreateObjectInstance failed : object type ID '{0}' does not exist in the database", objectInstanceBase.ObjectTypeID);
                    return Results.OBJECT_TYPE_ID_DOES_NOT_EXIST;
                }
            }
            catch (Exception e)
            {
                logger.Error("CreateObjectInstance failed : ID '{0}' ", objectInstanceBase.ID, e);
                return Results.UNEXPECTED_ERROR;
            }
        }

        /// <summary>
        /// Updates an object instance in the database.
        /// </summary>
        /// <returns>Returns ResultInfo with the Success property set to true, or set to false if an error occurred</returns>
        public ResultInfo UpdateObjectInstance(IDisposable daoContext, ObjectInstanceBase objectInstanceBase, int? parentEntityID)
        {
            // A null object is rejected before the context is touched, with its own -500 code
            // rather than one from Results.
            if (objectInstanceBase == null)
            {
                return new ResultInfo(-500, "Object is null", "BLL_0500");
            }
            ObjectsEntities context = null;
            try
            {
                // As with create, the context belongs to the caller and is neither disposed nor
                // saved anywhere except below.
                context = (ObjectsEntities)daoContext;
                IQueryable<ObjectInstanceEntity> objectInstances = _getObjectInstancesByIDQuery(context, objectInstanceBase.ID);

                if (objectInstances.Count() == 1)
                {
                    ObjectInstanceEntity objectInstanceEntity = objectInstances.First();
                    // An instance whose stored type ID is negative cannot be switched to another
                    // type; instances with zero or positive type IDs may change type.
                    if ((objectInstanceEntity.ObjectTypeID < 0) && (objectInstanceBase.ObjectTypeID != objectInstanceEntity.ObjectTypeID))
                    {
                        logger.Error("UpdateObjectInstance failed : Cannot modified the type of an existing object instance '{0}' by an object instance of type '{1}'", objectInstanceEntity.ObjectTypeID, objectInstanceBase.ObjectTypeID);
                        return Results.ILLEGAL_OPERATION;
                    }
                    IQueryable<SystemTypeSettingEntity> systemTypeSettingsIntegritySingleStorageForObjectType = _getSystemTypeSettingsBySystemTypeIDAndApplicationIDQuery(context, objectInstanceBase.ApplicationID, objectInstanceBase.ObjectTypeID, null);
                    // Looks for possible clashes by type, name and parent.
                    IQueryable<ObjectInstanceEntity> objectInstances2 = _getObjectInstancesByObjectTypeIDAndNameQuery(context, objectInstanceBase.ObjectTypeID, objectInstanceBase.Name, parentEntityID);
                    if ((systemTypeSettingsIntegritySingleStorageForObjectType.Where(e => e.Key == "UNIQUE_NAME" && e.Value != null && e.Value.ToLower() == "true").Count() == 1) && (objectInstances2.Count() >= 1))
                    {
                        // A match list that contains this instance's own ID is not a clash, so
                        // saving an instance under its current name passes. Example: matches with
                        // IDs {7} or {7, 9} while updating 7 both pass; {9} alone returns
                        // NAME_ALREADY_EXIST.
                        if (objectInstances2.Select(e => e.ID).Contains(objectInstanceBase.ID) == false)
                        {
                            logger.Error("UpdateObjectInstance failed : name '{0}' is already defined in the database", objectInstanceBase.Name);
                            return Results.NAME_ALREADY_EXIST;
                        }
                    }


                    objectInstanceBase.LastChange = DateTime.UtcNow;
                    // Changing type drops every stored property value of the instance, because
                    // those values were set against the old type's properties.
                    if (objectInstanceEntity.ObjectTypeID != objectInstanceBase.ObjectTypeID)
                    {
                        objectInstanceEntity.ObjectPropertyValues.Clear();
                    }
                    // Only these fields are copied onto the tracked entity; any other data on the
                    // business object is ignored by an update.
                    objectInstanceEntity.ObjectTypeID = objectInstanceBase.ObjectTypeID;
                    objectInstanceEntity.ApplicationID = objectInstanceBase.ApplicationID;
                    objectInstanceEntity.IconID = objectInstanceBase.IconID;
                    objectInstanceEntity.Name = objectInstanceBase.Name;
                    objectInstanceEntity.LastChange = objectInstanceBase.LastChange;
                    objectInstanceEntity.Deleted = objectInstanceBase.Deleted;
                    objectInstanceEntity.TimeZoneID = objectInstanceBase.TimezoneID;
                    context.ObjectInstanceEntities.ApplyCurrentValues(objectInstanceEntity);
                    context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);
                    return new ResultInfo(objectInstanceBase.ID, objectInstanceBase.ID, "success", "SUCCESS", true, false, false);
                }
                else
                {
                    logger.Error("UpdateObjectInstance failed : ID '{0}' ", objectInstanceBase.ID);
                    return Results.NOT_FOUND;
                }
            }
            catch (Exception e)
            {
                logger.Error("UpdateObjectInstance failed : ID '{0}' ", objectInstanceBase.ID, e);
                return Results.UNEXPECTED_ERROR;
            }
        }

        /// <summary>
        /// Deletes from the database the Object Instance identified by the given ID.
        /// <param name="objectInstanceID">The object instance ID.</param>
        /// <param name="recursive">if set to <c>true</c> Recursive delete children!</param>
        /// <param name="objectDeletedIDs">The object deleted IDs.</param>
        /// </summary>
        public ResultInfo DeleteObjectInstance(int objectInstanceID, bool recursive, int? parentObjectInstanceId, ref Dictionary<int, int> objectDeletedIDs)
        {
            ObjectsEntities context = null;
            try
            {
                // One context is shared by the whole recursive walk, so every nested call sees the
                // saves made by the calls before it.
                context = new ObjectsEntities(ConnectionString);
                ResultInfo result = this.DeleteObjectInstance(objectInstanceID, recursive, parentObjectInstanceId, ref objectDeletedIDs, context);
                return result;
            }
            catch (Exception e)
            {
                // Any exception from the recursive walk lands here, including a duplicate key
                // added to objectDeletedIDs, and is reported as UNEXPECTED_ERROR.
                logger.ErrorException("DeleteObjectInstance : ID " + objectInstanceID + " does not exist in the database.", e);
                return Results.UNEXPECTED_ERROR;
            }
            finally
            {
                if (context != null)
                {
                    context.Dispose();
                }
            }
        }

        /// <summary>
        /// Soft-deletes one instance and, when recursive, its children, recording each deleted ID
        /// with its object type ID in objectDeletedIDs. parentObjectInstanceId names the parent the
        /// call comes from, so an instance shared with other parents only loses that one link.
        /// </summary>
        private ResultInfo DeleteObjectInstance(int objectInstanceID, bool recursive, int? parentObjectInstanceId, ref Dictionary<int, int> objectDeletedIDs, ObjectsEntities context)
        {
            IQueryable<ObjectInstanceEntity> objectInstances = _getObjectInstancesByIDQuery(context, objectInstanceID);
            if (objectInstances.Count() == 1)
            {
                ObjectInstanceEntity objectInstanceEntity = objectInstances.First();
                // Each reference row returned here is compared below through its
                // ParentObjectInstanceID with the parent this call comes from.
                IQueryable<ObjectInstanceReferenceEntity> references = _getObjectInstanceReferenceEntitiesByIDQuery(context, null, objectInstanceID, null, null);

                if (parentObjectInstanceId.HasValue && (references != null))
                {//remove referential if id parent provided
                    // If another parent still references this instance, only the link from the
                    // given parent is removed. The instance stays intact: it is neither marked
                    // Deleted nor added to objectDeletedIDs.
                    if (references.Where(e => e.ParentObjectInstanceID != parentObjectInstanceId.Value).Count() > 0)
                    {
                        if (references.Where(e => e.ParentObjectInstanceID == parentObjectInstanceId.Value).Count() == 1)
                        {
                            ObjectInstanceReferenceEntity reference = references.Where(e => e.ParentObjectInstanceID == parentObjectInstanceId.Value).First();
                            context.ObjectInstanceReferenceEntities.DeleteObject(reference);
                            context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);
                        }
                        return Results.SUCCESS;
                    }
                    else
                    {//no other parent remove primary property                        
                        // When no other parent remains, every reference row for this instance is
                        // removed before its own children are handled.
                        foreach (ObjectInstanceReferenceEntity reference in references.ToList())
                        {
                            context.ObjectInstanceReferenceEntities.DeleteObject(reference);
                            context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);
                        }
                        // These are the links in which this instance is the parent; each child is
                        // visited with this instance passed as its parent.
                        IQueryable<ObjectInstanceReferenceEntity> referencesChildren = _getObjectInstanceReferenceEntitiesByParentIDQuery(context, objectInstanceID, null, null, null);
                        foreach (ObjectInstanceReferenceEntity reference in referencesChildren.ToList())
                        {
                            context.ObjectInstanceReferenceEntities.DeleteObject(reference);
                            // The link deletion is saved before recursing so the child's lookup no
                            // longer sees it. Example: A links to B and C also links to B.
                            // Deleting A recursively removes A to B; the call for B finds only C's
                            // link, removes nothing more and returns SUCCESS, and B stays.
                            context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

                            if (recursive == true)
                            {//delete referenced children!
                                // The child's result is not checked; a missing child only logs
                                // NOT_FOUND and the walk goes on.
                                ResultInfo result = this.DeleteObjectInstance(reference.ReferenceObjectInstanceID, true, objectInstanceID, ref objectDeletedIDs, context);
                            }
                        }                       
                    }
                }
                else
                {
                    // Without a parent ID the instance is deleted however many parents reference
                    // it: all its reference rows go, then its child links, with the same recursion
                    // as above.
                    foreach (ObjectInstanceReferenceEntity reference in references.ToList())
                    {
                        context.ObjectInstanceReferenceEntities.DeleteObject(reference);
                        context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);
                    }

                    IQueryable<ObjectInstanceReferenceEntity> referencesChildren = _getObjectInstanceReferenceEntitiesByParentIDQuery(context, objectInstanceID, null, null, null);
                    foreach (ObjectInstanceReferenceEntity reference in referencesChildren.ToList())
                    {
                        context.ObjectInstanceReferenceEntities.DeleteObject(reference);
                        context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

                        if (recursive == true)
                        {//delete referenced children!
                            ResultInfo result = this.DeleteObjectInstance(reference.ReferenceObjectInstanceID, true, objectInstanceID, ref objectDeletedIDs, context);
                        }
                    }                                             
                }              

                // Soft delete: the row stays with Deleted set and a new UTC timestamp, and all of
                // its property values are cleared.
                objectInstanceEntity.Deleted = true;
                objectInstanceEntity.LastChange = DateTime.UtcNow;
                objectInstanceEntity.ObjectPropertyValues.Clear();              
                context.ObjectInstanceEntities.ApplyCurrentValues(objectInstanceEntity);
                context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);
            
                // Dictionary.Add throws if this ID is already a key, including a key passed in by
                // the caller; the exception propagates up to the public overload.
                objectDeletedIDs.Add(objectInstanceID, objectInstanceEntity.ObjectTypeID); 
                return Results.SUCCESS;
            }
            else
            {
                logger.Error("DeleteObjectInstance failed : ID '{0}' does not exist in the database.", objectInstanceID);
                return Results.NOT_FOUND;
            }
        }

        /// <summary>
        /// Gets the type of an Object Instance given its ID.
        /// <param name="objectInstanceID">The ID of the the Object Instance to fetch</param>
        /// Returns a ObjectType or null is an error occured.
        /// </summary>
        public ObjectInstanceBase GetObjectInstanceBase(int objectInstanceID)
        {
            ObjectsEntities context = null;
            try
            {
                context = new ObjectsEntities(ConnectionString);
                // Delegating inside this try means exceptions from the context-taking overload are
                // logged and turned into null here.
                return this.GetObjectInstanceBase(context, objectInstanceID);
            }
            catch (Exception e)
            {
                logger.ErrorException("GetObjectInstanceBase(ID=" + objectInstanceID + ") generates exception: " + e.Message, e);
                // Null is returned both for a missing ID and for an exception, so callers cannot
                // tell the two apart from the result alone.
                return null;
            }
            finally
            {
                if (context != null)
                {
                    context.Dispose();
                }
            }
        }

        /// <summary>
        /// Gets the type of an Object Instance given its ID within an existing context.
        /// <param name="objectInstanceID">The ID of the the Object Instance to fetch</param>
        /// Returns a ObjectType or null is an error occured.
        /// </summary>
        public ObjectInstanceBase GetObjectInstanceBase(IDisposable context, int objectInstanceID)
        {
            // No try or dispose here: exceptions reach the caller, and the context stays open. The
            // as cast yields null for a context that is not an ObjectsEntities.
            ObjectInstanceBase objectInstanceSummary = new ObjectInstanceBase();
            IQueryable<ObjectInstanceEntity> objectInstances = _getObjectInstancesByIDQuery(context as ObjectsEntities, objectInstanceID);

            if (objectInstances.Count() == 1)
            {
                // Mapper fills the object created above through the ref parameter, and that same
                // object is returned.
                Mapper.Map(objectInstances.First(), ref objectInstanceSummary);
                return objectInstanceSummary;
            }
            else
            {
                logger.Warn("GetObjectInstanceBase : ID '{0}' does not exist in the database.", objectInstanceID);
                return null;
            }
        }

        /// <summary>
        /// Gets the  Object Instance given its ID within an existing context.
        /// <param name="objectInstanceID">The ID of the the Object Instance to fetch</param>
        /// Returns a ObjectInstance or null is an error occured.
        /// </summary>
        public ObjectInstance GetObjectInstance(int objectInstanceID)
        {
            ObjectsEntities context = null;
            try
            {
                context = new ObjectsEntities(ConnectionString);
                ObjectInstance objectInstance = new ObjectInstance();
                IQueryable<ObjectInstanceEntity> objectInstances = _getObjectInstancesByIDQuery(context, objectInstanceID);

                // Exactly one row is mapped; zero rows give a warning and null rather than an
                // error.
                if (objectInstances.Count() == 1)
                {
                    Mapper.Map(objectInstances.First(), ref objectInstance);
                    return objectInstance;
                }
                else
                {
                    logger.Warn("GetObjectInstance : ID '{0}' does not exist in the database.", objectInstanceID);
                    return null;
                }
            }
            catch (Exception e)
            {
                logger.ErrorException("GetObjectInstance(ID=" + objectInstanceID + ") generates exception: " + e.Message, e);
                return null;
            }
            finally
            {
                if (context != null)
                {
                    context.Dispose();
                }
            }
        }

        /// <summary>
        /// Gets an existing object instance from the database
        /// </summary>
        /// <param name="objectInstanceName">The object instance name.</param>
        /// Returns a ObjectInstance or null is an error occured.
        public ObjectInstance GetObjectInstanceByName(string objectInstanceName)
        {
            ObjectsEntities context = null;
            try
            {
                context = new ObjectsEntities(ConnectionString);
                ObjectInstance objectInstance = new ObjectInstance();
                IQueryable<ObjectInstanceEntity> objectInstances = _getObjectInstancesByNameQuery(context, objectInstanceName);
                // Each Count() call in these branches runs the query again against the store.
                if (objectInstances.Count() == 1)
                {
                    Mapper.Map(objectInstances.First(), ref objectInstance);
                    return objectInstance;
                }
                else if (objectInstances.Count() > 1)
                {
                    //Database integrity error: log it and throw exception
                    logger.Error("Database integrity error : the object instance name '{0}' is defined {1} times in the database", objectInstanceName, objectInstances.Count());
                    // Thrown inside the try, so the catch below handles it: callers get null for
                    // both a missing name and a duplicated name, and only the log tells the two
                    // apart.
                    throw new DuplicateNameException("Several object instances have the same name in the database!");
                }
                else
                {
                    logger.Warn("GetObjectInstanceByName : Name '{0}' does not exist in the database.", objectInstanceName);
                    return null;
                }
            }
            catch (Exception e)
            {
                // The same message is logged for every exception, including the duplicate-name
                // case, with the exception attached to show the real cause.
                logger.ErrorException("GetObjectInstanceByName : Name '" + objectInstanceName + "' does not exist in the database.", e);
                return null;
            }
            finally
            {
                if (context != null)
                {
                    context.Dispose();
                }
            }
        }

      
        #endregion
        #endregion

    }
}
