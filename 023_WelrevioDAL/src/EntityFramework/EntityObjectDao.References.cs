/*
 * Data access for archived object properties, type-level references between object types, and
 * instance-level links between object instances, all through an Entity Framework ObjectsEntities
 * context. Some public methods open their own context from ConnectionString and dispose it in
 * finally. Others take a caller's daoContext, cast it to ObjectsEntities and leave it open, so
 * several calls can share one context. The object-type-reference and object-instance-reference
 * setters and removers pass the context to private overloads, which do the lookups, the checks and
 * the saves. Failures are logged and returned as Results codes; the readers return null, or an
 * empty array for the child lookup, instead of throwing.
 */
#region using

using System;
using System.Data.Objects;
using System.Linq;

using Welrevio.BO;
using Welrevio.BO.Archiving;
using Welrevio.BO.Objects;

#endregion

namespace Welrevio.DAL.EntityFramework
{
    /// <summary>
    /// Entity Framework Functions call of the SQL Server DB
    /// </summary>
    public partial class EntityObjectDao : IObjectDao
    {
        #region Archived object property
        /// <summary>
        /// Saves an archived object property
        /// </summary>
        /// <param name="daoContext">DAO context</param>
        /// <param name="archivedObjectProperty">Archived Object to save</param>
        /// <returns>Result of the operation</returns>
        public ResultInfo SetArchivedObjectProperty(IDisposable daoContext, ArchivedObjectProperty archivedObjectProperty)
        {
            #region Declarations

            // return type
            ResultInfo result = null;

            // context is cast from the caller's daoContext and is never disposed here, so the
            // caller owns its lifetime and any pending changes it holds.
            ObjectsEntities context = null;
            #endregion

            // The null check runs before the try, so the catch block below, which reads Name and
            // ID, always has a non-null object.
            if (archivedObjectProperty == null)
            {
                string entityType = typeof(ArchivedObjectProperty).Name;

                logger.Error("Update " + entityType + " failed : instance passed in argument is null");

                return new ResultInfo(-500, "Object is null", "BLL_0500");
            }

            try
            {
                // A daoContext that is not an ObjectsEntities makes this cast throw inside the
                // try, and the caller gets UNEXPECTED_ERROR.
                context = (ObjectsEntities)daoContext;

                IQueryable<ArchivedObjectPropertyEntity> archivedObjectPropertyEntities = null;
                // The query is keyed by the archived property ID. Each Any() and First() below
                // runs it against the database again, so every check sees the stored row.
                archivedObjectPropertyEntities = _getArchivedObjectPropertyQuery(context, archivedObjectProperty.ID);
                if (archivedObjectPropertyEntities != null && archivedObjectPropertyEntities.Any())
                {
                    // A matching ID counts as the same record only when ObjectInstanceID and
                    // PropertyDefinitionID also match. For example, stored ID 12 belonging to
                    // instance 4, sent with instance 7, is refused with REFERENCE_ALREADY_EXIST
                    // and nothing is written.
                    if (archivedObjectPropertyEntities.First().ObjectInstanceID != archivedObjectProperty.ObjectInstanceID
                        || archivedObjectPropertyEntities.First().PropertyDefinitionID != archivedObjectProperty.PropertyDefinitionID)
                    {
                        logger.Error("SetArchivedObjectProperty failed : There is already an archived objectid property with ID #{0} in the database.", archivedObjectProperty.ID);

                        result = Results.REFERENCE_ALREADY_EXIST;
                        return result;
                    }
                }

                // The update path needs an ID other than -1 and a stored row; the check above has
                // already confirmed that row's instance and property definition. An ID of -1
                // always goes to the create branch.
                if (archivedObjectProperty.ID != -1 && archivedObjectPropertyEntities != null && archivedObjectPropertyEntities.Any())
                {
                    // Mapper.Map receives the tracked entity and the business object, and its
                    // return value is stamped and applied. ApplyCurrentValues then copies that
                    // object's scalar values onto the tracked entity with the same key before the
                    // save.
                    var entityToUpdate = Mapper.Map(archivedObjectPropertyEntities.First(), archivedObjectProperty); ;

                    // update entity with current timestamp
                    entityToUpdate.LastChange = DateTime.UtcNow;

                    // update archived object property in database
                    context.ArchivedObjectPropertyEntities.ApplyCurrentValues(entityToUpdate);

                    // save updates
                    context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

                    // An update returns the shared SUCCESS result, while a create returns a result
                    // that carries the new ID.
                    result = Results.SUCCESS;
                }
                else
                {
                    // a non existent id will be a create
                    if (archivedObjectProperty.ID != -1)
                    {
                        // Any ID other than -1 that has no stored row becomes a create. The
                        // incoming object's ID is set to -1 before mapping, so the caller's object
                        // is changed as well.
                        if (archivedObjectPropertyEntities == null || !archivedObjectPropertyEntities.Any())
                        {
                            logger.Warn("SetArchivedObjectProperty : No archived object property with ID #{0} exists in the database. A new archived object property will be created.", archivedObjectProperty.ID);

                            archivedObjectProperty.ID = -1;
                        }
                    }

                    // update last change property
                    archivedObjectProperty.LastChange = DateTime.UtcNow;

                    // CreateObject gives a fresh entity from the context's set. The mapper fills
                    // it from the business object after LastChange was set on that object.
                    var entityToCreate = Mapper.Map(context.ArchivedObjectPropertyEntities.CreateObject(), archivedObjectProperty);

                    // add new archived object property to database
                    context.ArchivedObjectPropertyEntities.AddObject(entityToCreate);

                    // save updates
                    context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

                    // The ID is read from the entity after SaveChanges, so the result carries
                    // whatever value the save left on it.
                    result = ResultInfo.SuccessfulCreateResultInfo(entityToCreate.ID);
                }
            }
            catch (Exception error)
            {
                // archivedObjectProperty cannot be null here, because the null case returned
                // before the try.
                logger.Error("SetArchivedObjectProperty failed for archived object property '{0}': '{1}'.", archivedObjectProperty.Name + " (" + archivedObjectProperty.ID.ToString() + ")", error.Message);

                result = Results.UNEXPECTED_ERROR;
            }            

            return result;
        }

        /// <summary>
        /// Deletes a archivedObjectProperty
        /// </summary>
        /// <param name="archivedObjectPropertyID">ID of the archived object property to remove</param>
        /// <returns>Result of the operation</returns>
        public ResultInfo DeleteArchivedObjectProperty(int archivedObjectPropertyID)
        {
            #region Declarations

            // result to return
            ResultInfo result = null;

            // connection to the database
            ObjectsEntities context = null;
            #endregion

            try
            {
                // Unlike SetArchivedObjectProperty, this method opens and disposes its own
                // context, so it does not join a caller's context.
                context = new ObjectsEntities(this.ConnectionString);

                IQueryable<ArchivedObjectPropertyEntity> archivedObjectPropertyEntities = null;
                // The lookup uses the same query helper as the save method, keyed by the archived
                // property ID.
                archivedObjectPropertyEntities = _getArchivedObjectPropertyQuery(context, archivedObjectPropertyID);

                if (archivedObjectPropertyEntities != null && archivedObjectPropertyEntities.Any())
                {
                    // The deletion is a soft delete. The row stays in the table, and only Deleted
                    // is set to true and LastChange refreshed.
                    var archivedObjectPropertyFoundInDb = archivedObjectPropertyEntities.First();

                    // mark entity as deleted
                    archivedObjectPropertyFoundInDb.Deleted = true;

                    // update timestamp
                    archivedObjectPropertyFoundInDb.LastChange = DateTime.UtcNow;

                    // update archived object property in database
                    context.ArchivedObjectPropertyEntities.ApplyCurrentValues(archivedObjectPropertyFoundInDb);

                    // save updates
                    context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

                    result = Results.SUCCESS;
                }
                else
                {
                    // A missing ID is reported as ARCHIVEDOBJECTPROPERTY_ID_DOES_NOT_EXIST rather
                    // than as an exception.
                    logger.Error("DeleteArchivedObjectProperty failed : Archived Object Property ID #{0} does not exist in the database.", archivedObjectPropertyID);

                    result = Results.ARCHIVEDOBJECTPROPERTY_ID_DOES_NOT_EXIST;
                }
            }
            catch (Exception error)
            {
                logger.Error("DeleteArchivedObjectProperty failed for archived Object Property #{0}: '{1}'.", archivedObjectPropertyID, error.Message);
                result = Results.UNEXPECTED_ERROR;
            }
            finally
            {
                // context is still null if the ObjectsEntities constructor itself threw, so the
                // null check keeps finally from failing.
                if (context != null)
                {
                    context.Dispose();
                }
            }  

            return result;           
        }
        #endregion

        #region Object type reference Functions

        /// <summary>
        /// Sets a typed reference between a parent object type and an referenced object type
        /// </summary>
        /// <param name="parentObjectTypeID">Id of the parent object type</param>
        /// <param name="referenceObjectTypeID">Id of the referenced object type</param>
        /// <param name="isCollection">True if the reference is a collection</param>
        /// <returns>Result of the operation</returns>
        public ResultInfo SetObjectTypeReference(int parentObjectTypeID, int referenceObjectTypeID, bool isCollection)
        {
            // Each of the three public SetObjectTypeReference overloads opens and disposes its own
            // context. All checks and writes happen in the private overload that takes the
            // context.
            ObjectsEntities context = null;

            try
            {
                context = new ObjectsEntities(this.ConnectionString);

                // FavoriteOrder is not set here, so it keeps the ObjectTypeReference default. The
                // private overload computes an order only when that value is negative.
                ObjectTypeReference objectTypeReference = new ObjectTypeReference ()
                                                                {
                                                                    ParentObjectTypeID = parentObjectTypeID,
                                                                    ReferenceObjectTypeID = referenceObjectTypeID,
                                                                    IsCollection = isCollection
                                                                };

                // The private overload's result is returned from inside the try, so finally still
                // disposes the context afterwards.
                return SetObjectTypeReference(context, objectTypeReference);
            }
            catch (Exception ex)
            {
                logger.ErrorException("SetObjectTypeReference failed for parent object type " + parentObjectTypeID + " and reference object type " + referenceObjectTypeID  + ": " + ex.Message, ex);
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
        /// Sets a typed reference between a parent object type and an referenced object type
        /// </summary>
        /// <param name="parentObjectTypeID">Id of the parent object type</param>
        /// <param name="referenceObjectTypeID">Id of the referenced object type</param>
        /// <param name="isCollection">True if the reference is a collection</param>
        /// <param name="order">Display order of the reference</param>
        /// <returns>Result of the operation</returns>
        public ResultInfo SetObjectTypeReference(int parentObjectTypeID, int referenceObjectTypeID, bool isCollection, int? order)
        {
            ObjectsEntities context = null;

            try
            {
                context = new ObjectsEntities(this.ConnectionString);

                // A null order becomes one past the highest Order among this parent's references,
                // or 0 when the parent has none. With sibling orders 0, 2 and 5, the new reference
                // gets 6.
                if (order == null)
                {
                    IQueryable<ObjectTypeReferenceEntity> siblingObjectTypeReferenceEntities;
                    siblingObjectTypeReferenceEntities = _getObjectTypeReferencesByParentObjectTypeIDQuery(context, parentObjectTypeID);
                    if (siblingObjectTypeReferenceEntities != null && siblingObjectTypeReferenceEntities.Any())
                    {
                        // Any() has already confirmed at least one sibling, so Max runs as a
                        // database query over a non-empty set.
                        order = siblingObjectTypeReferenceEntities.Max(e => e.Order) + 1;
                    }
                    else
                    {
                        order = 0;
                    }
                }

                ObjectTypeReference objectTypeReference = null;
                // order always holds a value by now. An explicit negative order passes through
                // unchanged, and the private overload then recomputes it.
                objectTypeReference = new ObjectTypeReference()
                                        {
                                            ParentObjectTypeID = parentObjectTypeID,
                                            ReferenceObjectTypeID = referenceObjectTypeID,
                                            IsCollection = isCollection,
                                            FavoriteOrder = order.Value
                                        };

                return SetObjectTypeReference(context, objectTypeReference);
            }
            catch (Exception ex)
            {
                logger.ErrorException("SetObjectTypeReference failed for parent object type " + parentObjectTypeID + " and reference object type " + referenceObjectTypeID + ": " + ex.Message, ex);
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
        /// Sets a typed reference between a parent object type and an referenced object type
        /// </summary>     
        /// <param name="objectTypeReference">Object type reference</param>
        /// <returns>Result of the operation</returns>
        public ResultInfo SetObjectTypeReference(ObjectTypeReference objectTypeReference)
        {
            ObjectsEntities context = null;

            try
            {
                // Here the caller supplies the whole reference, including ID and Name, which the
                // other two public overloads never set.
                context = new ObjectsEntities(this.ConnectionString);

                return SetObjectTypeReference(context, objectTypeReference);
            }
            catch (Exception ex)
            {
                logger.ErrorException("SetObjectTypeReference failed for object type reference " + objectTypeReference.ID + ": " + ex.Message, ex);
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
        /// Sets a typed reference between a parent object type and an referenced object type
        /// </summary>
        /// <param name="context">data context</param>
        /// <param name="objectTypeReference">Object type reference</param>
        /// <returns>Result of the operation</returns>
        private ResultInfo SetObjectTypeReference(ObjectsEntities context, ObjectTypeReference objectTypeReference)
        {
            // A null reference returns OBJECT_IS_NULL before any database query runs.
            if (objectTypeReference == null)
            {
                logger.Error("SetObjectTypeReference failed : object type reference to set is null");
                return Results.OBJECT_IS_NULL;
            }

            // The parent type must match exactly one row. No row, or more than one, falls through
            // to OBJECT_TYPE_ID_DOES_NOT_EXIST at the end.
            IQueryable<ObjectTypeEntity> parentObjectTypes = _getObjectTypesByIDQuery(context, objectTypeReference.ParentObjectTypeID);
            if (parentObjectTypes.Count() == 1)
            {
                // A sealed parent type is refused before the referenced type is looked up. So a
                // sealed parent reports OBJECT_TYPE_IS_SEALED even when the referenced type is
                // also missing.
                if (parentObjectTypes.First().Sealed == false)
                {
                    IQueryable<ObjectTypeEntity> ReferenceObjectTypes = _getObjectTypesByIDQuery(context, objectTypeReference.ReferenceObjectTypeID);
                    // The same exactly-one rule applies to the referenced type. If it fails, the
                    // log names the referenced type ID and the result is
                    // OBJECT_TYPE_ID_DOES_NOT_EXIST.
                    if (ReferenceObjectTypes.Count() == 1)
                    {
                        // The existing reference is matched on both its ID and the parent type. An
                        // ID that exists only under another parent counts as not found and leads
                        // to an insert.
                        IQueryable<ObjectTypeReferenceEntity> objectTypeReferenceEntities = _getObjectTypeReferenceByIDAndParentObjectTypeQuery(context, objectTypeReference.ID, objectTypeReference.ParentObjectTypeID);

                        IQueryable<ObjectTypeReferenceEntity> siblingObjectTypeReferenceEntities;

                        // A negative FavoriteOrder is replaced the same way as in the
                        // four-argument overload: one past the siblings' highest Order, or 0 for
                        // the first reference. With sibling orders 1 and 3, it becomes 4.
                        if (objectTypeReference.FavoriteOrder < 0)
                        {
                            siblingObjectTypeReferenceEntities = _getObjectTypeReferencesByParentObjectTypeIDQuery(context, objectTypeReference.ParentObjectTypeID);
                            if (siblingObjectTypeReferenceEntities != null && siblingObjectTypeReferenceEntities.Any())
                            {
                                objectTypeReference.FavoriteOrder = siblingObjectTypeReferenceEntities.Max(e => e.Order) + 1;
                            }
                            else
                            {
                                objectTypeReference.FavoriteOrder = 0;
                            }
                        }

                        // create reference if it does not exist
                        if (objectTypeReference.ID == -1 || !objectTypeReferenceEntities.Any())
                        {                           
                            // The insert goes through the context's InsertObjectTypeReference
                            // function instead of AddObject, with IsCollection passed as 1 or 0.
                            // The single value it returns becomes the reference ID, or -1 when it
                            // returns no row or null.
                            objectTypeReference.ID = (int)(context.InsertObjectTypeReference(
                                                                objectTypeReference.ID,
                                                                objectTypeReference.ParentObjectTypeID,
                                                                objectTypeReference.ReferenceObjectTypeID,
                                                                objectTypeReference.IsCollection ? 1 : 0,
                                                                objectTypeReference.FavoriteOrder,
                                                                objectTypeReference.Name).SingleOrDefault() ?? -1);

                            // The result carries the ID that was just assigned. This branch makes
                            // no SaveChanges call.
                            return new ResultInfo(objectTypeReference.ID, "success", "SUCCESS", true, false, false);
                        }

                        // update reference if it already exists
                        ObjectTypeReferenceEntity row = objectTypeReferenceEntities.First();
                        // An update changes the referenced type, the collection flag, the order
                        // and the name. ParentObjectTypeID is left alone, because the row was
                        // found under that parent.
                        row.ReferenceObjectTypeID = objectTypeReference.ReferenceObjectTypeID;
                        row.IsCollection = objectTypeReference.IsCollection;
                        row.Order = objectTypeReference.FavoriteOrder;
                        row.Name = objectTypeReference.Name;

                        // row is tracked by this context, so the assignments above are what
                        // SaveChanges writes. The result carries the row's own ID.
                        context.ObjectTypeReferenceEntities.ApplyCurrentValues(row);
                        context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

                        return new ResultInfo(row.ID, "success", "SUCCESS", true, false, false);
                    }

                    logger.Error("SetObjectTypeReference failed : the referenced object type id #{0} does not exist in the database", objectTypeReference.ReferenceObjectTypeID);
                    return Results.OBJECT_TYPE_ID_DOES_NOT_EXIST;
                }

                logger.Error("SetObjectTypeReference failed : the parent object type id #{0} is sealed, it could not reference object types", objectTypeReference.ParentObjectTypeID);
                return Results.OBJECT_TYPE_IS_SEALED;
            }
            
            // Reached only when the parent type lookup did not return exactly one row.
            logger.Error("SetObjectTypeReference failed : the parent object type id '{0}' does not exist in the database", objectTypeReference.ParentObjectTypeID);
            return Results.OBJECT_TYPE_ID_DOES_NOT_EXIST;
        }
        #endregion

        #region Delete Typed reference between parent object type and referenced object type

        /// <summary>
        /// Delete a typed reference between a parent object type and an referenced object type
        /// </summary>
        /// <param name="parentObjectTypeID">Id of the parent object type</param>
        /// <param name="referenceObjectTypeID">Id of the referenced object type</param>
        /// <returns>Result of the operation</returns>
        public ResultInfo RemoveObjectTypeReference(int parentObjectTypeID, int referenceObjectTypeID)
        {
            // This overload finds the reference by its parent and referenced type IDs; the next
            // one finds it by reference ID and parent. Each opens and disposes its own context.
            ObjectsEntities context = null;

            try
            {
                context = new ObjectsEntities(this.ConnectionString);
                // Exceptions from the private overload, including the database calls, land in the
                // catch below and become UNEXPECTED_ERROR.
                return RemoveObjectTypeReference(context, parentObjectTypeID, referenceObjectTypeID);
            }
            catch (Exception ex)
            {
                logger.ErrorException("RemoveObjectTypeReference failed for parent object type " + parentObjectTypeID + " and reference object type " + referenceObjectTypeID + ": " + ex.Message, ex);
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
        /// Delete a typed reference between a parent object type and an referenced object type
        /// </summary>
        /// <param name="objectTypeReference">Object type reference</param>
        /// <returns>Result of the operation</returns>
        public ResultInfo RemoveObjectTypeReference(ObjectTypeReference objectTypeReference)
        {
            ObjectsEntities context = null;

            try
            {
                context = new ObjectsEntities(this.ConnectionString);
                return RemoveObjectTypeReference(context, objectTypeReference);
            }
            catch (Exception ex)
            {
                logger.ErrorException("RemoveObjectTypeReference failed for reference object type " + objectTypeReference.ID + ": " + ex.Message, ex);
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
        /// Delete a typed reference between a parent object type and an referenced object type
        /// </summary>
        /// <param name="context">Database entity context</param>
        /// <param name="objectTypeReference">Object type reference</param>
        /// <returns>Result of the operation</returns>
        private ResultInfo RemoveObjectTypeReference(ObjectsEntities context, ObjectTypeReference objectTypeReference)
        {
            // FirstOrDefault returns null when no reference with that ID exists under that parent,
            // and that case ends in NOT_FOUND.
            ObjectTypeReferenceEntity row = _getObjectTypeReferenceByIDAndParentObjectTypeQuery(context, objectTypeReference.ID, objectTypeReference.ParentObjectTypeID).FirstOrDefault();

            if (row != null)
            {
                // Deletion is refused with OBJECT_TYPE_REFERENCE_INSTANTIATED while the
                // instance-reference query for this reference's ID returns any row.
                IQueryable<ObjectInstanceReferenceEntity> instanceReferences = _getObjectInstanceReferencesQuery(context, row.ID);

                if (instanceReferences.Count() == 0)
                {
                    // DeleteObject removes the row itself. This is not the Deleted flag used for
                    // archived properties.
                    context.ObjectTypeReferenceEntities.DeleteObject(row);
                    context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);
                    return Results.SUCCESS;
                }

                // Count() runs the instance-reference query again to get the number for the log
                // message.
                logger.Error("RemoveObjectTypeReference failed : the object type reference (ID #{0}) is instantiated {1} time(s), it is not possible to change it without removing the reference(s).", objectTypeReference.ID, instanceReferences.Count());

                return Results.OBJECT_TYPE_REFERENCE_INSTANTIATED;
            }

            logger.Error("RemoveObjectTypeReference failed : no object type reference with ID #{0} in the database.", objectTypeReference.ID);
            return Results.NOT_FOUND;
        }

        /// <summary>
        /// Removes a typed reference between a parent object type and an referenced object type
        /// </summary>
        /// <param name="context">DB context</param>
        /// <param name="parentObjectTypeID">Parent object type id</param>
        /// <param name="referenceObjectTypeID">Id of the referenced object type</param>
        /// <returns>Result of the operation</returns>
        private ResultInfo RemoveObjectTypeReference(ObjectsEntities context, int parentObjectTypeID, int referenceObjectTypeID)
        {
            // Although it is named row, this is a query. Count() and each First() below run it
            // separately.
            IQueryable<ObjectTypeReferenceEntity> row = _getObjectTypeReferencesByParentAndReferenceObjectTypeIDQuery(context, parentObjectTypeID, referenceObjectTypeID);

            // Exactly one match between the two types is required. No match, or several matches,
            // both give NOT_FOUND.
            if (row.Count() == 1)
            {
                // Usage is checked against the single matching reference's own ID, not against the
                // two type IDs.
                IQueryable<ObjectInstanceReferenceEntity> instanceReferences = _getObjectInstanceReferencesQuery(context, row.First().ID);

                if (instanceReferences.Count() == 0)
                {
                    context.ObjectTypeReferenceEntities.DeleteObject(row.First());
                    context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);
                    return Results.SUCCESS;
                }

                logger.Error("DeleteObjectTypeReference failed : the object type reference (parent ID '{0}' / reference ID '{1}') is instantiated {2} time(s), it is not possible to change it without removing the reference(s).", parentObjectTypeID, referenceObjectTypeID, instanceReferences.Count());

                return Results.OBJECT_TYPE_REFERENCE_INSTANTIATED;
            }

            logger.Error("DeleteObjectTypeReference failed : the parent object type ID '{0}' does not reference the object type ID '{1}' in the database.", parentObjectTypeID, referenceObjectTypeID);
            return Results.NOT_FOUND;
        }
        #endregion

        #region Get Object Instance Reference Functions
        /// <summary>
        /// Gets an array of root object instance reference by object type reference and application id in database
        /// </summary>
        /// <param name="objectTypeReferenceID">Object Type Reference ID</param>
        /// <param name="applicationID">Application Id</param>
        /// <returns>Array of root object instance reference</returns>
        public ObjectInstanceReference[] GetObjectInstanceReferencesByReferenceAndApplicationID(int objectTypeReferenceID, int? applicationID)
        {
            ObjectsEntities context = null;
            try
            {
                context = new ObjectsEntities(this.ConnectionString);

                // Filters by type reference: both instance-ID slots are null, and only
                // objectTypeReferenceID and applicationID restrict the result.
                IQueryable<ObjectInstanceReference> objectInstanceReferencesQuery = _getObjectInstanceReferencesByIDQuery(
                                                                                        context,
                                                                                        null,
                                                                                        null,
                                                                                        objectTypeReferenceID,
                                                                                        applicationID);

                // ToArray runs the query while the context is open. The array is then enriched and
                // stays usable after finally disposes the context.
                ObjectInstanceReference[] objectInstanceReferences = objectInstanceReferencesQuery.ToArray();

                // SetHasChildrenProperty issues one extra query per returned item, so its cost
                // grows with the size of the array.
                SetHasChildrenProperty(context, objectInstanceReferences.AsQueryable());

                return objectInstanceReferences;
            }
            catch (Exception ex)
            {
                logger.ErrorException("GetObjectInstanceReferencesByReferenceAndApplicationID failed for object type reference " + objectTypeReferenceID + ": " + ex.Message, ex);
                // On error this returns null, so callers see either an array or null.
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
        /// Sets the HasChildren property of each item in the provided list, if the object instance reference of the list has at least one child (defined in the ObjectInstanceReferenceEntities table)
        /// </summary>
        /// <param name="context">data base context</param>
        /// <param name="objectInstanceReferences">object instance references list</param>
        private static void SetHasChildrenProperty(ObjectsEntities context, IQueryable<ObjectInstanceReference> objectInstanceReferences)
        {
            // Called with null as the second argument; the ParentObjectInstanceID values of this
            // query form the set of instances that have children.
            IQueryable<ObjectInstanceReferenceEntity> objectInstanceReferenceEntities = _getObjectInstanceReferencesQuery(context, null);
            IQueryable<int> parentInstanceIds = objectInstanceReferenceEntities.Select(e => e.ParentObjectInstanceID);

            // Each Contains runs as its own database query: a reference gets true when its
            // referenced instance appears as a parent. With parent IDs {3, 8}, referenced
            // instances 8 and 11 get true and false.
            foreach (var objectInstanceRef in objectInstanceReferences)
            {
                objectInstanceRef.ReferenceObjectHasChildren = parentInstanceIds.Contains(objectInstanceRef.ReferenceObjectInstanceID);
            }
        }

        /// <summary>
        /// Gets an array of object instance reference by object instance ID and an application id
        /// </summary>
        /// <param name="objectInstanceID">Object Instance ID</param>
        /// <param name="applicationID">Application Id</param>
        /// <returns>Array of object instance reference</returns>
        public ObjectInstanceReference[] GetObjectInstanceReferencesByInstanceID(int objectInstanceID, int? applicationID)
        {
            ObjectsEntities context = null;
            try
            {
                context = new ObjectsEntities(this.ConnectionString);

                // objectInstanceID goes in the first ID slot, the same slot
                // GetObjectInstanceReferencesByParentID uses, so both methods run the same query.
                var objectInstanceRefQuery = _getObjectInstanceReferencesByIDQuery(context, objectInstanceID, null, null, applicationID);

                ObjectInstanceReference[] objectInstanceRefs = objectInstanceRefQuery.ToArray();

                SetHasChildrenProperty(context, objectInstanceRefs.AsQueryable());

                return objectInstanceRefs;
            }
            catch (Exception ex)
            {
                // Only the stack trace is logged as the message, and the caller receives null.
                logger.ErrorException(ex.StackTrace, ex);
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
        /// Gets an array of object instance reference by an object id and an application id
        /// </summary>
        /// <param name="parentObjectInstanceId">Object id</param>
        /// <param name="applicationID">Application Id</param>
        /// <param name="setHasChildren">Indicates if the HasChildren property of results should be queried on database. Default value is <c>true</c>. 
        /// If <c>false</c> the HasChildren property will always be set to <c>false</c></param>
        /// <returns>Array of object instance reference</returns>
        public ObjectInstanceReference[] GetObjectInstanceReferencesByParentID(int parentObjectInstanceId, int? applicationID, bool setHasChildren = true)
        {
            ObjectsEntities context = null;
            try
            {
                context = new ObjectsEntities(this.ConnectionString);

                // The parent ID goes in the first ID slot, with no type reference filter.
                var objectInstanceRefQuery = _getObjectInstanceReferencesByIDQuery(context, parentObjectInstanceId, null, null, applicationID);

                ObjectInstanceReference[] objectInstanceRefs = objectInstanceRefQuery.ToArray();

                // When setHasChildren is false, the per-item queries are skipped and
                // ReferenceObjectHasChildren keeps whatever value the query produced.
                if (setHasChildren)
                {
                    SetHasChildrenProperty(context, objectInstanceRefs.AsQueryable());
                }

                return objectInstanceRefs;
            }
            catch (Exception ex)
            {
                logger.ErrorException("Could not get child object instance references of the parent object " + parentObjectInstanceId, ex);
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
        /// Gets an array of object instance reference by an object id and an application id
        /// </summary>
        /// <param name="childObjectInstanceId">Object id</param>
        /// <param name="applicationID">Application Id</param>
        /// <returns>Array of object instance reference</returns>
        public ObjectInstanceReference[] GetObjectInstanceReferencesByChildID(int childObjectInstanceId, int? applicationID)
        {
            ObjectsEntities context = null;
            try
            {
                context = new ObjectsEntities(this.ConnectionString);

                // The child ID goes in the second ID slot, unlike the parent and instance lookups,
                // which use the first.
                var objectInstanceRefQuery = _getObjectInstanceReferencesByIDQuery(context, null, childObjectInstanceId, null, applicationID);

                ObjectInstanceReference[] objectInstanceRefs = objectInstanceRefQuery.ToArray();

                SetHasChildrenProperty(context, objectInstanceRefs.AsQueryable());

                return objectInstanceRefs;
            }
            catch (Exception ex)
            {
                logger.Error("Could not get parent object instance references of the child object " + childObjectInstanceId + " : " + ex.Message);
                // Unlike the other readers, this one returns an empty array on error, so a failure
                // looks the same as having no parents.
                return new ObjectInstanceReference[] { };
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

        #region Set object instance Reference Functions
        /// <summary>
        /// Sets a reference between a parent object instance and a reference object instance within the provided DAO context
        /// </summary>
        /// <param name="daoContext">DAO context</param>
        /// <param name="parentObjectInstanceID">Parent object instance id</param>
        /// <param name="referenceObjectInstanceID">Reference object instance id</param>
        /// <param name="objectTypeReferenceID">Object type reference id</param>
        /// <param name="order">Display order</param>
        /// <param name="invertedRelation">Detects if the object relation is inverted</param>
        /// <returns>Result of the operation</returns>
        public ResultInfo SetObjectInstanceReference(IDisposable daoContext, int parentObjectInstanceID, int referenceObjectInstanceID, int objectTypeReferenceID, int? order, bool invertedRelation)
        {
            ObjectsEntities context = null;
            try
            {
                // The caller's context is used and not disposed here. A daoContext that is not an
                // ObjectsEntities makes the cast throw, which returns UNEXPECTED_ERROR.
                context = (ObjectsEntities)daoContext;
                return SetObjectInstanceReference(context, parentObjectInstanceID, referenceObjectInstanceID, objectTypeReferenceID, order, invertedRelation);
            }
            catch (Exception ex)
            {
                logger.ErrorException("SetObjectInstanceReference failed for parent object instance " + parentObjectInstanceID + " reference object instance " + referenceObjectInstanceID + "object type reference " + objectTypeReferenceID + ": " + ex.Message, ex);
                return Results.UNEXPECTED_ERROR;
            }
        }

        /// <summary>
        /// Sets a reference between a parent object instance and a reference the object instance according to a relation defined in an existing object type reference
        /// </summary>        
        /// <param name="context">EF Database context</param>
        /// <param name="parentObjectInstanceID">Parent object instance id</param>
        /// <param name="referenceObjectInstanceID">Reference object instance id</param>
        /// <param name="objectTypeReferenceID">Object type reference id</param>
        /// <param name="order">Display order</param>
        /// <param name="invertedRelation">Detects if the object relation is inverted</param>
        /// <returns>Result of the operation</returns>
        private ResultInfo SetObjectInstanceReference(ObjectsEntities context, int parentObjectInstanceID, int referenceObjectInstanceID, int objectTypeReferenceID, int? order, bool invertedRelation = false)
        {
            #region Detect Inverted Relation

            // An inverted relation swaps the two instance IDs before any lookup, so every check
            // below uses the swapped roles. Parent 5 with reference 9 becomes parent 9 with
            // reference 5.
            if (invertedRelation)
            {
                int oldParentObjectInstanceID = parentObjectInstanceID;
                parentObjectInstanceID = referenceObjectInstanceID;
                referenceObjectInstanceID = oldParentObjectInstanceID;
            }
            #endregion

            #region Gets the reference between object instances
            // Looks for a link between exactly these two instances under this type reference.
            IQueryable<ObjectInstanceReferenceEntity> objectInstanceRefQuery = _getObjectInstanceReferenceEntitiesByIDQuery(context, parentObjectInstanceID, referenceObjectInstanceID, objectTypeReferenceID, -1);

            // When that link already exists, nothing is checked or written and the method ends
            // with SUCCESS, so repeated calls change nothing.
            if (objectInstanceRefQuery.Count() == 0)
            {                
                #endregion

                #region Checks if the reference is allowed by an object type reference
                IQueryable<ObjectInstanceEntity> objectInstances = _getObjectInstancesByIDQuery(context, parentObjectInstanceID);
                // The parent instance must match exactly one row; otherwise the result is
                // OBJECT_INSTANCE_ID_DOES_NOT_EXIST.
                if (objectInstances.Count() == 1)
                {
                    int objectInstanceTypeId = objectInstances.First().ObjectTypeID;
                    // A negative type reference ID combined with a positive instance type switches
                    // the parent type used below to -20. A type reference ID of 0 or more keeps
                    // the instance's own type.
                    if (objectTypeReferenceID < 0 && objectInstanceTypeId > 0)
                    {                        
                        objectInstanceTypeId = -20;
                        
                    }

                    // The type reference must match exactly once under that parent type; otherwise
                    // the link is refused with OBJECT_TYPE_REFERENCE_DOES_NOT_EXIST.
                    IQueryable<ObjectTypeReferenceEntity> objectTypeReferences = _getObjectTypeReferenceByIDAndParentObjectTypeQuery(context, objectTypeReferenceID, objectInstanceTypeId);
                    if (objectTypeReferences.Count() == 1)
                    {
                        ObjectTypeReferenceEntity objectTypeReference = objectTypeReferences.First();

                        // When the referenced type's ID is -30, the reference ID is checked as a
                        // property definition ID. For any other type, it must be an existing
                        // object instance.
                        if (objectTypeReference.ChildReferenceObjectType.ID == -30)
                        {
                            IQueryable<PropertyDefinitionEntity> referencePropertyDefinitionEntities;
                            referencePropertyDefinitionEntities = _getPropertyDefinitionsByIDQuery(context, referenceObjectInstanceID);
                            if (referencePropertyDefinitionEntities.Count() != 1)
                            {
                                logger.Error("SetObjectInstanceReference failed : the property definition id '{0}' is not defined in the database", referenceObjectInstanceID);

                                return Results.PROPERTY_DEFINITION_ID_DOES_NOT_EXIST;
                            }
                        }
                        else
                        {
                            IQueryable<ObjectInstanceEntity> referenceObjectInstances;
                            referenceObjectInstances = _getObjectInstancesByIDQuery(context, referenceObjectInstanceID);
                            if (referenceObjectInstances.Count() != 1)
                            {
                                logger.Error("SetObjectInstanceReference failed : the reference object instance id '{0}' is not defined in the database", referenceObjectInstanceID);

                                return Results.OBJECT_INSTANCE_ID_DOES_NOT_EXIST;
                            }
                        }

                        #region Set order
                        // Loads this parent's existing links under the same type reference, for
                        // any referenced instance, to decide cardinality and order.
                        objectInstanceRefQuery = _getObjectInstanceReferenceEntitiesByParentIDQuery(context, parentObjectInstanceID, null, objectTypeReferenceID, -1);
                        // By existing link count: 0 keeps the order as given. 1 or more on a
                        // collection derives the order. 2 or more on a non-collection is refused.
                        // Exactly 1 on a non-collection is replaced below.
                        if (objectInstanceRefQuery.Count() > 1 || (objectInstanceRefQuery.Count() == 1 && objectTypeReference.IsCollection))
                        {
                            if (objectTypeReference.IsCollection == false)
                            {
                                logger.Error("SetObjectInstanceReference failed : the object instance reference is not a collection, the parent object instance ID '{0}' could not contain more than one reference object instance ID", parentObjectInstanceID);

                                return Results.OBJECT_INSTANCE_REFERENCE_IS_NOT_A_COLLECTION;
                            }
                            else
                            {
                                // A null order becomes one past the highest existing Order; with
                                // existing orders 0 and 4, the new link gets 5. A given order is
                                // kept even if another link already uses it.
                                order = order == null ? objectInstanceRefQuery.Max(e => e.Order) + 1 : order;
                            }
                        }

                        // A non-collection holds one link, so the old link is deleted and saved
                        // first. The new link is then added and saved in a separate SaveChanges
                        // call.
                        if (objectInstanceRefQuery.Count() == 1 && !objectTypeReference.IsCollection)
                        {
                            context.ObjectInstanceReferenceEntities.DeleteObject(objectInstanceRefQuery.First());
                            context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);
                        }
                        #endregion

                        // The new link is built from a fresh entity and saved at once. SUCCESS is
                        // returned only after that save completes.
                        ObjectInstanceReferenceEntity newInstanceRef = context.ObjectInstanceReferenceEntities.CreateObject();

                        newInstanceRef.ParentObjectInstanceID = parentObjectInstanceID;
                        newInstanceRef.ObjectTypeReferenceID = objectTypeReference.ID;
                        newInstanceRef.ReferenceObjectInstanceID = referenceObjectInstanceID;
                        // When order is still null, as for a first link or a replaced
                        // non-collection link sent without one, the stored Order is 0.
                        newInstanceRef.Order = order == null ? 0 : (int)order;

                        context.ObjectInstanceReferenceEntities.AddObject(newInstanceRef);
                        context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

                        return Results.SUCCESS;
                    }

                    // Reached when the type reference lookup under the parent's type did not
                    // return exactly one row.
                    logger.Error("SetObjectInstanceReference failed : the relation between the parent object instance ID '{0}' and the reference object instance ID '{1}' is not defined in an object type reference", parentObjectInstanceID, referenceObjectInstanceID);

                    return Results.OBJECT_TYPE_REFERENCE_DOES_NOT_EXIST;
                }

                // Reached when the parent instance lookup, after any inversion swap, did not
                // return exactly one row.
                logger.Error("SetObjectInstanceReference failed : the parent object instance id '{0}' is not defined in the database", parentObjectInstanceID);

                return Results.OBJECT_INSTANCE_ID_DOES_NOT_EXIST;
                #endregion
            }

            // Nothing to do
            return Results.SUCCESS;
        }
        #endregion

        #region Remove object instance reference Functions
        /// <summary>
        /// Casts the caller's context and passes all arguments unchanged to the overload that takes
        /// ObjectsEntities, including the nullable IDs and the inversion flag. The context is not
        /// disposed here, and any exception is logged with the three IDs and returned as
        /// UNEXPECTED_ERROR.
        /// </summary>
        public ResultInfo RemoveObjectInstanceReference(IDisposable daoContext, int? parentObjectInstanceID, int? referenceObjectInstanceID, int? objectTypeReferenceID, bool invertedRelation)
        {
            ObjectsEntities context = null;
            try
            {
                context = (ObjectsEntities)daoContext;
                return RemoveObjectInstanceReference(context, parentObjectInstanceID, referenceObjectInstanceID, objectTypeReferenceID, invertedRelation);
            }
            catch (Exception ex)
            {
                logger.ErrorException("Could not remove object instance reference for parent: " + parentObjectInstanceID + ", reference: " + referenceObjectInstanceID + " and type: " + objectTypeReferenceID, ex);
                return Results.UNEXPECTED_ERROR;
            }
        }
        #endregion
    }
}
