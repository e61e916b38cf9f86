/*
 * Builds the logger and a large set of compiled LINQ to Entities queries once, in the static
 * constructor, and stores each in a static field. Each query is a delegate that takes an
 * ObjectsEntities context first and its filter values after it. Nullable arguments act as optional
 * filters through the "argument == null || test" pattern, so one compiled query covers both the
 * filtered and the unfiltered case. Instance listings page by ordering on ID and keeping IDs above
 * a start value. Tree, reference and permission queries join ObjectInstanceReference rows to
 * instances or chain reference rows to one another.
 */
using System;
using System.Data.Objects;
using System.Linq;
using Welrevio.BO.Localization;
using Welrevio.BO.Objects;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Units;
using NLog;

namespace Welrevio.DAL.EntityFramework
{
	/// <summary>
	/// Static initialisation of the logger and of the compiled queries the DAO methods call.
	/// Rows flagged Deleted are left out wherever the entity has that flag; a null filter argument
	/// means "any".
	/// </summary>
	public partial class EntityObjectDao
	{
		/// <summary>
		/// Runs once, before the type is first used, so each query is translated a single time and
		/// then reused by every caller. Because the context is passed in on each call, the caller
		/// owns the context and its lifetime. Results come from whichever database that context is
		/// connected to.
		/// </summary>
		static EntityObjectDao()
		{
			// The logger is held in a static field, so one logger instance serves the whole class.
			logger = LogManager.GetCurrentClassLogger();

			#region Versions, property definitions and object types

			// Returns the whole Versions set with no filter and no ordering. The Deleted rule used
			// elsewhere in this file is not applied here.
			_getVersionsQuery = CompiledQuery.Compile<ObjectsEntities, IQueryable<Version>>(
				(ctx) => ctx.Versions);

			// Sorted by ID so repeated calls return the live definitions in the same stable
			// sequence.
			_getPropertyDefinitionsQuery = CompiledQuery.Compile<ObjectsEntities, IQueryable<PropertyDefinitionEntity>>(
				(ctx) => ctx.PropertyDefinitionEntities.Where(e => !e.Deleted).OrderBy(e => e.ID));

			// A deleted definition yields an empty result rather than its row, so callers cannot
			// tell "deleted" apart from "never existed".
			_getPropertyDefinitionsByIDQuery = CompiledQuery.Compile<ObjectsEntities, int, IQueryable<PropertyDefinitionEntity>>(
				(ctx, id) => ctx.PropertyDefinitionEntities.Where(e => e.ID == id && !e.Deleted));

			// The name comparison runs in the database, so case and collation rules come from
			// there. If several live definitions share a name, all of them are returned.
			_getPropertyDefinitionsByNameQuery = CompiledQuery.Compile<ObjectsEntities, string, IQueryable<PropertyDefinitionEntity>>(
				(ctx, name) => ctx.PropertyDefinitionEntities.Where(e => e.Name == name && !e.Deleted));

			// system object types hold the reserved negative IDs
			_getMainSystemObjectTypesQuery = CompiledQuery.Compile<ObjectsEntities, IQueryable<ObjectTypeEntity>>(
				(ctx) => ctx.ObjectTypeEntities.Where(e => e.ID < 0 && !e.Deleted));

			// user defined object types; the root ones are referenced by no other object type
			_getObjectTypesQuery = CompiledQuery.Compile<ObjectsEntities, bool, IQueryable<ObjectTypeEntity>>(
				(ctx, rootOnly) => ctx.ObjectTypeEntities.Where(e => e.ID > 0 && !e.Deleted && (!rootOnly || !e.ObjectTypeParentsReferences.Any())));

			// A deleted type with a matching ID gives an empty result.
			_getObjectTypesByIDQuery = CompiledQuery.Compile<ObjectsEntities, int, IQueryable<ObjectTypeEntity>>(
				(ctx, id) => ctx.ObjectTypeEntities.Where(e => e.ID == id && !e.Deleted));

			// Exact name match, evaluated by the database; deleted types are left out.
			_getObjectTypesByNameQuery = CompiledQuery.Compile<ObjectsEntities, string, IQueryable<ObjectTypeEntity>>(
				(ctx, name) => ctx.ObjectTypeEntities.Where(e => e.Name == name && !e.Deleted));

			// Projects to the type ID only, so no entity is materialized. A deleted instance
			// yields no ID.
			_getObjectTypeIDByInstanceIDQuery = CompiledQuery.Compile<ObjectsEntities, int, IQueryable<int>>(
				(ctx, objectInstanceID) => ctx.ObjectInstanceEntities.Where(e => e.ID == objectInstanceID && !e.Deleted).Select(e => e.ObjectTypeID));

			// Moves from the instance to its ObjectType. Only the instance's Deleted flag is
			// tested; the returned type's own flag is not.
			_getObjectTypesByInstanceIDQuery = CompiledQuery.Compile<ObjectsEntities, int, IQueryable<ObjectTypeEntity>>(
				(ctx, objectInstanceID) => ctx.ObjectInstanceEntities.Where(e => e.ID == objectInstanceID && !e.Deleted).Select(e => e.ObjectType));

			// Same projection as the ID query two steps above but without the Deleted test, so it
			// still returns the type ID of a deleted instance.
			_getObjectTypeIDsByInstanceIDQuery = CompiledQuery.Compile<ObjectsEntities, int, IQueryable<int>>(
				(ctx, objectInstanceID) => ctx.ObjectInstanceEntities.Where(e => e.ID == objectInstanceID).Select(e => e.ObjectTypeID));

			// Sorted by the Order column so properties come back in their defined sequence. No
			// Deleted filter applies to these rows.
			_getObjectTypePropertiesByObjectTypeIDQuery = CompiledQuery.Compile<ObjectsEntities, int, IQueryable<ObjectTypePropertyEntity>>(
				(ctx, objectTypeID) => ctx.ObjectTypePropertyEntities.Where(e => e.ObjectTypeID == objectTypeID).OrderBy(e => e.Order));

			// Filters through the owning instance's ObjectTypeID, returning the values of one
			// property across every instance of the type. The instance's Deleted flag is not
			// checked.
			_getObjectPropertyValuesForObjectTypeAndProperty = CompiledQuery.Compile<ObjectsEntities, int, int, IQueryable<ObjectPropertyValueEntity>>(
				(ctx, objectTypeID, propertyDefinitionID) => ctx.ObjectPropertyValueEntities.Where(e => e.PropertyDefinitionID == propertyDefinitionID && e.ObjectInstance.ObjectTypeID == objectTypeID));

			// Archived counterpart of the query above. Here the archived row's own Deleted flag is
			// tested, but the instance's flag is not.
			_getArchivedObjectPropertyValuesForObjectTypeAndProperty = CompiledQuery.Compile<ObjectsEntities, int, int, IQueryable<ArchivedObjectPropertyEntity>>(
				(ctx, objectTypeID, propertyDefinitionID) => ctx.ArchivedObjectPropertyEntities.Where(e => e.PropertyDefinitionID == propertyDefinitionID && e.ObjectInstance.ObjectTypeID == objectTypeID && !e.Deleted));

			#endregion

			#region Object type references

			// None of the object type reference queries in this region filter on a Deleted flag.
			_getObjectTypeReferencesByIDQuery = CompiledQuery.Compile<ObjectsEntities, int, IQueryable<ObjectTypeReferenceEntity>>(
				(ctx, id) => ctx.ObjectTypeReferenceEntities.Where(e => e.ID == id));

			// Matches only when the reference with this ID belongs to the given parent type. An ID
			// that sits under another parent gives an empty result.
			_getObjectTypeReferenceByIDAndParentObjectTypeQuery = CompiledQuery.Compile<ObjectsEntities, int, int, IQueryable<ObjectTypeReferenceEntity>>(
				(ctx, id, parentObjectTypeID) => ctx.ObjectTypeReferenceEntities.Where(e => e.ID == id && e.ParentObjectTypeID == parentObjectTypeID));

			// A null referenceObjectTypeID drops the second test. For example, (5, null) returns
			// every reference of parent type 5, while (5, 7) returns only those pointing to type
			// 7; both are sorted by Order.
			_getObjectTypeReferencesByParentAndReferenceObjectTypeIDQuery = CompiledQuery.Compile<ObjectsEntities, int, int?, IQueryable<ObjectTypeReferenceEntity>>(
				(ctx, parentObjectTypeID, referenceObjectTypeID) => ctx.ObjectTypeReferenceEntities
					.Where(e => e.ParentObjectTypeID == parentObjectTypeID && (referenceObjectTypeID == null || e.ReferenceObjectTypeID == referenceObjectTypeID))
					.OrderBy(e => e.Order));

			// Returns the same rows as the previous query called with a null reference type,
			// compiled as a separate query.
			_getObjectTypeReferencesByParentObjectTypeIDQuery = CompiledQuery.Compile<ObjectsEntities, int, IQueryable<ObjectTypeReferenceEntity>>(
				(ctx, parentObjectTypeID) => ctx.ObjectTypeReferenceEntities.Where(e => e.ParentObjectTypeID == parentObjectTypeID).OrderBy(e => e.Order));

			// Returns references in which the type plays either role, parent or target. The rows
			// are not sorted.
			_getObjectTypeReferencesByParentOrReferenceObjectTypeIDQuery = CompiledQuery.Compile<ObjectsEntities, int, IQueryable<ObjectTypeReferenceEntity>>(
				(ctx, objectTypeID) => ctx.ObjectTypeReferenceEntities.Where(e => e.ParentObjectTypeID == objectTypeID || e.ReferenceObjectTypeID == objectTypeID));

			#endregion

			#region Object instances

			// A deleted instance gives an empty result.
			_getObjectInstancesByIDQuery = CompiledQuery.Compile<ObjectsEntities, int, IQueryable<ObjectInstanceEntity>>(
				(ctx, id) => ctx.ObjectInstanceEntities.Where(e => e.ID == id && !e.Deleted));

			// Exact name match in the database; several live instances with one name are all
			// returned.
			_getObjectInstancesByNameQuery = CompiledQuery.Compile<ObjectsEntities, string, IQueryable<ObjectInstanceEntity>>(
				(ctx, name) => ctx.ObjectInstanceEntities.Where(e => e.Name == name && !e.Deleted));

			// Returns every live instance of one type, unsorted.
			_getObjectInstancesByObjectTypeIDQuery = CompiledQuery.Compile<ObjectsEntities, int, IQueryable<ObjectInstanceEntity>>(
				(ctx, objectTypeID) => ctx.ObjectInstanceEntities.Where(e => e.ObjectTypeID == objectTypeID && !e.Deleted));

			// "any object" (-20): every instance, system instances (negative IDs) left out on request, paged by ID
			_getAllObjectInstancesQuery = CompiledQuery.Compile<ObjectsEntities, int?, bool, string, IQueryable<ObjectInstance>>(
				(ctx, startObjectInstanceID, nonSystemObjectsOnly, name) => ctx.ObjectInstanceEntities
					.Where(e => !e.Deleted
						&& (startObjectInstanceID == null || e.ID > startObjectInstanceID)
						&& (!nonSystemObjectsOnly || e.ID > 0)
						&& (name == null || e.Name == name))
					.OrderBy(e => e.ID)
					.Select(e => new ObjectInstance
					{
						ID = e.ID,
						ObjectTypeID = e.ObjectTypeID,
						ApplicationID = e.ApplicationID,
						IconID = e.IconID,
						Name = e.Name,
						LastChange = e.LastChange,
						TimezoneID = e.TimeZoneID,
						Deleted = e.Deleted
					}));

			// Runs at once when invoked and returns a plain count of live instances, system ones
			// included. None of the start, name or system filters of the paged query above are
			// applied here.
			_getAllObjectInstancesNumberQuery = CompiledQuery.Compile<ObjectsEntities, int>(
				(ctx) => ctx.ObjectInstanceEntities.Count(e => !e.Deleted));

			// The optional parent test is a correlated Any over reference rows. With
			// parentEntityID set, an instance is kept only if that parent references it directly;
			// a null parent keeps every name match.
			_getObjectInstancesByObjectTypeIDAndNameQuery = CompiledQuery.Compile<ObjectsEntities, int, string, int?, IQueryable<ObjectInstanceEntity>>(
				(ctx, objectTypeID, name, parentEntityID) => ctx.ObjectInstanceEntities
					.Where(e => !e.Deleted && e.ObjectTypeID == objectTypeID && e.Name == name
						&& (parentEntityID == null || ctx.ObjectInstanceReferenceEntities.Any(r => r.ParentObjectInstanceID == parentEntityID && r.ReferenceObjectInstanceID == e.ID))));

			// Every filter is optional. The start ID combined with the ID ordering gives keyset
			// paging: if the last row of one page had ID 250, passing 250 returns rows from 251
			// upward.
			_getObjectInstancesByObjectTypeIDAndNameAndApplicationIDQuery = CompiledQuery.Compile<ObjectsEntities, int?, string, int?, int?, int?, bool, IQueryable<ObjectInstanceEntity>>(
				(ctx, objectTypeID, name, applicationID, parentEntityID, startObjectInstanceID, nonSystemObjectsOnly) => ctx.ObjectInstanceEntities
					.Where(e => !e.Deleted
						&& (objectTypeID == null || e.ObjectTypeID == objectTypeID)
						&& (name == null || e.Name == name)
						&& (applicationID == null || e.ApplicationID == applicationID)
						&& (parentEntityID == null || ctx.ObjectInstanceReferenceEntities.Any(r => r.ParentObjectInstanceID == parentEntityID && r.ReferenceObjectInstanceID == e.ID))
						&& (startObjectInstanceID == null || e.ID > startObjectInstanceID)
						&& (!nonSystemObjectsOnly || e.ID > 0))
					.OrderBy(e => e.ID));

			// Take(count) caps the page after ordering by ID, so start 250 with count 100 returns
			// at most the next 100 live instances above 250. Unlike the query above, there is no
			// parent filter here.
			_getObjectInstancesTopByObjectTypeIDAndNameAndApplicationIDQuery = CompiledQuery.Compile<ObjectsEntities, int?, string, int?, int?, int, bool, IQueryable<ObjectInstanceEntity>>(
				(ctx, objectTypeID, name, applicationID, startObjectInstanceID, count, nonSystemObjectsOnly) => ctx.ObjectInstanceEntities
					.Where(e => !e.Deleted
						&& (objectTypeID == null || e.ObjectTypeID == objectTypeID)
						&& (name == null || e.Name == name)
						&& (applicationID == null || e.ApplicationID == applicationID)
						&& (startObjectInstanceID == null || e.ID > startObjectInstanceID)
						&& (!nonSystemObjectsOnly || e.ID > 0))
					.OrderBy(e => e.ID)
					.Take(count));

			// Matches a numeric property by exact equality on Value. With propertyID null the
			// property test is skipped entirely and the value argument has no effect.
			_getObjectInstancesByObjectTypeIDAndApplicationIDAndNumPropertyValueQuery = CompiledQuery.Compile<ObjectsEntities, int?, int?, int?, double, string, int?, bool, IQueryable<ObjectInstanceEntity>>(
				(ctx, objectTypeID, applicationID, propertyID, value, objectName, startObjectInstanceID, nonSystemObjectsOnly) => ctx.ObjectInstanceEntities
					.Where(e => !e.Deleted
						&& (objectTypeID == null || e.ObjectTypeID == objectTypeID)
						&& (applicationID == null || e.ApplicationID == applicationID)
						&& (propertyID == null || e.ObjectPropertyValues.Any(v => v.PropertyDefinitionID == propertyID && v.Value == value))
						&& (objectName == null || e.Name == objectName)
						&& (startObjectInstanceID == null || e.ID > startObjectInstanceID)
						&& (!nonSystemObjectsOnly || e.ID > 0))
					.OrderBy(e => e.ID));

			// Paged form of the numeric query: same filters and ID ordering, capped by
			// Take(count).
			_getObjectInstancesTopByObjectTypeIDAndApplicationIDAndNumPropertyValueQuery = CompiledQuery.Compile<ObjectsEntities, int?, int?, int?, double, string, int?, int, bool, IQueryable<ObjectInstanceEntity>>(
				(ctx, objectTypeID, applicationID, propertyID, value, objectName, startObjectInstanceID, count, nonSystemObjectsOnly) => ctx.ObjectInstanceEntities
					.Where(e => !e.Deleted
						&& (objectTypeID == null || e.ObjectTypeID == objectTypeID)
						&& (applicationID == null || e.ApplicationID == applicationID)
						&& (propertyID == null || e.ObjectPropertyValues.Any(v => v.PropertyDefinitionID == propertyID && v.Value == value))
						&& (objectName == null || e.Name == objectName)
						&& (startObjectInstanceID == null || e.ID > startObjectInstanceID)
						&& (!nonSystemObjectsOnly || e.ID > 0))
					.OrderBy(e => e.ID)
					.Take(count));

			// String counterpart of the numeric query, comparing StringValue. Equality is decided
			// by the database's collation.
			_getObjectInstancesByObjectTypeIDAndApplicationIDAndStringPropertyValueQuery = CompiledQuery.Compile<ObjectsEntities, int?, int?, int?, string, string, int?, bool, IQueryable<ObjectInstanceEntity>>(
				(ctx, objectTypeID, applicationID, propertyID, value, objectName, startObjectInstanceID, nonSystemObjectsOnly) => ctx.ObjectInstanceEntities
					.Where(e => !e.Deleted
						&& (objectTypeID == null || e.ObjectTypeID == objectTypeID)
						&& (applicationID == null || e.ApplicationID == applicationID)
						&& (propertyID == null || e.ObjectPropertyValues.Any(v => v.PropertyDefinitionID == propertyID && v.StringValue == value))
						&& (objectName == null || e.Name == objectName)
						&& (startObjectInstanceID == null || e.ID > startObjectInstanceID)
						&& (!nonSystemObjectsOnly || e.ID > 0))
					.OrderBy(e => e.ID));

			// Paged form of the string query, capped by Take(count) after the ID ordering.
			_getObjectInstancesTopByObjectTypeIDAndApplicationIDAndStringPropertyValueQuery = CompiledQuery.Compile<ObjectsEntities, int?, int?, int?, string, string, int?, int, bool, IQueryable<ObjectInstanceEntity>>(
				(ctx, objectTypeID, applicationID, propertyID, value, objectName, startObjectInstanceID, count, nonSystemObjectsOnly) => ctx.ObjectInstanceEntities
					.Where(e => !e.Deleted
						&& (objectTypeID == null || e.ObjectTypeID == objectTypeID)
						&& (applicationID == null || e.ApplicationID == applicationID)
						&& (propertyID == null || e.ObjectPropertyValues.Any(v => v.PropertyDefinitionID == propertyID && v.StringValue == value))
						&& (objectName == null || e.Name == objectName)
						&& (startObjectInstanceID == null || e.ID > startObjectInstanceID)
						&& (!nonSystemObjectsOnly || e.ID > 0))
					.OrderBy(e => e.ID)
					.Take(count));

			// Returns IDs only and takes no name, start ID or count. With no ordering, the
			// sequence is not suited to keyset paging.
			_getObjectInstancesIDByObjectTypeIDAndApplicationIDAndPropertyValueQuery = CompiledQuery.Compile<ObjectsEntities, int?, int?, int?, string, bool, IQueryable<int>>(
				(ctx, objectTypeID, applicationID, propertyID, value, nonSystemObjectsOnly) => ctx.ObjectInstanceEntities
					.Where(e => !e.Deleted
						&& (objectTypeID == null || e.ObjectTypeID == objectTypeID)
						&& (applicationID == null || e.ApplicationID == applicationID)
						&& (propertyID == null || e.ObjectPropertyValues.Any(v => v.PropertyDefinitionID == propertyID && v.StringValue == value))
						&& (!nonSystemObjectsOnly || e.ID > 0))
					.Select(e => e.ID));

			#endregion

			#region Object instance references and the tree

			// children of a parent instance, in reference order
			_getObjectInstancesByParentAndApplicationAndObjectTypeReferenceIDQuery = CompiledQuery.Compile<ObjectsEntities, int, int?, int?, IQueryable<ObjectInstanceEntity>>(
				(ctx, parentID, applicationID, objectTypeReferenceID) =>
					from r in ctx.ObjectInstanceReferenceEntities
					join e in ctx.ObjectInstanceEntities on r.ReferenceObjectInstanceID equals e.ID
					where r.ParentObjectInstanceID == parentID
						&& (objectTypeReferenceID == null || r.ObjectTypeReferenceID == objectTypeReferenceID)
						&& (applicationID == null || e.ApplicationID == applicationID)
						&& !e.Deleted
					orderby r.Order
					select e);

			// Uses the same joins and filters as the children query above plus an inner join to
			// the object type reference. A child whose reference definition row is absent
			// therefore drops out of the result.
			_getObjectInstancesTreeNodesByParentAndApplicationAndObjectTypeReferenceIDQuery = CompiledQuery.Compile<ObjectsEntities, int, int?, int?, IQueryable<ObjectInstanceTreeNode>>(
				(ctx, parentID, applicationID, objectTypeReferenceID) =>
					from r in ctx.ObjectInstanceReferenceEntities
					join e in ctx.ObjectInstanceEntities on r.ReferenceObjectInstanceID equals e.ID
					join t in ctx.ObjectTypeReferenceEntities on r.ObjectTypeReferenceID equals t.ID
					where r.ParentObjectInstanceID == parentID
						&& (objectTypeReferenceID == null || r.ObjectTypeReferenceID == objectTypeReferenceID)
						&& (applicationID == null || e.ApplicationID == applicationID)
						&& !e.Deleted
					orderby r.Order
					select new ObjectInstanceTreeNode
					{
						// Instance fields come from e, while ObjectTypeReferenceID, ParentObjectID
						// and FavoriteOrder come from the reference row r, and IsCollection comes
						// from the type reference t.
						ID = e.ID,
						ObjectTypeID = e.ObjectTypeID,
						ApplicationID = e.ApplicationID,
						IconID = e.IconID,
						Name = e.Name,
						LastChange = e.LastChange,
						TimezoneID = e.TimeZoneID,
						Deleted = e.Deleted,
						ObjectTypeReferenceID = r.ObjectTypeReferenceID,
						ParentObjectID = r.ParentObjectInstanceID,
						IsCollection = t.IsCollection,
						FavoriteOrder = r.Order
					});

			// the instances a parent holds through one object type reference, in reference order
			_getEntityIDsByReferenceIDQuery = CompiledQuery.Compile<ObjectsEntities, int, int, IQueryable<int>>(
				(ctx, parentID, objectTypeReferenceID) => ctx.ObjectInstanceReferenceEntities
					.Where(r => r.ParentObjectInstanceID == parentID && r.ObjectTypeReferenceID == objectTypeReferenceID)
					.OrderBy(r => r.Order)
					.Select(r => r.ReferenceObjectInstanceID));

			// the instances that hold the given instance (as their reference)
			_getObjectInstancesByReferenceObjectInstanceIDAndObjectTypeReferenceIDQuery = CompiledQuery.Compile<ObjectsEntities, int, int?, IQueryable<ObjectInstanceEntity>>(
				(ctx, referenceObjectInstanceID, objectTypeReferenceID) =>
					from r in ctx.ObjectInstanceReferenceEntities
					join e in ctx.ObjectInstanceEntities on r.ParentObjectInstanceID equals e.ID
					where r.ReferenceObjectInstanceID == referenceObjectInstanceID
						&& (objectTypeReferenceID == null || r.ObjectTypeReferenceID == objectTypeReferenceID)
						&& !e.Deleted
					orderby e.ID
					select e);

			// IDs-only form of the holders query above, with the same filters, the same Deleted
			// test on the holder and the same ID ordering.
			_getObjectInstancesIdsByReferenceObjectInstanceIDAndObjectTypeReferenceIDQuery = CompiledQuery.Compile<ObjectsEntities, int, int?, IQueryable<int>>(
				(ctx, referenceObjectInstanceID, objectTypeReferenceID) =>
					from r in ctx.ObjectInstanceReferenceEntities
					join e in ctx.ObjectInstanceEntities on r.ParentObjectInstanceID equals e.ID
					where r.ReferenceObjectInstanceID == referenceObjectInstanceID
						&& (objectTypeReferenceID == null || r.ObjectTypeReferenceID == objectTypeReferenceID)
						&& !e.Deleted
					orderby e.ID
					select e.ID);

			// roots are referenced by no other instance (through the given object type reference when one is given)
			_getObjectInstancesByApplicationIDQuery = CompiledQuery.Compile<ObjectsEntities, int?, int?, int?, bool, IQueryable<ObjectInstanceTreeNode>>(
				(ctx, applicationID, objectTypeID, objectTypeReferenceID, rootOnly) => ctx.ObjectInstanceEntities
					.Where(e => !e.Deleted
						&& (applicationID == null || e.ApplicationID == applicationID)
						&& (objectTypeID == null || e.ObjectTypeID == objectTypeID)
						&& (!rootOnly || !ctx.ObjectInstanceReferenceEntities.Any(r => r.ReferenceObjectInstanceID == e.ID
							&& r.ObjectTypeReferenceID != (int)SystemObjectTypeReferenceID.ObjectGroupInObjectInstance
							&& (objectTypeReferenceID == null || r.ObjectTypeReferenceID == objectTypeReferenceID))))
					.OrderBy(e => e.Name)
					.Select(e => new ObjectInstanceTreeNode
					{
						ID = e.ID,
						ObjectTypeID = e.ObjectTypeID,
						ApplicationID = e.ApplicationID,
						IconID = e.IconID,
						Name = e.Name,
						LastChange = e.LastChange,
						TimezoneID = e.TimeZoneID,
						Deleted = e.Deleted
					}));

			// the object group of each object: the object is the parent, its group the reference
			_getObjectGroupsByObjectQuery = CompiledQuery.Compile<ObjectsEntities, IQueryable<ObjectInstanceReferenceEntity>>(
				(ctx) => ctx.ObjectInstanceReferenceEntities.Where(r => r.ObjectTypeReferenceID == (int)SystemObjectTypeReferenceID.ObjectGroupInObjectInstance));

			// A null argument returns every reference row, unsorted.
			_getObjectInstanceReferencesQuery = CompiledQuery.Compile<ObjectsEntities, int?, IQueryable<ObjectInstanceReferenceEntity>>(
				(ctx, objectTypeReferenceID) => ctx.ObjectInstanceReferenceEntities.Where(r => objectTypeReferenceID == null || r.ObjectTypeReferenceID == objectTypeReferenceID));

			// the application argument filters on the parent instance; null or -1 for any
			_getObjectInstanceReferenceEntitiesByIDQuery = CompiledQuery.Compile<ObjectsEntities, int?, int, int?, int?, IQueryable<ObjectInstanceReferenceEntity>>(
				(ctx, parentObjectInstanceID, referenceObjectInstanceID, objectTypeReferenceID, applicationID) => ctx.ObjectInstanceReferenceEntities
					.Where(r => r.ReferenceObjectInstanceID == referenceObjectInstanceID
						&& (parentObjectInstanceID == null || r.ParentObjectInstanceID == parentObjectInstanceID)
						&& (objectTypeReferenceID == null || r.ObjectTypeReferenceID == objectTypeReferenceID)
						&& (applicationID == null || applicationID == -1
							|| ctx.ObjectInstanceEntities.Any(e => e.ID == r.ParentObjectInstanceID && e.ApplicationID == applicationID)))
					.OrderBy(r => r.Order));

			// The application test looks up the fixed parent instance. It therefore keeps or drops
			// all rows of that parent together, and null or -1 again means any application.
			_getObjectInstanceReferenceEntitiesByParentIDQuery = CompiledQuery.Compile<ObjectsEntities, int, int?, int?, int?, IQueryable<ObjectInstanceReferenceEntity>>(
				(ctx, parentObjectInstanceID, referenceObjectInstanceID, objectTypeReferenceID, applicationID) => ctx.ObjectInstanceReferenceEntities
					.Where(r => r.ParentObjectInstanceID == parentObjectInstanceID
						&& (referenceObjectInstanceID == null || r.ReferenceObjectInstanceID == referenceObjectInstanceID)
						&& (objectTypeReferenceID == null || r.ObjectTypeReferenceID == objectTypeReferenceID)
						&& (applicationID == null || applicationID == -1
							|| ctx.ObjectInstanceEntities.Any(e => e.ID == r.ParentObjectInstanceID && e.ApplicationID == applicationID)))
					.OrderBy(r => r.Order));

			// Unlike the entity queries above, the application filter here applies to the
			// referenced child instance joined as e, and deleted children are dropped. Every
			// argument is optional, so all nulls return every reference to a live instance, sorted
			// by Order.
			_getObjectInstanceReferencesByIDQuery = CompiledQuery.Compile<ObjectsEntities, int?, int?, int?, int?, IQueryable<ObjectInstanceReference>>(
				(ctx, parentObjectInstanceID, referenceObjectInstanceID, objectTypeReferenceID, applicationID) =>
					from r in ctx.ObjectInstanceReferenceEntities
					join e in ctx.ObjectInstanceEntities on r.ReferenceObjectInstanceID equals e.ID
					where (parentObjectInstanceID == null || r.ParentObjectInstanceID == parentObjectInstanceID)
						&& (referenceObjectInstanceID == null || r.ReferenceObjectInstanceID == referenceObjectInstanceID)
						&& (objectTypeReferenceID == null || r.ObjectTypeReferenceID == objectTypeReferenceID)
						&& (applicationID == null || e.ApplicationID == applicationID)
						&& !e.Deleted
					orderby r.Order
					select new ObjectInstanceReference
					{
						// ReferenceObjectInstanceName is read from the joined child, so callers
						// get the name without a second lookup.
						ParentObjectInstanceID = r.ParentObjectInstanceID,
						ReferenceObjectInstanceID = r.ReferenceObjectInstanceID,
						ReferenceObjectInstanceName = e.Name,
						ObjectTypeReferenceID = r.ObjectTypeReferenceID,
						FavoriteOrder = r.Order
					});

			#endregion

			#region Permissions (users, roles, permission sets and tasks are object instances joined by system references)

			// Walks three reference rows: the user row (the user as reference) gives the
			// user-specific holder as its parent. A set row with that same parent gives the
			// permission set. A task row whose parent is that set must reference taskID. Any
			// returns true if at least one such chain exists.
			_IsTaskAuthorizedFromUserSpecificPermissionSetQuery = CompiledQuery.Compile<ObjectsEntities, int, int, bool>(
				(ctx, userID, taskID) =>
					(from user in ctx.ObjectInstanceReferenceEntities
					 join set in ctx.ObjectInstanceReferenceEntities on user.ParentObjectInstanceID equals set.ParentObjectInstanceID
					 join task in ctx.ObjectInstanceReferenceEntities on set.ReferenceObjectInstanceID equals task.ParentObjectInstanceID
					 where user.ObjectTypeReferenceID == (int)SystemObjectTypeReferenceID.UserinUserSpecificPermissionSet && user.ReferenceObjectInstanceID == userID
						&& set.ObjectTypeReferenceID == (int)SystemObjectTypeReferenceID.PermissionSetinUserSpecificPermissionSet
						&& task.ObjectTypeReferenceID == (int)SystemObjectTypeReferenceID.TaskInPermissionSet && task.ReferenceObjectInstanceID == taskID
					 select task).Any());

			// Walks four reference rows: UserInRole gives the role as the parent of the user row.
			// A row referencing that role gives the role-specific holder. A set row under that
			// holder gives the permission set. A task row under the set must reference taskID. The
			// result is true if any chain exists.
			_IsTaskAuthorizedFromRoleSpecificPermissionSetQuery = CompiledQuery.Compile<ObjectsEntities, int, int, bool>(
				(ctx, userID, taskID) =>
					(from user in ctx.ObjectInstanceReferenceEntities
					 join role in ctx.ObjectInstanceReferenceEntities on user.ParentObjectInstanceID equals role.ReferenceObjectInstanceID
					 join set in ctx.ObjectInstanceReferenceEntities on role.ParentObjectInstanceID equals set.ParentObjectInstanceID
					 join task in ctx.ObjectInstanceReferenceEntities on set.ReferenceObjectInstanceID equals task.ParentObjectInstanceID
					 where user.ObjectTypeReferenceID == (int)SystemObjectTypeReferenceID.UserInRole && user.ReferenceObjectInstanceID == userID
						&& role.ObjectTypeReferenceID == (int)SystemObjectTypeReferenceID.RoleinRoleSpecificPermissionSet
						&& set.ObjectTypeReferenceID == (int)SystemObjectTypeReferenceID.PermissionSetinRoleSpecificPermissionSet
						&& task.ObjectTypeReferenceID == (int)SystemObjectTypeReferenceID.TaskInPermissionSet && task.ReferenceObjectInstanceID == taskID
					 select task).Any());

			// Same chain as the user-specific check, with one more condition: the user-specific
			// holder must itself be referenced by the given object group through
			// UserSpecificPermissionSetInObjectGroup. A grant outside that group does not count.
			_IsTaskAuthorizedOnObjectGroupForUserQuery = CompiledQuery.Compile<ObjectsEntities, int, int, int, bool>(
				(ctx, userID, taskID, objectGroupID) =>
					(from user in ctx.ObjectInstanceReferenceEntities
					 join grp in ctx.ObjectInstanceReferenceEntities on user.ParentObjectInstanceID equals grp.ReferenceObjectInstanceID
					 join set in ctx.ObjectInstanceReferenceEntities on user.ParentObjectInstanceID equals set.ParentObjectInstanceID
					 join task in ctx.ObjectInstanceReferenceEntities on set.ReferenceObjectInstanceID equals task.ParentObjectInstanceID
					 where user.ObjectTypeReferenceID == (int)SystemObjectTypeReferenceID.UserinUserSpecificPermissionSet && user.ReferenceObjectInstanceID == userID
						&& grp.ObjectTypeReferenceID == (int)SystemObjectTypeReferenceID.UserSpecificPermissionSetInObjectGroup && grp.ParentObjectInstanceID == objectGroupID
						&& set.ObjectTypeReferenceID == (int)SystemObjectTypeReferenceID.PermissionSetinUserSpecificPermissionSet
						&& task.ObjectTypeReferenceID == (int)SystemObjectTypeReferenceID.TaskInPermissionSet && task.ReferenceObjectInstanceID == taskID
					 select task).Any());

			// Same chain as the role-based check, with one more condition: the user's role must be
			// referenced by the given object group through RoleInObjectGroup. A role that holds
			// the task but sits in another group yields false.
			_IsTaskAuthorizedOnObjectGroupForRoleQuery = CompiledQuery.Compile<ObjectsEntities, int, int, int, bool>(
				(ctx, userID, taskID, objectGroupID) =>
					(from user in ctx.ObjectInstanceReferenceEntities
					 join grp in ctx.ObjectInstanceReferenceEntities on user.ParentObjectInstanceID equals grp.ReferenceObjectInstanceID
					 join role in ctx.ObjectInstanceReferenceEntities on user.ParentObjectInstanceID equals role.ReferenceObjectInstanceID
					 join set in ctx.ObjectInstanceReferenceEntities on role.ParentObjectInstanceID equals set.ParentObjectInstanceID
					 join task in ctx.ObjectInstanceReferenceEntities on set.ReferenceObjectInstanceID equals task.ParentObjectInstanceID
					 where user.ObjectTypeReferenceID == (int)SystemObjectTypeReferenceID.UserInRole && user.ReferenceObjectInstanceID == userID
						&& grp.ObjectTypeReferenceID == (int)SystemObjectTypeReferenceID.RoleInObjectGroup && grp.ParentObjectInstanceID == objectGroupID
						&& role.ObjectTypeReferenceID == (int)SystemObjectTypeReferenceID.RoleinRoleSpecificPermissionSet
						&& set.ObjectTypeReferenceID == (int)SystemObjectTypeReferenceID.PermissionSetinRoleSpecificPermissionSet
						&& task.ObjectTypeReferenceID == (int)SystemObjectTypeReferenceID.TaskInPermissionSet && task.ReferenceObjectInstanceID == taskID
					 select task).Any());

			#endregion

			#region Archiving

			// Lists live archive databases, unsorted.
			_getArchiveDatabasesQuery = CompiledQuery.Compile<ObjectsEntities, IQueryable<ArchiveDatabaseEntity>>(
				(ctx) => ctx.ArchiveDatabaseEntities.Where(e => !e.Deleted));

			// A deleted archive database gives an empty result.
			_getArchiveDatabaseQuery = CompiledQuery.Compile<ObjectsEntities, int, IQueryable<ArchiveDatabaseEntity>>(
				(ctx, id) => ctx.ArchiveDatabaseEntities.Where(e => e.ID == id && !e.Deleted));

			// Returns the live archive databases that name the given one as their parent.
			_getArchiveDatabasesByParentQuery = CompiledQuery.Compile<ObjectsEntities, int, IQueryable<ArchiveDatabaseEntity>>(
				(ctx, parentID) => ctx.ArchiveDatabaseEntities.Where(e => e.ParentID == parentID && !e.Deleted));

			// Returns the live archived property rows of one instance, whatever the property.
			_getArchivedObjectPropertiesByObjectQuery = CompiledQuery.Compile<ObjectsEntities, int, IQueryable<ArchivedObjectPropertyEntity>>(
				(ctx, objectInstanceID) => ctx.ArchivedObjectPropertyEntities.Where(e => e.ObjectInstanceID == objectInstanceID && !e.Deleted));

			// Narrows the query above to one property definition.
			_getArchivedObjectPropertiesByObjectAndPropertyQuery = CompiledQuery.Compile<ObjectsEntities, int, int, IQueryable<ArchivedObjectPropertyEntity>>(
				(ctx, objectInstanceID, propertyDefinitionID) => ctx.ArchivedObjectPropertyEntities.Where(e => e.ObjectInstanceID == objectInstanceID && e.PropertyDefinitionID == propertyDefinitionID && !e.Deleted));

			// Returns one archived row by ID; a deleted row gives an empty result.
			_getArchivedObjectPropertyQuery = CompiledQuery.Compile<ObjectsEntities, int, IQueryable<ArchivedObjectPropertyEntity>>(
				(ctx, id) => ctx.ArchivedObjectPropertyEntities.Where(e => e.ID == id && !e.Deleted));

			// Also drops archived rows whose instance is deleted, a check the other archive
			// queries leave out.
			_getArchivedObjectPropertyQueryByApplication = CompiledQuery.Compile<ObjectsEntities, int, IQueryable<ArchivedObjectPropertyEntity>>(
				(ctx, applicationID) => ctx.ArchivedObjectPropertyEntities.Where(e => e.ObjectInstance.ApplicationID == applicationID && !e.ObjectInstance.Deleted && !e.Deleted));

			#endregion

			#region Property values

			// Unfiltered: returns the whole property value table with no ordering.
			_getObjectPropertyValuesQuery = CompiledQuery.Compile<ObjectsEntities, IQueryable<ObjectPropertyValueEntity>>(
				(ctx) => ctx.ObjectPropertyValueEntities);

			// One property can hold several values per instance, and ordering by Index returns
			// them in list position.
			_getObjectPropertyValuesByIDQuery = CompiledQuery.Compile<ObjectsEntities, int, int, IQueryable<ObjectPropertyValueEntity>>(
				(ctx, objectInstanceID, propertyDefinitionID) => ctx.ObjectPropertyValueEntities
					.Where(e => e.ObjectInstanceID == objectInstanceID && e.PropertyDefinitionID == propertyDefinitionID)
					.OrderBy(e => e.Index));

			// Sorted by property and then Index, so the values of one property are contiguous and
			// in position order.
			_getObjectInstancePropertiesValuesByObjectInstanceIDQuery = CompiledQuery.Compile<ObjectsEntities, int, IQueryable<ObjectPropertyValueEntity>>(
				(ctx, objectInstanceID) => ctx.ObjectPropertyValueEntities
					.Where(e => e.ObjectInstanceID == objectInstanceID)
					.OrderBy(e => e.PropertyDefinitionID).ThenBy(e => e.Index));

			// Runs at once. Only values of live instances of the type count, optionally within one
			// application. For example, values 3, 9 and 4 give 9, and with nothing matching the
			// nullable result comes back as null.
			_getMaxNumericalObjectPropertyValueQuery = CompiledQuery.Compile<ObjectsEntities, int, int, int?, double?>(
				(ctx, objectTypeID, propertyDefinitionID, applicationID) => ctx.ObjectPropertyValueEntities
					.Where(e => e.PropertyDefinitionID == propertyDefinitionID
						&& e.ObjectInstance.ObjectTypeID == objectTypeID
						&& !e.ObjectInstance.Deleted
						&& (applicationID == null || e.ObjectInstance.ApplicationID == applicationID))
					.Max(e => e.Value));

			#endregion

			#region Time zones and applications

			// Time zones have no Deleted filter in any of these queries.
			_getTimeZoneQuery = CompiledQuery.Compile<ObjectsEntities, int, IQueryable<TimeZoneEntity>>(
				(ctx, id) => ctx.TimeZoneEntities.Where(e => e.ID == id));

			// Returns every time zone sorted by ID.
			_getTimeZonesQuery = CompiledQuery.Compile<ObjectsEntities, IQueryable<TimeZoneEntity>>(
				(ctx) => ctx.TimeZoneEntities.OrderBy(e => e.ID));

			// Exact match on StandardName, evaluated by the database.
			_getTimeZonesByStandardNameQuery = CompiledQuery.Compile<ObjectsEntities, string, IQueryable<TimeZoneEntity>>(
				(ctx, standardName) => ctx.TimeZoneEntities.Where(e => e.StandardName == standardName));

			// All three values must match exactly. A bias row is found only for the precise start
			// and end pair, not for a time that falls inside a stored range.
			_getTimeZoneBiasQuery = CompiledQuery.Compile<ObjectsEntities, int, DateTime, DateTime, IQueryable<LookupTimeZoneBiasEntity>>(
				(ctx, timeZoneID, startTime, endTime) => ctx.LookupTimeZoneBiasEntities.Where(e => e.TimezoneID == timeZoneID && e.StartTime == startTime && e.EndTime == endTime));

			// A deleted application gives an empty result.
			_getApplicationQuery = CompiledQuery.Compile<ObjectsEntities, int, IQueryable<ApplicationEntity>>(
				(ctx, id) => ctx.ApplicationEntities.Where(e => e.ID == id && !e.Deleted));

			// Returns live applications sorted by ID.
			_getApplicationsQuery = CompiledQuery.Compile<ObjectsEntities, IQueryable<ApplicationEntity>>(
				(ctx) => ctx.ApplicationEntities.Where(e => !e.Deleted).OrderBy(e => e.ID));

			// Exact name match; deleted applications are left out.
			_getApplicationByNameQuery = CompiledQuery.Compile<ObjectsEntities, string, IQueryable<ApplicationEntity>>(
				(ctx, name) => ctx.ApplicationEntities.Where(e => e.Name == name && !e.Deleted));

			#endregion

			#region Units

			// A deleted unit gives an empty result.
			_getUnitQuery = CompiledQuery.Compile<ObjectsEntities, int, IQueryable<UnitEntity>>(
				(ctx, id) => ctx.UnitEntities.Where(e => e.ID == id && !e.Deleted));

			// Matches Name only; the broader query below also checks the abbreviation and plural.
			_getUnitByNameQuery = CompiledQuery.Compile<ObjectsEntities, string, IQueryable<UnitEntity>>(
				(ctx, name) => ctx.UnitEntities.Where(e => e.Name == name && !e.Deleted));

			// a unit is found by its name, abbreviation or plural
			_getUnitsByNameQuery = CompiledQuery.Compile<ObjectsEntities, string, IQueryable<UnitEntity>>(
				(ctx, name) => ctx.UnitEntities.Where(e => (e.Name == name || e.Abbr == name || e.Plural == name) && !e.Deleted));

			// Returns live units sorted by ID.
			_getAllUnitsQuery = CompiledQuery.Compile<ObjectsEntities, IQueryable<UnitEntity>>(
				(ctx) => ctx.UnitEntities.Where(e => !e.Deleted).OrderBy(e => e.ID));

			// the unit of the property and the units it converts to
			_getUnitsByPropertyQuery = CompiledQuery.Compile<ObjectsEntities, int, IQueryable<UnitEntity>>(
				(ctx, propertyDefinitionID) => ctx.UnitEntities
					.Where(u => !u.Deleted && ctx.PropertyDefinitionEntities.Any(p => p.ID == propertyDefinitionID && p.UnitID != null
						&& (p.UnitID == u.ID || u.TargetsUnitConversions.Any(c => c.SourceUnitID == p.UnitID && !c.Deleted)))));

			// units with their name in the given language where a localization holds one
			_getUnitsQuery = CompiledQuery.Compile<ObjectsEntities, int, IQueryable<UnitGrid>>(
				(ctx, languageID) => ctx.UnitEntities
					.Where(u => !u.Deleted)
					.OrderBy(u => u.ID)
					.Select(u => new UnitGrid
					{
						ID = u.ID,
						BaseUnitTypeID = u.BaseUnitTypeID,
						Name = ctx.ObjectLocalizationEntities
							.Where(l => l.SystemTypeID == (int)CommonSystemTypesID.Unit && l.ObjectID == u.ID && l.LanguageID == languageID && !l.Deleted)
							.Select(l => l.Name).FirstOrDefault() ?? u.Name,
						Abbr = u.Abbr,
						Plural = u.Plural,
						LastChange = u.LastChange,
						Deleted = u.Deleted,
						ApplicationID = u.ApplicationID
					}));

			// Direction matters: a conversion stored only from B to A is not found when A to B is
			// asked for.
			_getUnitConversionsBySourceAndTargetQuery = CompiledQuery.Compile<ObjectsEntities, int, int, IQueryable<UnitConversionEntity>>(
				(ctx, sourceUnitID, targetUnitID) => ctx.UnitConversionEntities.Where(e => e.SourceUnitID == sourceUnitID && e.TargetUnitID == targetUnitID && !e.Deleted));

			#endregion

			#region Icons, languages and localizations

			// Returns live icons sorted by ID.
			_getIconsQuery = CompiledQuery.Compile<ObjectsEntities, IQueryable<IconEntity>>(
				(ctx) => ctx.IconEntities.Where(e => !e.Deleted).OrderBy(e => e.ID));

			// A deleted icon gives an empty result.
			_getIconQuery = CompiledQuery.Compile<ObjectsEntities, int, IQueryable<IconEntity>>(
				(ctx, id) => ctx.IconEntities.Where(e => e.ID == id && !e.Deleted));

			// A null id returns every language sorted by ID. Languages have no Deleted filter.
			_getLanguagesQuery = CompiledQuery.Compile<ObjectsEntities, int?, IQueryable<LanguageEntity>>(
				(ctx, id) => ctx.LanguageEntities.Where(e => id == null || e.ID == id).OrderBy(e => e.ID));

			// Exact name match with no Deleted filter.
			_getLanguageByNameQuery = CompiledQuery.Compile<ObjectsEntities, string, IQueryable<LanguageEntity>>(
				(ctx, name) => ctx.LanguageEntities.Where(e => e.Name == name));

			// Returns all live text localizations, every key and language, unsorted.
			_getTextLocalizationsQuery = CompiledQuery.Compile<ObjectsEntities, IQueryable<TextLocalizationEntity>>(
				(ctx) => ctx.TextLocalizationEntities.Where(e => !e.Deleted));

			// A deleted localization gives an empty result.
			_getTextLocalizationByIDQuery = CompiledQuery.Compile<ObjectsEntities, int, IQueryable<TextLocalizationEntity>>(
				(ctx, id) => ctx.TextLocalizationEntities.Where(e => e.ID == id && !e.Deleted));

			// Key plus language selects the translation. A key with no row in that language yields
			// an empty result, with no fallback to another language.
			_getTextLocalizationQuery = CompiledQuery.Compile<ObjectsEntities, string, int, IQueryable<TextLocalizationEntity>>(
				(ctx, textKey, languageID) => ctx.TextLocalizationEntities.Where(e => e.TextKey == textKey && e.LanguageID == languageID && !e.Deleted));

			// Returns the live translations of one key in every language.
			_getTextLocalizationsByTextKeyQuery = CompiledQuery.Compile<ObjectsEntities, string, IQueryable<TextLocalizationEntity>>(
				(ctx, textKey) => ctx.TextLocalizationEntities.Where(e => e.TextKey == textKey && !e.Deleted));

			// Projects to ObjectLocalization, mapping the entity's Name to LocalName, and loads
			// every live localization in one call.
			_getAllObjectLocalizationsQuery = CompiledQuery.Compile<ObjectsEntities, IQueryable<ObjectLocalization>>(
				(ctx) => ctx.ObjectLocalizationEntities
					.Where(e => !e.Deleted)
					.Select(e => new ObjectLocalization
					{
						ID = e.ID,
						LanguageID = e.LanguageID,
						LocalName = e.Name,
						ObjectID = e.ObjectID,
						PropertyDefinitionID = e.PropertyDefinitionID,
						Index = e.Index,
						SystemTypeID = e.SystemTypeID
					}));

			// A deleted localization gives an empty result.
			_getObjectLocalizationQuery = CompiledQuery.Compile<ObjectsEntities, int, IQueryable<ObjectLocalizationEntity>>(
				(ctx, id) => ctx.ObjectLocalizationEntities.Where(e => e.ID == id && !e.Deleted));

			// All five parts must match. For example, a localization stored for index 0 is not
			// found when index 1 is asked for.
			_getObjectLocalizationsWithLanguageQuery = CompiledQuery.Compile<ObjectsEntities, int, int, int, int, int, IQueryable<ObjectLocalizationEntity>>(
				(ctx, systemTypeID, objectID, propertyDefinitionID, languageID, index) => ctx.ObjectLocalizationEntities
					.Where(e => e.SystemTypeID == systemTypeID && e.ObjectID == objectID && e.PropertyDefinitionID == propertyDefinitionID
						&& e.LanguageID == languageID && e.Index == index && !e.Deleted));

			#endregion

			#region System types and their settings

			// Returns every system type sorted by ID, with no Deleted filter.
			_getSystemTypesQuery = CompiledQuery.Compile<ObjectsEntities, IQueryable<SystemTypeEntity>>(
				(ctx) => ctx.SystemTypeEntities.OrderBy(e => e.ID));

			// Returns at most the rows with the given ID.
			_getSystemTypeQuery = CompiledQuery.Compile<ObjectsEntities, int, IQueryable<SystemTypeEntity>>(
				(ctx, id) => ctx.SystemTypeEntities.Where(e => e.ID == id));

			// Returns every setting sorted by ID, with no filter.
			_getSystemTypeSettingsQuery = CompiledQuery.Compile<ObjectsEntities, IQueryable<SystemTypeSettingEntity>>(
				(ctx) => ctx.SystemTypeSettingEntities.OrderBy(e => e.ID));

			// Looks up one setting by ID, with no Deleted filter.
			_getSystemTypeSettingQuery = CompiledQuery.Compile<ObjectsEntities, int, IQueryable<SystemTypeSettingEntity>>(
				(ctx, id) => ctx.SystemTypeSettingEntities.Where(e => e.ID == id));

			// the global settings (no application, no entity) come with those of the given application and entity
			_getSystemTypeSettingsBySystemTypeIDAndApplicationIDQuery = CompiledQuery.Compile<ObjectsEntities, int?, int?, int?, IQueryable<SystemTypeSettingEntity>>(
				(ctx, applicationID, systemTypeID, entityID) => ctx.SystemTypeSettingEntities
					.Where(e => (systemTypeID == null || e.SystemTypeID == systemTypeID)
						&& (e.ApplicationID == null || e.ApplicationID == applicationID)
						&& (e.EntityID == null || e.EntityID == entityID))
					.OrderBy(e => e.ID));

			// one setting: application and entity match exactly (null with null), version only when given
			_getSystemTypeSettingsBySystemTypeIDApplicationIDKeyAndVersionQuery = CompiledQuery.Compile<ObjectsEntities, int?, int?, int?, string, string, IQueryable<SystemTypeSettingEntity>>(
				(ctx, applicationID, systemTypeID, entityID, key, version) => ctx.SystemTypeSettingEntities
					.Where(e => e.SystemTypeID == systemTypeID
						&& (applicationID == null ? e.ApplicationID == null : e.ApplicationID == applicationID)
						&& (entityID == null ? e.EntityID == null : e.EntityID == entityID)
						&& e.Key == key
						&& (version == null || e.Version == version)));

			#endregion
		}
	}
}
