/*
 * Provides lookups for object instances, task permissions and archived property values, each
 * method wrapping one or more query delegates held in fields or a hand-built SQL count. Methods
 * without a daoContext parameter create an ObjectsEntities from ConnectionString and dispose it in
 * finally. Methods that take daoContext cast it and leave disposal to the caller. Most methods log
 * any exception and fall back to false, null, 0 or an empty array, so callers must check for null
 * where the method uses it. The count methods bypass Entity Framework and run COUNT(DISTINCT)
 * through SqlClient, and most of their exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welrevio.BO.Objects;
using Welrevio.BO.Archiving;

namespace Welrevio.DAL.EntityFramework
{
    public partial class EntityObjectDao : IObjectDao
    {
        #region IObjectQueryDao Members

        /// <summary>
        /// Runs two queries on one short-lived context; because of the ||, the second query runs
        /// only when the first returns false. Any exception, including one thrown while the context
        /// is created, is logged and becomes false, so an error denies the task rather than
        /// granting it.
        /// </summary>
        public bool IsTaskAuthorizedForUserQuery(int userID, int taskID)
        {
            ObjectsEntities entities = null;

            try
            {
                entities = new ObjectsEntities(ConnectionString);

                return _IsTaskAuthorizedFromUserSpecificPermissionSetQuery.Invoke(entities, userID, taskID) || _IsTaskAuthorizedFromRoleSpecificPermissionSetQuery.Invoke(entities, userID, taskID);            
            }
            catch (Exception ex)
            {
                logger.ErrorException("IsTaskAuthorizedForUserQuery failed for user " + userID + " and task " + taskID + " : " + ex.Message, ex);
                return false;
            }
            finally
            {
                // Disposal sits in finally so the context is released after the return, after the
                // catch, and is skipped when construction itself threw and entities is still null.
                if (entities != null) entities.Dispose();
            }
        }


        /// <summary>
        /// Same two-query pattern as IsTaskAuthorizedForUserQuery with an extra object group
        /// argument: the second query runs only when the first is false, and errors are logged and
        /// return false.
        /// </summary>
        public bool IsTaskAuthorizedOnObjectGroupForUserQuery(int userID, int taskID, int objectGroupID)
        {
            ObjectsEntities entities = null;

            try
            {
                entities = new ObjectsEntities(ConnectionString);

                return _IsTaskAuthorizedOnObjectGroupForUserQuery.Invoke(entities, userID, taskID, objectGroupID) || _IsTaskAuthorizedOnObjectGroupForRoleQuery.Invoke(entities, userID, taskID, objectGroupID);
            }
            catch (Exception ex)
            {
                logger.ErrorException("IsTaskAuthorizedOnObjectGroupForUserQuery failed for user " + userID + ", task " + taskID + " and object group " + objectGroupID + " : " + ex.Message, ex);
                return false;
            }
            finally 
            {
                if (entities != null) entities.Dispose();
            }
        }


        /// <summary>
        /// Builds tree nodes either for the children of one parent instance or, without a parent,
        /// for a flat list of instances. With a parent, real child instances are mixed with
        /// placeholder nodes built from object type references. An unknown parent or any exception
        /// yields an empty array, never null. rootOnly only reaches the parentless query, and
        /// applicationID and objectTypeReferenceID filter the child query.
        /// </summary>
        public ObjectInstanceTreeNode[] GetObjectInstancesTreeNode(int? applicationID, int? objectTypeID, int? parentObjectInstanceID, int? objectTypeReferenceID, bool rootOnly, bool lookForSub)
        {
            ObjectsEntities entities = null;

            try
            {
                entities = new ObjectsEntities(ConnectionString);


                if (parentObjectInstanceID.HasValue)
                {
                    var parentObjectInstanceQuery = _getObjectInstancesByIDQuery.Invoke(entities, parentObjectInstanceID.Value);
                    // Count() and First() each send a query. A parent that is missing, or that
                    // matches more than one row, skips this block and falls through to the empty
                    // array at the end of the method.
                    if (parentObjectInstanceQuery.Count() == 1)
                    {
                        var parentObjectInstance = parentObjectInstanceQuery.First();

                        // Get current object instances
                        var instances = _getObjectInstancesTreeNodesByParentAndApplicationAndObjectTypeReferenceIDQuery.Invoke(entities, parentObjectInstanceID.Value, applicationID, objectTypeReferenceID).ToList();


                        // Get available children
                        if (lookForSub)
                        {
                            // Available references are looked up by the parent's object type, not
                            // by its instance ID, and are narrowed by the objectTypeID argument.
                            var availableReferencesQuery = _getObjectTypeReferencesByParentAndReferenceObjectTypeIDQuery.Invoke(entities, parentObjectInstance.ObjectTypeID, objectTypeID); // Query for available relationship
                            // Maps each instance ID to its group ID. If two distinct rows share a
                            // ParentObjectInstanceID, ToDictionary throws, and the outer catch
                            // then turns the whole call into an empty array.
                            var groups = _getObjectGroupsByObjectQuery.Invoke(entities).Distinct().ToDictionary(e => e.ParentObjectInstanceID, e => e.ReferenceObjectInstanceID);  // Query for already connected groups
                            foreach (ObjectTypeReferenceEntity reference in availableReferencesQuery)
                            {
                                // A reference counts as having children when its target type has
                                // references of its own. This costs one query per reference, and
                                // the value is written onto existing nodes only, because
                                // placeholders always get false.
                                bool hasChildren = _getObjectTypeReferencesByParentAndReferenceObjectTypeIDQuery.Invoke(entities, reference.ReferenceObjectTypeID, objectTypeID).Count() > 0;
                                // Decides whether to append a placeholder: collection references
                                // always get one, single references only while no current node
                                // uses them. Example: collection reference 7 with two children and
                                // single reference 8 with one child gives one extra node for 7,
                                // none for 8, so four nodes.
                                bool overrideExisiting = false;

                                if (reference.IsCollection)
                                {
                                    // Always add reference
                                    overrideExisiting = true;
                                }

                                // The check runs against the list as it grows, so placeholders
                                // appended for earlier references are included in it.
                                bool doesReferenceExistsInCurrentItems = instances.Select(e => e.ObjectTypeReferenceID).Contains(reference.ID);

                                if (!reference.IsCollection && !doesReferenceExistsInCurrentItems)
                                {
                                    // Add item
                                    overrideExisiting = true;
                                }

                                // Existing nodes under this reference receive the computed
                                // HasChildren. Nodes whose ID is absent from the group map keep
                                // the ObjectGroupID the query produced.
                                if(doesReferenceExistsInCurrentItems)
                                {
                                    // Update children property
                                    foreach (ObjectInstanceTreeNode item in instances.Where(e => e.ObjectTypeReferenceID == reference.ID))
                                    {
                                        item.HasChildren = hasChildren;
                                        if (groups.ContainsKey(item.ID)) item.ObjectGroupID = groups[item.ID];
                                    }
                                }


                                if (overrideExisiting)
                                {
                                    // The placeholder gets no ID of its own. It takes timezone and
                                    // application from the parent and the parent's group, or -1
                                    // when the parent has none. It reads its icon through
                                    // GetObjectType for the target type, one call per placeholder,
                                    // and FavoriteOrder carries the reference's Order.
                                    instances.Add(new ObjectInstanceTreeNode()
                                    {
                                        Name = reference.Name,
                                        ObjectTypeReferenceID = reference.ID,
                                        ObjectTypeID = reference.ReferenceObjectTypeID,
                                        ObjectGroupID = groups.ContainsKey(parentObjectInstance.ID) ? groups[parentObjectInstance.ID] : -1,
                                        TimezoneID = parentObjectInstance.TimeZoneID,
                                        ApplicationID = parentObjectInstance.ApplicationID,
                                        IconID = GetObjectType(reference.ReferenceObjectTypeID).IconID,
                                        IsCollection = reference.IsCollection,
                                        HasChildren = false,
                                        FavoriteOrder = reference.Order
                                    });
                                }
                            }
                        }


                        // When lookForSub is false, only the queried child instances come back,
                        // with no HasChildren or group updates.
                        return instances.ToArray();
                    }
                }
                else
                {
                    // Without a parent, instances come from the application-wide query, which
                    // receives rootOnly and the type and reference filters.
                    var instances = _getObjectInstancesByApplicationIDQuery.Invoke(entities, applicationID, objectTypeID, objectTypeReferenceID, rootOnly).ToList();

                    // Check for children
                    var groups = _getObjectGroupsByObjectQuery.Invoke(entities).Distinct().ToDictionary(e => e.ParentObjectInstanceID, e => e.ReferenceObjectInstanceID);
                    // Items missing from the group map are logged, but they stay in the returned
                    // array with HasChildren and ObjectGroupID as the query produced them.
                    foreach (ObjectInstanceTreeNode item in instances)
                    {
                        // Object Groups may be missing for new instances
                        if (groups.ContainsKey(item.ID))
                        {
                            // HasChildren depends only on the item's object type and the
                            // objectTypeID filter, so all items of one type get the same answer,
                            // at one query per grouped item.
                            item.HasChildren = _getObjectTypeReferencesByParentAndReferenceObjectTypeIDQuery.Invoke(entities, item.ObjectTypeID, objectTypeID).Count() > 0;
                            item.ObjectGroupID = groups[item.ID];
                        }
                        else logger.Error("GetObjectInstancesTreeNode: Object #{0} (ID=#{1}) does not have an object group assigned and is ignored", item.Name, item.ID);
                    }
                    
                    return instances.ToArray();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorException("GetObjectInstancesTreeNode failed for application " + applicationID + ", object type " + objectTypeID + " and parent " + parentObjectInstanceID + " : " + ex.Message, ex);
            }
            finally
            {
                if (entities != null) entities.Dispose();
            }

            // Reached after a caught exception and when the parent lookup did not find exactly one
            // row.
            return new ObjectInstanceTreeNode[0];
        }


        /// <summary>
        /// Lists instances on the caller's context, which is cast to ObjectsEntities and is never
        /// disposed here. A context of another type throws InvalidCastException, which is caught,
        /// so the method returns null. Every error returns null rather than an empty array.
        /// </summary>
        public ObjectInstance[] GetObjectInstances(IDisposable daoContext, int? objectTypeID, int? applicationID, string name = null, int? startObjectInstanceID = null, int? count = null, bool nonSystemObjectsOnly = true)
        {
            ObjectsEntities entities = null;
            ObjectInstance[] objectInstances = null;

            try
            {
                entities = (ObjectsEntities)daoContext;
                IQueryable<ObjectInstanceEntity> instances = null;

                // Whitespace-only names become null, so a blank filter and a missing filter reach
                // the queries in the same way.
                name = string.IsNullOrWhiteSpace(name) ? null : name;

                // In this branch applicationID is not passed to the query, so it does not restrict
                // the result, and count is applied with Take after the query.
                if (objectTypeID == -20) // special ID for any SystemObject
                {
                    if (count.HasValue)
                    {
                        // The return sits inside the try, so exceptions thrown while the array is
                        // built still reach the catch and produce null.
                        return _getAllObjectInstancesQuery.Invoke(entities, startObjectInstanceID, nonSystemObjectsOnly, name).Take(count.Value).ToArray();
                    }
                    else
                    {
                        return _getAllObjectInstancesQuery.Invoke(entities, startObjectInstanceID, nonSystemObjectsOnly, name).ToArray();
                    }
                }

                // Outside the -20 branch, count is handed to the Top query itself rather than
                // applied with a Take afterwards.
                if (count.HasValue)
                {
                    instances = _getObjectInstancesTopByObjectTypeIDAndNameAndApplicationIDQuery.Invoke(entities, objectTypeID, name, applicationID, startObjectInstanceID, count.Value, nonSystemObjectsOnly);
                }
                else
                {
                    instances = _getObjectInstancesByObjectTypeIDAndNameAndApplicationIDQuery.Invoke(entities, objectTypeID, name, applicationID, null, startObjectInstanceID, nonSystemObjectsOnly);
                }

                // Count() and Map each enumerate the IQueryable, so the database is queried twice
                // and the context must stay open until Map returns. The array is sized first
                // because Map fills it through ref.
                objectInstances = new ObjectInstance[instances.Count()];
                Mapper.Map(instances, ref objectInstances);
            }
            catch (Exception e)
            {
                logger.Error("GetObjectInstances failed for objectTypeID #{0} and applicationID #{1}: {2}", objectTypeID, applicationID, e.Message);
                objectInstances = null;
            }

            return objectInstances;
        }


        /// <summary>
        /// Counts non-deleted instances. For -20 it uses a query that ignores applicationID and
        /// name. For any other type it builds SQL text that runs directly on SqlClient.
        /// </summary>
        public int GetNumberOfObjectInstances(int? objectTypeID, int? applicationID, string name = null)
        {
            // Only this branch catches exceptions, logging them and returning 0.
            if (objectTypeID.HasValue && objectTypeID.Value == -20)
            {
                // Special ID for SystemObject => Count all ObjectInstances
                try
                {
                    using (var entities = new ObjectsEntities(ConnectionString))
                    {
                        return _getAllObjectInstancesNumberQuery.Invoke(entities);
                    }
                }
                catch (Exception e)
                {
                    logger.Error("GetNumberOfObjectInstances failed for objectTypeID #{0} and applicationID #{1}: {2}", objectTypeID, applicationID, e.Message);
                    return 0;
                }
            }

            // DISTINCT keeps each instance counted once. Filters are appended with "and" in the
            // order type, application, name, and the numeric IDs are inlined as integer text.
            // Exceptions from this path are not caught and reach the caller.
            var sql = "SELECT COUNT(DISTINCT oi.ID) FROM ObjectInstances oi Where oi.Deleted = 0";

            if (objectTypeID.HasValue)
            {
                sql += " and oi.ObjectTypeID = " + objectTypeID.Value;
            }

            if (applicationID.HasValue)
            {
                sql += " and oi.ApplicationID = " + applicationID.Value;
            }

            if (name != null && name.Length > 0)
            {
                // LIKE means the caller supplies any wildcards. For example, 'Pump%' counts both
                // Pump1 and PumpHouse, while 'Pump' with no wildcard compares against the whole
                // name.
                sql += " and oi.Name like @name";
            }

            var list = new List<Welrevio.BO.Objects.SimpleObjectPropertyValue>();

            // The configured string is an Entity Framework connection string. Its
            // ProviderConnectionString part is the form SqlConnection accepts.
            var entityConnection = new System.Data.EntityClient.EntityConnectionStringBuilder(ConnectionString);

            var connection = new System.Data.SqlClient.SqlConnectionStringBuilder(entityConnection.ProviderConnectionString);

            using (var myConnection = new System.Data.SqlClient.SqlConnection(connection.ConnectionString.ToString()))
            {
                myConnection.Open();

                // Get data
                var command = new System.Data.SqlClient.SqlCommand(sql, myConnection);
                // The parameter is added under the same condition that appended @name, so the SQL
                // and its parameters stay in step. A clause without its parameter would fail at
                // execution.
                if (name != null && name.Length > 0)
                {
                    command.Parameters.AddWithValue("@name", name);
                }
                var reader = command.ExecuteReader();
                try
                {
                    // COUNT yields a single int row, so GetInt32 on column 0 reads it directly.
                    if (reader.Read())
                    {
                        return reader.GetInt32(0);
                    }
                }
                finally
                {
                    if (reader != null) reader.Dispose();
                }
            }

            // Reached only when the reader returned no row.
            return 0;
        }


        /// <summary>
        /// Numeric-value variant of the listing on the caller's context. Here -20 is turned into
        /// null so the queries receive no type filter, and any error returns null.
        /// </summary>
        public ObjectInstance[] GetObjectInstancesByPropertyValue(IDisposable daoContext, int? objectTypeID, int? applicationID, int? propertyID, double value, string objectName = null, int? startObjectInstanceID = null, int? count = null, bool nonSystemObjectsOnly = true)
        {
            ObjectsEntities entities = null;
            ObjectInstance[] objectInstances = null;

            try
            {
                entities = (ObjectsEntities)daoContext;
                IQueryable<ObjectInstanceEntity> instances = null;

                if (objectTypeID.HasValue)
                {
                    if (objectTypeID.Equals(-20)) // special ID for any SystemObject
                    {
                        objectTypeID = null;
                    }
                }

                // count selects the Top query, which receives count as an argument. Without count,
                // the unbounded query runs with the same remaining filters.
                if (count.HasValue)
                {
                    instances = _getObjectInstancesTopByObjectTypeIDAndApplicationIDAndNumPropertyValueQuery.Invoke(entities, objectTypeID, applicationID, propertyID, value, objectName, startObjectInstanceID, count.Value, nonSystemObjectsOnly);
                }
                else
                {
                    instances = _getObjectInstancesByObjectTypeIDAndApplicationIDAndNumPropertyValueQuery.Invoke(entities, objectTypeID, applicationID, propertyID, value, objectName, startObjectInstanceID, nonSystemObjectsOnly);
                }
                
                objectInstances = new ObjectInstance[instances.Count()];
                Mapper.Map(instances, ref objectInstances);
            }
            catch (Exception e)
            {
                // The log text names GetObjectInstanceBasesByPropertyValue, the same text the
                // string overload logs, so both overloads show up under one name when tracing.
                logger.Error("GetObjectInstanceBasesByPropertyValue failed for objectTypeID #{0} and applicationID #{1} and propertyID #{2} and value #{3}: {4}", objectTypeID, applicationID, propertyID, value, e.Message);
                objectInstances = null;
            }

            return objectInstances;
        }

        /// <summary>
        /// Counts distinct non-deleted instances joined to their property value rows. The INNER
        /// JOIN drops instances with no property value rows even when propertyID is null. DISTINCT
        /// keeps an instance with, for example, three matching rows from counting three times. -20
        /// is not mapped to null here and is appended as a literal type filter.
        /// </summary>
        public int GetNumberOfObjectInstancesByPropertyValue(int? objectTypeID, int? applicationID, int? propertyID, double value)
        {
            var list = new List<Welrevio.BO.Objects.SimpleObjectPropertyValue>();

            var entityConnection = new System.Data.EntityClient.EntityConnectionStringBuilder(ConnectionString);

            var connection = new System.Data.SqlClient.SqlConnectionStringBuilder(entityConnection.ProviderConnectionString);

            using (var myConnection = new System.Data.SqlClient.SqlConnection(connection.ConnectionString.ToString()))
            {
                myConnection.Open();

                // Load Data

                var sql = @"SELECT COUNT(DISTINCT oi.ID) FROM ObjectInstances oi INNER JOIN ObjectPropertyValues op on op.ObjectInstanceID = oi.ID
								Where oi.Deleted = 0";

                
                if (objectTypeID.HasValue)
                {
                    sql += " and oi.ObjectTypeID = " + objectTypeID.Value;
                }


                if (applicationID.HasValue)
                {
                    sql += " and oi.ApplicationID = " + applicationID.Value;
                }

                // value filters only when propertyID is given; otherwise it is ignored. When used,
                // op.Value is compared by exact equality with the double.
                if (propertyID.HasValue)
                {
                    sql += " and op.PropertyDefinitionID = " + (int)propertyID + " and op.Value = @value";
                }

                // Get data
                var command = new System.Data.SqlClient.SqlCommand(sql, myConnection);
                // Guarded by the same condition as the @value clause, so the parameter exists
                // exactly when the SQL references it.
                if (propertyID.HasValue)
                {
                    command.Parameters.AddWithValue("@value", value);
                }
                var reader = command.ExecuteReader();
                try
                {
                    if (reader.Read())
                    {
                        var result = reader.GetInt32(0);
                        return result;
                    }
                }
                finally
                {
                    if (reader != null) reader.Dispose();
                }
            }

            return 0;
        }

        /// <summary>
        /// String-value variant of the listing on the caller's context. -20 becomes null as in the
        /// numeric overload, count picks the Top query, and any error returns null.
        /// </summary>
        public ObjectInstance[] GetObjectInstancesByPropertyValue(IDisposable daoContext, int? objectTypeID, int? applicationID, int? propertyID, string value, string objectName = null, int? startObjectInstanceID = null, int? count = null, bool nonSystemObjectsOnly = true)
        {
            ObjectsEntities entities = null;
            ObjectInstance[] objectInstances = null;

            try
            {
                entities = (ObjectsEntities)daoContext;
                IQueryable<ObjectInstanceEntity> instances = null;

               if (objectTypeID.HasValue)
                {
                    if (objectTypeID.Equals(-20)) // special ID for any SystemObject
                    {
                        objectTypeID = null;
                    }
                }

                if (count.HasValue)
                {
                    instances = _getObjectInstancesTopByObjectTypeIDAndApplicationIDAndStringPropertyValueQuery.Invoke(entities, objectTypeID, applicationID, propertyID, value, objectName, startObjectInstanceID, count.Value, nonSystemObjectsOnly);
                }
                else
                {
                    instances = _getObjectInstancesByObjectTypeIDAndApplicationIDAndStringPropertyValueQuery.Invoke(entities, objectTypeID, applicationID, propertyID, value, objectName, startObjectInstanceID, nonSystemObjectsOnly);
                }
                
                objectInstances = new ObjectInstance[instances.Count()];
                Mapper.Map(instances, ref objectInstances);
            }
            catch (Exception e)
            {
                logger.Error("GetObjectInstanceBasesByPropertyValue failed for objectTypeID #{0} and applicationID #{1} and propertyID #{2} and value #{3}: {4}", objectTypeID, applicationID, propertyID, value, e.Message);
                objectInstances = null;
            }

            return objectInstances;
        }

        /// <summary>
        /// Counts distinct non-deleted instances whose string property matches with LIKE. The join
        /// and DISTINCT behave as in the numeric overload, and exceptions are not caught.
        /// </summary>
        public int GetNumberOfObjectInstancesByPropertyValue(int? objectTypeID, int? applicationID, int? propertyID, string value)
        {
            var list = new List<Welrevio.BO.Objects.SimpleObjectPropertyValue>();

            var entityConnection = new System.Data.EntityClient.EntityConnectionStringBuilder(ConnectionString);

            var connection = new System.Data.SqlClient.SqlConnectionStringBuilder(entityConnection.ProviderConnectionString);

            using (var myConnection = new System.Data.SqlClient.SqlConnection(connection.ConnectionString.ToString()))
            {
                myConnection.Open();

                // Load Data
                var sql = @"SELECT COUNT(DISTINCT oi.ID) FROM ObjectInstances oi INNER JOIN ObjectPropertyValues op on op.ObjectInstanceID = oi.ID
								Where oi.Deleted = 0";


                if (objectTypeID.HasValue)
                {
                    sql += " and oi.ObjectTypeID = " + objectTypeID.Value;
                }


                if (applicationID.HasValue)
                {
                    sql += " and oi.ApplicationID = " + applicationID.Value;
                }

                if (propertyID.HasValue)
                {
                    // StringValue is compared with LIKE, so wildcards inside value act as patterns
                    // rather than literal characters.
                    sql += " and op.PropertyDefinitionID = " + (int)propertyID + " and op.StringValue like @value";
                }


                // Get data
                var command = new System.Data.SqlClient.SqlCommand(sql, myConnection);
                if (propertyID.HasValue)
                {
                    // A null value is sent as an empty string, because AddWithValue with null
                    // leaves the parameter without a value and execution fails.
                    command.Parameters.AddWithValue("@value", value ?? string.Empty);
                }
                var reader = command.ExecuteReader();
                try
                {
                    if (reader.Read())
                    {
                        var result = reader.GetInt32(0);
                        return result;
                    }
                }
                finally
                {
                    if (reader != null) reader.Dispose();
                }
            }

            return 0;
        }

        /// <summary>
        /// Uses its own context, disposed in finally. It returns the matching instance IDs, or null
        /// on error, so an empty list means no match and null means failure.
        /// </summary>
        public List<int> GetObjectInstanceIDFromObjectTypeIDAndStringPropertyValue(int? objectTypeID, int? applicationID, int? propertyID, string propertyValue, bool nonSystemObjectsOnly = true)
        {
            ObjectsEntities entities = null;
            List<int> objectIDs = new List<int>();

            try
            {
                entities = new ObjectsEntities(ConnectionString);
                objectIDs = _getObjectInstancesIDByObjectTypeIDAndApplicationIDAndPropertyValueQuery.Invoke(entities, objectTypeID, applicationID, propertyID, propertyValue, nonSystemObjectsOnly).ToList();
            }
            catch (Exception e)
            {
                logger.Error("GetObjectInstanceIDFromObjectTypeIDAndStringPropertyValue failed for objectTypeID #{0} and applicationID #{1} and propertyID #{2} and value #{3}: {4}", objectTypeID, applicationID, propertyID, propertyValue, e.Message);
                objectIDs = null;
            }
            finally
            {
                if (entities != null) entities.Dispose();
            }

            return objectIDs;
        }


        /// <summary>
        /// Maps the instances under a parent on the caller's context, with applicationID and
        /// referenceID passed as filters. The query is enumerated twice, by Count and by Map, and
        /// any error returns null.
        /// </summary>
        public ObjectInstance[] GetObjectInstancesByParent(IDisposable daoContext, int parentID, int? applicationID, int? referenceID)
        {
            ObjectsEntities entities = null;
            ObjectInstance[] objectInstances = null;

            try
            {
                entities = (ObjectsEntities)daoContext;
                IQueryable<ObjectInstanceEntity> instances = null;


                instances = _getObjectInstancesByParentAndApplicationAndObjectTypeReferenceIDQuery.Invoke(entities, parentID, applicationID, referenceID);

                
                objectInstances = new ObjectInstance[instances.Count()];
                Mapper.Map(instances, ref objectInstances);
            }
            catch (Exception e)
            {
                logger.Error("GetObjectInstancesByParent failed for parent #{0} and reference #{1}: {2}", parentID, referenceID, e.Message);
                objectInstances = null;
            }

            return objectInstances;
        }

        /// <summary>
        /// Returns IDs on the caller's context. The initial empty list is replaced on success and
        /// set to null on error, so callers see null only for failures.
        /// </summary>
        public List<int> GetChildEntityIDsByParentAndReferenceType(IDisposable daoContext, int parentID, int referenceID)
        {
            ObjectsEntities entities = null;
            List<int> instances = new List<int>();

            try
            {
                entities = (ObjectsEntities)daoContext;

                instances = _getEntityIDsByReferenceIDQuery.Invoke(entities, parentID, referenceID).ToList();
            }
            catch (Exception e)
            {
                logger.Error("GetChildEntityIDsByParentAndReferenceType failed for parent #{0} and reference #{1}: {2}", parentID, referenceID, e.Message);
                instances = null;
            }

            return instances;
        }

        
        /// <summary>
        /// Maps the instances tied to a reference instance on the caller's context. The query runs
        /// twice, once for sizing and once for mapping, and errors return null.
        /// </summary>
        public ObjectInstance[] GetObjectInstancesByReference(IDisposable daoContext, int referenceObjectInstanceID, int? objectTypeReferenceID)
        {
            ObjectsEntities entities = null;
            ObjectInstance[] objectInstances = null;

            try
            {
                entities = (ObjectsEntities)daoContext;

                var instances = _getObjectInstancesByReferenceObjectInstanceIDAndObjectTypeReferenceIDQuery.Invoke(entities, referenceObjectInstanceID, objectTypeReferenceID);

                objectInstances = new ObjectInstance[instances.Count()];
                Mapper.Map(instances, ref objectInstances);
            }
            catch (Exception e)
            {
                logger.Error("GetObjectInstancesByReference failed for reference object instance #{0} and object type reference #{1}: {2}", referenceObjectInstanceID, objectTypeReferenceID, e.Message);
                objectInstances = null;
            }

            return objectInstances;
        }

        /// <summary>
        /// ID-only counterpart of GetObjectInstancesByReference on the caller's context: a list on
        /// success, null on error.
        /// </summary>
        public List<int> GetObjectInstancesIdsByReference(IDisposable daoContext, int referenceObjectInstanceID, int? objectTypeReferenceID)
        {
            ObjectsEntities entities = null;
            var objectInstancesIds = new List<int>();

            try
            {
                entities = (ObjectsEntities)daoContext;

                objectInstancesIds = _getObjectInstancesIdsByReferenceObjectInstanceIDAndObjectTypeReferenceIDQuery.Invoke(entities, referenceObjectInstanceID, objectTypeReferenceID).ToList();
            }
            catch (Exception e)
            {
                logger.Error("GetObjectInstancesIdsByReference failed for reference object instance #{0} and object type reference #{1}: {2}", referenceObjectInstanceID, objectTypeReferenceID, e.Message);
                objectInstancesIds = null;
            }

            return objectInstancesIds;
        }

        #endregion IObjectQueryDao Members


        #region IArchiveDAO Member

        /// <summary>
        /// Returns an empty array both when nothing is found and on error, so callers cannot tell
        /// the two apart. Any() sends one query and Map enumerates the result again.
        /// </summary>
        public ArchivedObjectProperty[] GetArchivedObjectProperties(int objectInstanceID)
        {
            ObjectsEntities entities = null;
            ArchivedObjectProperty[] archivedObjectProperties = null;
            try
            {
                entities = new ObjectsEntities(ConnectionString);

                var archivedObjectPropertiesQuery = _getArchivedObjectPropertiesByObjectQuery.Invoke(entities, objectInstanceID);

                if (archivedObjectPropertiesQuery != null && archivedObjectPropertiesQuery.Any())
                {
                    archivedObjectProperties = Mapper.Map(archivedObjectPropertiesQuery);
                }
                else archivedObjectProperties = new ArchivedObjectProperty[0];

            }
            catch (Exception e)
            {
                logger.Error("GetArchivedObjectProperties failed for object instance #{0}: {1}", objectInstanceID, e.Message);
                archivedObjectProperties = new ArchivedObjectProperty[0];
            }
            finally
            {
                if (entities != null) entities.Dispose();
            }

            return archivedObjectProperties;
        }

        /// <summary>
        /// Unlike GetArchivedObjectProperties there is no Any() check, so an empty result is
        /// whatever Mapper.Map returns for an empty query. Errors still yield an empty array.
        /// </summary>
        public ArchivedObjectProperty[] GetArchivedObjectPropertiesByApplication(int applicationID)
        {
            ObjectsEntities entities = null;
            ArchivedObjectProperty[] archivedObjectProperties = null;
            try
            {
                entities = new ObjectsEntities(ConnectionString);

                var archivedObjectPropertiesQuery = _getArchivedObjectPropertyQueryByApplication.Invoke(entities, applicationID);
                archivedObjectProperties = Mapper.Map(archivedObjectPropertiesQuery);
            }
            catch (Exception e)
            {
                logger.Error("GetArchivedObjectPropertiesByApplication failed for application #{0}: {1}", applicationID, e.Message);
                archivedObjectProperties = new ArchivedObjectProperty[0];
            }
            finally
            {
                if (entities != null) entities.Dispose();
            }

            return archivedObjectProperties;
        }

        /// <summary>
        /// Returns null when no row matches and on error. Any() and First() are separate round
        /// trips on the same context.
        /// </summary>
        public ArchivedObjectProperty GetArchivedObjectProperty(int archivedObjectPropertyID)
        {
            ObjectsEntities entities = null;
            ArchivedObjectProperty archivedObjectProperty = null;
            try
            {
                entities = new ObjectsEntities(ConnectionString);

                var archivedObjectPropertiesQuery = _getArchivedObjectPropertyQuery.Invoke(entities, archivedObjectPropertyID);
                if (archivedObjectPropertiesQuery == null || !archivedObjectPropertiesQuery.Any())
                {
                    archivedObjectProperty = null;
                }
                else
                {
                    archivedObjectProperty = Mapper.Map(archivedObjectPropertiesQuery.First());
                }

            }
            catch (Exception e)
            {
                logger.Error("GetArchivedObjectProperty failed for object instance #{0}: {1}", archivedObjectPropertyID, e.Message);
                archivedObjectProperty = null;
            }
            finally
            {
                if (entities != null) entities.Dispose();
            }

            return archivedObjectProperty;
        }

        /// <summary>
        /// Looks up by object and property pair. When several rows match, First takes the first in
        /// the query's order; no match or an error returns null.
        /// </summary>
        public ArchivedObjectProperty GetArchivedObjectPropertyByObjectIDAndPropertyID(int objectID, int propertyID)
        {
            ObjectsEntities entities = null;
            ArchivedObjectProperty archivedObjectProperty = null;
            try
            {
                entities = new ObjectsEntities(ConnectionString);

                var archivedObjectPropertiesQuery = _getArchivedObjectPropertiesByObjectAndPropertyQuery.Invoke(entities, objectID, propertyID);
                if (archivedObjectPropertiesQuery == null || !archivedObjectPropertiesQuery.Any())
                {
                    archivedObjectProperty = null;
                }
                else
                {
                    archivedObjectProperty = Mapper.Map(archivedObjectPropertiesQuery.First());
                }

            }
            catch (Exception e)
            {
                logger.Error("GetArchivedObjectPropertyByObjectIDAndPropertyID failed for object instance #{0} and property id {1}: {2}", objectID, propertyID, e.Message);
                archivedObjectProperty = null;
            }
            finally
            {
                if (entities != null) entities.Dispose();
            }

            return archivedObjectProperty;
        }

        #endregion
    }
}
