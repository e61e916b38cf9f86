/*
 * Writes to an Entity Framework object store: it removes links between object instances and
 * replaces the indexed values stored for an object instance's properties.
 * RemoveObjectInstanceReferences opens its own context, reads the parent's links, and deletes
 * those of one reference type one by one through RemoveObjectInstanceReference, which saves after
 * each deletion. SetObjectPropertyValue checks that the instance, the property definition, and the
 * instance type's use of that definition exist. It then syncs the stored rows by index: it updates
 * rows whose index is still supplied, deletes the rest, and inserts indexes not yet stored.
 * SetObjectPropertyValues does the same for a list of properties inside a context the caller
 * supplies and keeps, saving once at the end. Results come back as ResultInfo values, with
 * exceptions caught and logged in the three methods that own or receive a context.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Data.Objects;
using Welrevio.BO;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;

namespace Welrevio.DAL.EntityFramework
{
	public partial class EntityObjectDao : IObjectDao
	{
        #region Object instances
	/// <summary>
	/// Removes every link of one reference type from a parent, returning the first failing result
	/// or SUCCESS. The links are read through GetObjectInstanceReferencesByParentID, not through
	/// the local context, and are then deleted one at a time in the local context. invertedRelation
	/// is passed unchanged to each single removal.
	/// </summary>
	public ResultInfo RemoveObjectInstanceReferences(int parentObjectInstanceID, int objectTypeReferenceID, int? applicationID, bool invertedRelation = false)
        {
            ObjectsEntities context = null;
			// Starts as SUCCESS so that a parent with no links of this type reports success
			// without touching the database.
			ResultInfo removeResult = Results.SUCCESS;

			try
            {
                context = new ObjectsEntities(ConnectionString);

                var objectInstanceReferences = GetObjectInstanceReferencesByParentID(parentObjectInstanceID, applicationID, true);
				// The type filter runs in memory on the fetched links; only their
				// ReferenceObjectInstanceID values drive the removals.
				foreach (int referenceObjectInstanceID in objectInstanceReferences.Where(e => e.ObjectTypeReferenceID == objectTypeReferenceID).Select(e => e.ReferenceObjectInstanceID))
				{
					// Each call saves its own deletion, so links removed before a failure stay
					// removed.
					removeResult = RemoveObjectInstanceReference(context, parentObjectInstanceID, referenceObjectInstanceID, objectTypeReferenceID, invertedRelation);
					if (removeResult.IsFailure)
					{
						// Stops at the first failure and returns it; the remaining links of this
						// type are left in place.
						break;
					}
				}
				return removeResult;
            }
            catch (Exception E)
            {
                // Any exception, from the read or from a removal, is logged with the parent and
                // type IDs and reported as UNEXPECTED_ERROR; deletions already saved are not
                // undone.
                logger.ErrorException("Could not remove object instance reference for parent: " + parentObjectInstanceID + " and type: " + objectTypeReferenceID, E);
                return Results.UNEXPECTED_ERROR;
            }
			finally
			{
				// The context is still null if its constructor threw, so it is only disposed when
				// it was created.
				if (context != null)
				{
					context.Dispose();
				}
			}
        }

        /// <summary>
        /// Deletes one link in a context the caller owns and keeps. The nullable IDs act as
        /// optional filters, and the first one present decides which query is used. The row is
        /// deleted and saved only when exactly one match exists. Two or more matches return
        /// NOT_FOUND without deleting anything. Zero matches return NOT_FOUND when a reference ID
        /// was given, and SUCCESS otherwise. The method has no catch of its own, so exceptions
        /// reach the caller.
        /// </summary>
        public ResultInfo RemoveObjectInstanceReference(ObjectsEntities context, Int32? parentObjectInstanceID, Int32? referenceObjectInstanceID, Int32? objectTypeReferenceID, bool invertedRelation)
        {
			IQueryable<ObjectInstanceReferenceEntity> objectInstanceReferenceEntities;
			if (invertedRelation)
			{
				// With inverted links, the given reference ID is passed where the non-inverted
				// branch puts the parent. For example, parent 5 and reference 9 query with 9 in
				// the parent position and 5 as the other filter.
				if (referenceObjectInstanceID != null)
				{
					objectInstanceReferenceEntities = _getObjectInstanceReferenceEntitiesByParentIDQuery(context, referenceObjectInstanceID.Value, parentObjectInstanceID, objectTypeReferenceID, -1);
				}
				else if (parentObjectInstanceID != null)
				{
					// No reference ID but a parent ID: the parent value goes into the second
					// position of the by-ID query, the slot the non-inverted branch fills with the
					// reference.
					objectInstanceReferenceEntities = _getObjectInstanceReferenceEntitiesByIDQuery(context, referenceObjectInstanceID, parentObjectInstanceID.Value, objectTypeReferenceID, -1);
				}
				else
				{
					// Neither ID is given, so only the type filters. A deletion then happens only
					// if that type has exactly one link in the whole store.
					objectInstanceReferenceEntities = _getObjectInstanceReferencesQuery(context, objectTypeReferenceID);
				}
			}
			else
			{
				if (referenceObjectInstanceID != null)
				{
					// Non-inverted with a reference ID: the parent ID (possibly null) and the
					// reference ID both narrow the query.
					objectInstanceReferenceEntities = _getObjectInstanceReferenceEntitiesByIDQuery(context, parentObjectInstanceID, referenceObjectInstanceID.Value, objectTypeReferenceID, -1);
				}
				else if (parentObjectInstanceID != null)
                {
					// Only the parent is known, so every link of the parent (optionally narrowed
					// by type) is a candidate.
					objectInstanceReferenceEntities = _getObjectInstanceReferenceEntitiesByParentIDQuery(context, parentObjectInstanceID.Value, referenceObjectInstanceID, objectTypeReferenceID, -1);
                }
                else
                {
					objectInstanceReferenceEntities = _getObjectInstanceReferencesQuery(context, objectTypeReferenceID);
                }
			}

            // Count and First each run the query against the database, so the row is found twice
            // before it is deleted.
            if (objectInstanceReferenceEntities.Count() == 1)
            {
                context.ObjectInstanceReferenceEntities.DeleteObject(objectInstanceReferenceEntities.First());
                // Saving here commits this single deletion at once, independent of any later
                // removal by the same caller.
                context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

                return Results.SUCCESS;
            }
            else if (objectInstanceReferenceEntities.Count() > 1)
            {
				// An ambiguous match deletes nothing and is reported as NOT_FOUND rather than as
				// success.
				logger.Error("RemoveObjectInstanceReference failed : found several references for parent object instance id '{0}', reference object instance id '{1}' and reference type id '{2}'", parentObjectInstanceID, referenceObjectInstanceID, objectTypeReferenceID);
                return Results.NOT_FOUND;
            }
            else if (referenceObjectInstanceID != null)
            {
                // A specific reference was asked for but no matching link exists.
                logger.Error("RemoveObjectInstanceReference failed : parent object instance id '{0}' and reference object instance id '{1}' not defined in the database", parentObjectInstanceID, referenceObjectInstanceID);
                return Results.NOT_FOUND;
            }
			else
			{
				// Without a specific reference ID, finding nothing is treated as nothing to
				// remove.
				return Results.SUCCESS;
			}
        }
#endregion

        #region Object property values

        /// <summary>
        /// Replaces all stored values of one property on one instance, using its own context.
        /// Checks run in order: the instance must match exactly one row, the definition must match
        /// exactly one row, and the instance's object type must list that definition. Each failed
        /// check returns its own code. When rows exist, a null Values list deletes them all, and a
        /// non-null list is synced by index. When no rows exist, each supplied value is inserted
        /// through Mapper.Map. A null Values list with no stored rows returns SUCCESS and writes
        /// nothing.
        /// </summary>
        public ResultInfo SetObjectPropertyValue(ObjectPropertyValue objectPropertyValue)
        {
            ObjectsEntities context = null;
            try
            {
                context = new ObjectsEntities(ConnectionString);

                var objectInstanceEntities = _getObjectInstancesByIDQuery(context, objectPropertyValue.ObjectInstanceID);
                if (objectInstanceEntities.Count() == 1)
                {
                    var propertyDefinitionEntities = _getPropertyDefinitionsByIDQuery(context, objectPropertyValue.PropertyDefinitionID);
                    if (propertyDefinitionEntities.Count() == 1)
                    {
                        // Looks through the property definitions declared by the instance's object
                        // type; at least one match is required before anything is written.
                        var objectTypePropertyEntities = objectInstanceEntities.First().ObjectType.ObjectTypeProperties.Where(e => e.PropertyDefinitionID == propertyDefinitionEntities.First().ID);
                        if (objectTypePropertyEntities.Any())
                        {
                            // Sets LastChange on the caller's object itself, so the caller sees
                            // the stamp, and every row written by this call shares the same time.
                            if (objectPropertyValue.LastChange == null)
                            {
                                objectPropertyValue.LastChange = DateTime.UtcNow;
                            }

                            var existingObjectPropertyValueEntities = _getObjectPropertyValuesByIDQuery(context, objectPropertyValue.ObjectInstanceID, objectPropertyValue.PropertyDefinitionID);

                            if (existingObjectPropertyValueEntities != null && existingObjectPropertyValueEntities.Any())
                            {
                                if (objectPropertyValue.Values != null)
                                {
                                    // The definition's type picks the column. Numerical values go
                                    // into Value as a double. Actual DateTime values go into
                                    // StringValue as invariant-culture text. Anything else goes
                                    // into StringValue as text of at most 1000 characters.
                                    var propertyType = PropertyType.GetPropertyType((PropertyTypeID)propertyDefinitionEntities.First().TypeID);
                                    bool isNumerical = propertyType.IsNumerical();
                                    bool isDateTime = propertyType.IsDateTime();

                                    // Each stored row is updated if its index is supplied and
                                    // deleted otherwise. For example, stored indexes 0, 1, 2 and
                                    // supplied indexes 1, 3 delete 0 and 2, update 1, and insert 3
                                    // in the loop below.
                                    foreach (var oneObjectPropertyValueEntity in existingObjectPropertyValueEntities.OrderBy(ind => ind.Index))
                                    {
                                        if (objectPropertyValue.Values.Any(e => e.Index == oneObjectPropertyValueEntity.Index))
                                        {
                                            // If several supplied values share an index, the first
                                            // in list order is the one written.
                                            var timedValue = objectPropertyValue.Values.Where(e => e.Index == oneObjectPropertyValueEntity.Index).First();
                                            if (isNumerical)
                                            {
                                                oneObjectPropertyValueEntity.Value = Convert.ToDouble(timedValue.Value);
                                                oneObjectPropertyValueEntity.StringValue = null;
                                            }
                                            else if (isDateTime && timedValue.Value.GetType() == typeof(DateTime))
                                            {
                                                oneObjectPropertyValueEntity.Value = null;
                                                // A DateTime property whose value is not a DateTime
                                                // object falls through to the plain string branch
                                                // instead.
                                                oneObjectPropertyValueEntity.StringValue = Convert.ToDateTime(timedValue.Value).ToString(CultureInfo.InvariantCulture);
                                            }
                                            else
                                            {
                                                oneObjectPropertyValueEntity.Value = null;
                                                // Text longer than 1000 characters is cut to its
                                                // first 1000, and the cut value is written back into
                                                // the caller's timed value as well. A 1500-character
                                                // string keeps characters 0 to 999.
                                                if (timedValue.Value.ToString().Length > 1000)
                                                {
                                                    logger.Warn("SetObjectPropertyValue failed : string property '{0}' is too long. It will be trimmed", timedValue.Value);
                                                    timedValue.Value = timedValue.Value.ToString().Substring(0, 1000);
                                                }
                                                oneObjectPropertyValueEntity.StringValue = timedValue.Value.ToString();
                                            }

                                            oneObjectPropertyValueEntity.TimestampGMT = timedValue.TimeStampGMT;
                                            oneObjectPropertyValueEntity.LastChange = objectPropertyValue.LastChange.Value;
                                            // Pushes the edited scalar values onto the context's
                                            // tracked copy of this row so the save below writes
                                            // them.
                                            context.ObjectPropertyValueEntities.ApplyCurrentValues(oneObjectPropertyValueEntity);
                                        }
                                        else
                                        {
                                            context.ObjectPropertyValueEntities.DeleteObject(oneObjectPropertyValueEntity);
                                        }
                                    }

                                    // This query runs again against the database. Deletions are
                                    // not saved yet, so deleted rows' indexes still count here,
                                    // but those indexes are not among the supplied ones anyway.
                                    var existingIndexes = from existingObjectPropertyValueEntity in existingObjectPropertyValueEntities
                                                          select existingObjectPropertyValueEntity.Index;

                                    var newIndexes = from newObjectPropertyValue in objectPropertyValue.Values.OrderBy(el => el.Index)
                                                     select newObjectPropertyValue.Index;

                                    // Distinct keeps a repeated supplied index from being inserted
                                    // twice, and Except drops every index that already has a row.
                                    var difference = newIndexes.Distinct().Except(existingIndexes);

                                    foreach (int i in difference)
                                    {
                                        // As in the update loop, the first supplied value with
                                        // this index wins.
                                        var timedValue = objectPropertyValue.Values.Where(e => e.Index == i).First();

                                        // New rows take the instance and definition IDs from the
                                        // supplied value, and the shared LastChange stamp.
                                        var newObjectPropertyValueEntity = context.ObjectPropertyValueEntities.CreateObject();
                                        newObjectPropertyValueEntity.ObjectInstanceID = objectPropertyValue.ObjectInstanceID;
                                        newObjectPropertyValueEntity.PropertyDefinitionID = objectPropertyValue.PropertyDefinitionID;
                                        newObjectPropertyValueEntity.Index = timedValue.Index;
                                        newObjectPropertyValueEntity.TimestampGMT = timedValue.TimeStampGMT;
                                        newObjectPropertyValueEntity.LastChange = objectPropertyValue.LastChange.Value;
                                        if (isNumerical)
                                        {
                                            newObjectPropertyValueEntity.Value = Convert.ToDouble(timedValue.Value);
                                            newObjectPropertyValueEntity.StringValue = null;
                                        }
                                        else if (isDateTime && timedValue.Value.GetType() == typeof(DateTime))
                                        {
                                            newObjectPropertyValueEntity.Value = null;
                                            newObjectPropertyValueEntity.StringValue = Convert.ToDateTime(timedValue.Value).ToString(CultureInfo.InvariantCulture);
                                        }
                                        else
                                        {
                                            newObjectPropertyValueEntity.Value = null;
                                            if (timedValue.Value.ToString().Length > 1000)
                                            {
                                                logger.Warn("SetObjectPropertyValue failed : string property '{0}' is too long. It will be trimmed", timedValue.Value);
                                                timedValue.Value = timedValue.Value.ToString().Substring(0, 1000);
                                            }
                                            newObjectPropertyValueEntity.StringValue = timedValue.Value.ToString();
                                        }

                                        context.ObjectPropertyValueEntities.AddObject(newObjectPropertyValueEntity);
                                    }

                                    // Updates, deletions and inserts for this property are
                                    // committed together in one save.
                                    context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);
                                }
                                else
                                {
                                    // A null Values list with stored rows clears the property by
                                    // deleting every row.
                                    foreach (var oneObjectPropertyValueEntity in existingObjectPropertyValueEntities)
                                    {
                                        context.ObjectPropertyValueEntities.DeleteObject(oneObjectPropertyValueEntity);
                                    }

                                    context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);
                                }

                                return Results.SUCCESS;
                            }
                            else if (objectPropertyValue.Values != null)
                            {
                                if (objectPropertyValue.LastChange == null)
                                {
                                    objectPropertyValue.LastChange = DateTime.UtcNow;
                                }
                                // Each supplied value is mapped by its position i in the list, and
                                // how its value is converted is left to Mapper.Map.
                                for (int i = 0; i < objectPropertyValue.Values.Count; i++)
                                {
                                    ObjectPropertyValueEntity objectPropertyValueEntity = context.ObjectPropertyValueEntities.CreateObject();
                                    Mapper.Map(objectPropertyValueEntity, objectPropertyValue, i);
                                    context.ObjectPropertyValueEntities.AddObject(objectPropertyValueEntity);
                                }

                                context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);
                            }

                            // Also reached when Values is null and no rows exist, with nothing
                            // written.
                            return Results.SUCCESS;
                        }
                        else
                        {
                            // The definition exists but is not part of the instance's object type.
                            logger.Error("SetObjectPropertyValue failed : the object instance id '{0}' does not define the property definition id '{1}'", objectPropertyValue.ObjectInstanceID, objectPropertyValue.PropertyDefinitionID);
                            return Results.OBJECT_INSTANCE_DOES_NOT_DEFINE_PROPERTY_DEFINITION;
                        }
                    }
                    else
                    {
                        logger.Error("SetObjectPropertyValue failed : property definition ID '{0}' does not exist in the database", objectPropertyValue.PropertyDefinitionID);
                        return Results.PROPERTY_DEFINITION_ID_DOES_NOT_EXIST;
                    }
                }
                else
                {
                    logger.Error("SetObjectPropertyValue failed : object instance ID '{0}' is not defined in the database", objectPropertyValue.ObjectInstanceID);
                    return Results.OBJECT_INSTANCE_ID_DOES_NOT_EXIST;
                }
            }
            catch (Exception E)
            {
                // Any exception, such as a failed number conversion, is logged with both IDs and
                // reported as UNEXPECTED_ERROR; unsaved changes are dropped with the context.
                logger.ErrorException("SetObjectPropertyValue failed for object instance: " + objectPropertyValue.ObjectInstanceID + " and property definition: " + objectPropertyValue.PropertyDefinitionID + ": " + E.Message, E);
                return Results.UNEXPECTED_ERROR;
            }
            finally
            {
                // The context is null if its constructor threw, so it is disposed only when
                // created.
                if (context != null)
                {
                    context.Dispose();
                }
            }
        }

        /// <summary>
        /// Syncs several properties of one instance inside the caller's context, which must be an
        /// ObjectsEntities; a different type throws at the cast and becomes UNEXPECTED_ERROR. The
        /// context is never disposed here. Every distinct definition ID in the list must be
        /// declared by the instance's object type, or nothing is written. With bNewObjectInstance
        /// true, stored rows are not read, so every property with values is inserted. All changes
        /// are saved in one call at the end.
        /// </summary>
        public ResultInfo SetObjectPropertyValues(IDisposable daoContext, int objectInstanceID, List<ObjectPropertyValue> objectPropertyValues, bool bNewObjectInstance)
        {
            ObjectsEntities context = null;
            ResultInfo result = Results.SUCCESS;
            try
            {
                context = ((ObjectsEntities)daoContext);

                var objectInstanceEntities = _getObjectInstancesByIDQuery(context, objectInstanceID);
                if (objectInstanceEntities.Count() == 1)
                {
                    // Distinct IDs make repeats harmless in the check. For example, IDs 3, 3, 7 on
                    // a type declaring only 3 give 1 match against 2 IDs, and the call is
                    // rejected.
                    var propertyDefinitionIDs = objectPropertyValues.Select(e => e.PropertyDefinitionID).Distinct();
                    var matchingPropertyDefinitionIDs = objectInstanceEntities.First().ObjectType.ObjectTypeProperties.Where(e => propertyDefinitionIDs.Contains(e.PropertyDefinitionID)).Select(e => e.PropertyDefinitionID).Distinct();
                    int count = matchingPropertyDefinitionIDs.Count();
                    if (count == propertyDefinitionIDs.Count())
                    {
                        IQueryable<ObjectPropertyValueEntity> existingObjectPropertyValueEntities = null;
                        if (!bNewObjectInstance)
                        {
                            // All rows of the instance are queried once here and narrowed per
                            // property inside the loop.
                            existingObjectPropertyValueEntities = _getObjectInstancePropertiesValuesByObjectInstanceIDQuery(context, objectInstanceID);
                        }

                        foreach (var objectPropertyValue in objectPropertyValues)
                        {
                            // The caller's objects are stamped in place, one time per property
                            // value object.
                            if (objectPropertyValue.LastChange == null)
                            {
                                objectPropertyValue.LastChange = DateTime.UtcNow;
                            }

                            IOrderedQueryable<ObjectPropertyValueEntity> existingObjectPropertyValueEntitiesForProperty = null;
                            if (!bNewObjectInstance)
                            {
                                // Rows are matched by the objectInstanceID argument and the
                                // property's definition ID, ordered by index.
                                existingObjectPropertyValueEntitiesForProperty = existingObjectPropertyValueEntities.Where(e => e.PropertyDefinitionID == objectPropertyValue.PropertyDefinitionID).OrderBy(e => e.Index);
                            }
                            if (existingObjectPropertyValueEntitiesForProperty != null && existingObjectPropertyValueEntitiesForProperty.Any())
                            {
                                if (objectPropertyValue.Values != null)
                                {
                                    foreach (var oneObjectPropertyValueEntity in existingObjectPropertyValueEntitiesForProperty.OrderBy(ind => ind.Index))
                                    {
                                        if (objectPropertyValue.Values.Any(e => e.Index == oneObjectPropertyValueEntity.Index))
                                        {
                                            var timedValue = objectPropertyValue.Values.Where(e => e.Index == oneObjectPropertyValueEntity.Index).First();
                                            // The number-or-text choice comes from the value
                                            // object's own IsNumerical, and there is no separate
                                            // DateTime branch.
                                            if (objectPropertyValue.IsNumerical())
                                            {
                                                if (String.IsNullOrEmpty(Convert.ToString(timedValue.Value))) oneObjectPropertyValueEntity.Value = null;
                                                else oneObjectPropertyValueEntity.Value = Convert.ToDouble(timedValue.Value);
                                                oneObjectPropertyValueEntity.StringValue = null;
                                            }
                                            else
                                            {
                                                oneObjectPropertyValueEntity.Value = null;
                                                // Convert.ToString turns a null value into an empty
                                                // string, so null is stored as empty text.
                                                string value = Convert.ToString(timedValue.Value);
                                                if (value.Length > 1000)
                                                {
                                                    logger.Warn("SetObjectPropertyValues failed : string property '{0}' is too long. It will be trimmed", value);
                                                    // Text over 1000 characters is cut to its first
                                                    // 1000, and the cut value replaces the caller's
                                                    // timed value too.
                                                    timedValue.Value = value = value.Substring(0, 1000);
                                                }
                                                oneObjectPropertyValueEntity.StringValue = value;
                                            }

                                            oneObjectPropertyValueEntity.TimestampGMT = timedValue.TimeStampGMT;
                                            oneObjectPropertyValueEntity.LastChange = objectPropertyValue.LastChange.Value;
                                            context.ObjectPropertyValueEntities.ApplyCurrentValues(oneObjectPropertyValueEntity);
                                        }
                                        else
                                        {
                                            // A stored index that is no longer supplied is
                                            // removed.
                                            context.ObjectPropertyValueEntities.DeleteObject(oneObjectPropertyValueEntity);
                                        }
                                    }

                                    var existingIndexes = from existingObjectPropertyValueEntity in existingObjectPropertyValueEntitiesForProperty
                                                          select existingObjectPropertyValueEntity.Index;

                                    var newIndexes = from newObjectPropertyValue in objectPropertyValue.Values.OrderBy(el => el.Index)
                                                     select newObjectPropertyValue.Index;

                                    // Same index sync as the single-property method: supplied
                                    // indexes with no stored row are inserted once each.
                                    var difference = newIndexes.Distinct().Except(existingIndexes);

                                    foreach (int i in difference)
                                    {
                                        var timedValue = objectPropertyValue.Values.Where(e => e.Index == i).First();

                                        var newObjectPropertyValueEntity = context.ObjectPropertyValueEntities.CreateObject();
                                        // New rows take ObjectInstanceID from each property value
                                        // object, not from the objectInstanceID argument used to
                                        // find stored rows.
                                        newObjectPropertyValueEntity.ObjectInstanceID = objectPropertyValue.ObjectInstanceID;
                                        newObjectPropertyValueEntity.PropertyDefinitionID = objectPropertyValue.PropertyDefinitionID;
                                        newObjectPropertyValueEntity.Index = timedValue.Index;
                                        newObjectPropertyValueEntity.TimestampGMT = timedValue.TimeStampGMT;
                                        newObjectPropertyValueEntity.LastChange = objectPropertyValue.LastChange.Value;
                                        if (objectPropertyValue.IsNumerical())
                                        {
                                            if (String.IsNullOrEmpty(Convert.ToString(timedValue.Value))) newObjectPropertyValueEntity.Value = null;
                                            else newObjectPropertyValueEntity.Value = Convert.ToDouble(timedValue.Value);
                                            newObjectPropertyValueEntity.StringValue = null;
                                        }
                                        else
                                        {
                                            newObjectPropertyValueEntity.Value = null;
                                            string value = Convert.ToString(timedValue.Value);
                                            if (value.Length > 1000)
                                            {
                                                logger.Warn("SetObjectPropertyValues failed : string property '{0}' is too long. It will be trimmed", value);
                                                timedValue.Value = value = value.Substring(0, 1000);
                                            }
                                            newObjectPropertyValueEntity.StringValue = value;
                                        }

                                        context.ObjectPropertyValueEntities.AddObject(newObjectPropertyValueEntity);
                                    }
                                }
                                else
                                {
                                    // A null Values list removes all stored rows of this property.
                                    foreach (var oneObjectPropertyValueEntity in existingObjectPropertyValueEntitiesForProperty)
                                    {
                                        context.ObjectPropertyValueEntities.DeleteObject(oneObjectPropertyValueEntity);
                                    }
                                }
                            }
                            else if (objectPropertyValue.Values != null)
                            {
                                if (objectPropertyValue.LastChange == null)
                                {
                                    objectPropertyValue.LastChange = DateTime.UtcNow;
                                }
                                // Inserted through Mapper.Map by list position, as for a new
                                // instance or a property with no stored rows.
                                for (int i = 0; i < objectPropertyValue.Values.Count; i++)
                                {
                                    ObjectPropertyValueEntity objectPropertyValueEntity = context.ObjectPropertyValueEntities.CreateObject();
                                    Mapper.Map(objectPropertyValueEntity, objectPropertyValue, i);
                                    context.ObjectPropertyValueEntities.AddObject(objectPropertyValueEntity);
                                }
                            }

                            if (result.IsFailure) break;
                        }

                        // One save commits every update, deletion and insert for all properties;
                        // an exception here is reported as UNEXPECTED_ERROR.
                        context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);
                    }
                    else
                    {
                        logger.Error("SetObjectPropertyValues failed : the object instance id '{0}' does not define some property definitions", objectInstanceID);
                        // Stored as the result and returned at the end without any save, so no
                        // property is changed.
                        result = Results.OBJECT_INSTANCE_DOES_NOT_DEFINE_PROPERTY_DEFINITION;
                    }
                }
                else
                {
                    logger.Error("SetObjectPropertyValues failed : object instance ID '{0}' is not defined in the database", objectInstanceID);
                    // Returns at once when the instance does not match exactly one row; nothing is
                    // saved.
                    return Results.OBJECT_INSTANCE_ID_DOES_NOT_EXIST;
                }
            }
            catch (Exception E)
            {
                // The exception is logged with the instance ID. The caller still owns the context
                // and any changes left pending in it.
                logger.ErrorException("SetObjectPropertyValues failed for object instance: " + objectInstanceID + ": " + E.Message, E);
                return Results.UNEXPECTED_ERROR;
            }
            return result;
        }
#endregion
    }
}
