/*
 * Resolves the child instances of a parent object for a user and filter, turning raw DAO rows into
 * business or grid objects with caching and group authorization, and updates instances while
 * clearing their cached copies. It also handles reference chains: ';'-separated segments that
 * start with O, R, B or P plus a numeric ID, optionally followed by '|P<id>=<value>'. One path
 * renders a chain as a localized display string. Another walks the chain from a start object and
 * collects the IDs it reaches, keyed by the ancestor path. Public entry points open a DAO context
 * and pass it to private helpers, but GetChildrenInstances opens its own even when called from
 * inside the walk.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Welrevio.BO;
using Welrevio.BO.Objects;
using Welrevio.BO.Util;
using Welrevio.BO.UI.Grid;
using Welrevio.BO.Security;
using Welrevio.BO.SystemTypes;

using Welrevio.DAL;

namespace Welrevio.BLLCore
{
    public sealed partial class BLLManager
    {
        #region Data access interface
        /// <summary>
        /// filter.ParentEntityBaseId must have a value, since .Value is read unconditionally.
        /// Children are grouped by object type, and each group is cast and filtered separately
        /// before being appended.
        /// </summary>
        public List<ObjectInstanceBase> GetChildrenInstances(Guid userGuid, FilterBase filter)
        {
            var instances = new List<ObjectInstanceBase>();
            int userId = -1;
            bool suAccess = false;
            int taskId = -1;

            using (IDisposable db = this.ObjectDAO.GetDaoContext())
            {
                // Fills userId and suAccess; userFound is only consulted later for callers without
                // super-user access.
                bool userFound = this.CheckUser(userGuid, out userId, out suAccess);
                var parent = this.ObjectDAO.GetObjectInstanceBase(db, filter.ParentEntityBaseId.Value);
                // A null ApplicationId is replaced by the parent's on the caller's filter object
                // itself, so the GetAllInstances call below and any later reuse of this filter see
                // the filled-in value.
                filter.ApplicationId = filter.ApplicationId.HasValue ? filter.ApplicationId.Value : parent.ApplicationID;

                var childrenObjects = this.ObjectDAO.GetObjectInstancesByParent(db, filter.ParentEntityBaseId.Value, 
                    filter.ApplicationId, filter.ReferenceId == null ? null : (int?)filter.ReferenceId);

                List<int> filteredList = null;
                if (filter.PropertyId != null)
                {
                    // With a property filter set, GetAllInstances run on the same filter gives the
                    // set of matching IDs; it is used only to narrow results for property IDs
                    // other than -2.
                    filteredList = this.GetAllInstances(userGuid, filter).Select((obj) => obj.ID).Distinct().ToList();
                }

                foreach (int objectTypeID in childrenObjects.Select((e) => e.ObjectTypeID).Distinct())
                {
                    // Positive type IDs all share the access task of
                    // CommonSystemTypesID.ObjectInstance; negative IDs are looked up as their own
                    // CommonSystemTypesID.
                    var typeId = objectTypeID > 0 ? (int)CommonSystemTypesID.ObjectInstance : objectTypeID;

                    if (suAccess == false)
                    {
                        // Without super-user access, an unknown user or a type with no GridAccess
                        // task drops every child of that type. When found, taskId carries the task
                        // into the per-group IsAuthorized checks.
                        if (userFound == false || FindTaskID((CommonSystemTypesID)typeId, TaskTypes.GridAccess, out taskId) == false)
                            continue;
                    }

                    // With no property filter, or the -2 name-match value, filtering is left to
                    // CastObjectInstances, which compares grid names for -2.
                    if (filter.PropertyId == null || (filter.PropertyId != null && filter.PropertyId == -2))
                    {
                        instances.AddRange(CastObjectInstances(db, objectTypeID, filter.ApplicationId, filter.LanguageId,
                            filter.ReturnType == FilterBase.TypeToReturn.withGridTypes, userId, suAccess, taskId,
                            childrenObjects.Where((e) => e.ObjectTypeID == objectTypeID).ToArray(), filter.PropertyId, filter.PropertyValue));
                    }
                    else
                    {
                        if (filter.PropertyId != null)
                        {
                            // Any other property ID: the cast results are kept only if their ID
                            // appears in filteredList.
                            instances.AddRange(CastObjectInstances(db, objectTypeID, filter.ApplicationId, filter.LanguageId,
                                filter.ReturnType == FilterBase.TypeToReturn.withGridTypes, userId, suAccess, taskId,
                                childrenObjects.Where((e) => e.ObjectTypeID == objectTypeID).ToArray()).
                                Where((e) => filteredList.Contains(e.ID)).ToList());
                        }
                        else
                        {
                            instances.AddRange(CastObjectInstances(db, objectTypeID, filter.ApplicationId, filter.LanguageId,
                                filter.ReturnType == FilterBase.TypeToReturn.withGridTypes, userId, suAccess, taskId,
                                childrenObjects.Where((e) => e.ObjectTypeID == objectTypeID).ToArray()));
                        }
                    }
                }
            }

            return instances;
        }

        /// <summary>
        /// Negative type IDs build grid-type objects through the shared cache. Positive IDs build a
        /// fresh ObjectInstance per row with no caching. propertyId -2 means a case-insensitive
        /// match on Name. Other non-null property IDs are applied at the end as a grid search on
        /// the property's name.
        /// </summary>
        private List<ObjectInstanceBase> CastObjectInstances(IDisposable daoContext, int objectTypeID, int? applicationID, int languageID, bool loadGridType, int userID, bool superUser, int taskID, ObjectInstance[] objectInstances, int? propertyId = null, object propertyValue = null)
        {
            var list = new List<ObjectInstanceBase>();
            string propertyName = null;

            if (propertyId != null && propertyId.Value != -2)
            {
                // The property definition name is fetched up front because the final grid search
                // filters by field name, not ID.
                var property = this.ObjectDAO.GetPropertyDefinition(daoContext, propertyId.Value);
                propertyName = property.Name;
            }

            if (objectTypeID < 0)
            {
                Type gridType = BLLCacheManager.GetBOGridType((CommonSystemTypesID)objectTypeID, loadGridType);

                // Group authorization is checked only when the grid type derives from
                // ObjectInstance; other grid types need just the task found by the caller.
                bool isGridTypeNotCommon = typeof(ObjectInstance).IsAssignableFrom(gridType);

                foreach (var objectInstance in objectInstances)
                {
                    if (superUser || !isGridTypeNotCommon || IsAuthorized(userID, taskID, objectInstance.ObjectGroupID))
                    {
                        // Cache entries are keyed by type, ID, language and loadGridType. On a
                        // miss, gridType is created through its parameterless constructor, filled
                        // from the row, and stored.
                        if (BLLCacheManager.Instance.ContainObjectInstance((CommonSystemTypesID)objectInstance.ObjectTypeID, objectInstance.ID, languageID, loadGridType) == false)
                        {
                            var obj = Activator.CreateInstance(gridType);
                            this.CastObjectInstanceToBusinessClass(daoContext, objectInstance, ref obj, applicationID, languageID);

                            BLLCacheManager.Instance.Set(objectInstance.ID, languageID, loadGridType, (ObjectInstanceBase)obj);
                        }

                        // The object is always read back from the cache, even right after Set, so
                        // callers receive the cached instance.
                        var grid = (ObjectInstanceBase)(object)BLLCacheManager.Instance.Get((CommonSystemTypesID)objectInstance.ObjectTypeID, objectInstance.ID, languageID, loadGridType);

                        // Added when no property filter is given, or when it is -2 and Name equals
                        // propertyValue ignoring case ("Alpha" matches "ALPHA"); for -2,
                        // propertyValue must be non-null.
                        if (propertyId == null || (propertyId != null && propertyId.Value == -2 && grid.Name.ToLower() == propertyValue.ToString().ToLower()))
                        {
                            list.Add(grid);
                        }
                    }
                }
            }
            else
            {
                foreach (var objectInstance in objectInstances)
                {
                    // Rows of positive types always pass the group check unless the user is a
                    // super user.
                    if (superUser || IsAuthorized(userID, taskID, objectInstance.ObjectGroupID))
                    {
                        var obj = new ObjectInstance();
                        this.CastObjectInstanceToBusinessClass(daoContext, objectInstance, ref obj, applicationID, languageID);
                        list.Add(obj);
                    }
                }
            }

            if (propertyId != null && propertyId.Value != -2)
            {
                // propertyValue must be non-null here. The search keeps items whose propertyName
                // field matches its string form, and replaces the list with the grid result.
                GridSettings settings = GridSettings.CreateSearchByFieldValue(propertyName, propertyValue.ToString());

                list = BOUtil.CreateGridResult<ObjectInstanceBase, ObjectInstanceBase>(list, settings).ResultArray;
            }

            return list;
        }

        /// <summary>
        /// Same two branches as CastObjectInstances, but only super users get any rows back. Other
        /// users receive an empty list, and null or empty input returns null instead of a list.
        /// </summary>
        private List<EntityBase> CastObjectEntities(IDisposable daoContext, int objectTypeID, int? applicationID, int languageID, bool loadGridType, int userID, bool superUser, int taskID, List<EntityBase> objectInstances)
        {
            if (objectInstances == null || objectInstances.Count == 0)
                return null;

            var list = new List<EntityBase>();

            if (objectTypeID < 0)
            {
                Type gridType = BLLCacheManager.GetBOGridType((CommonSystemTypesID)objectTypeID, loadGridType);

                foreach (EntityBase objectInstance in objectInstances)
                {
                    if (superUser)
                    {
                        if (BLLCacheManager.Instance.ContainObjectInstance((CommonSystemTypesID)objectInstance.ObjectTypeID, objectInstance.ID, languageID, loadGridType) == false)
                        {
                            var obj = Activator.CreateInstance(gridType);
                            this.CastObjectInstanceToBusinessClass(daoContext, objectInstance, ref obj, applicationID, languageID);

                            BLLCacheManager.Instance.Set(objectInstance.ID, languageID, loadGridType, (EntityBase)obj);
                        }

                        list.Add(BLLCacheManager.Instance.Get((CommonSystemTypesID)objectInstance.ObjectTypeID, objectInstance.ID, languageID, loadGridType));
                    }
                }
                return list;
            }
            else
            {
                foreach (EntityBase objectInstance in objectInstances)
                {
                    if (superUser)
                    {
                        var obj = new ObjectInstance();
                        this.CastObjectInstanceToBusinessClass(daoContext, objectInstance, ref obj, applicationID, languageID);
                        list.Add(obj);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Opens its own DAO context and delegates, disposing the context when the update returns.
        /// </summary>
        public ResultInfo Update(ObjectInstanceBase instance, int? parentEntityID = null)
        {
            using (IDisposable db = this.ObjectDAO.GetDaoContext())
            {
                return this.Update(db, instance, parentEntityID);
            }
        }
        /// <summary>
        /// A null instance is logged and yields Results.NULL_OBJECT. After a successful DAO update
        /// the properties are written too. A failed property write is returned in place of the
        /// update result.
        /// </summary>
        internal ResultInfo Update(IDisposable daoContext, ObjectInstanceBase instance, int? parentEntityID = null)
        {
            string instanceTypeDescription = instance == null ? typeof(ObjectInstanceBase).Name : instance.GetType().Name;
            ResultInfo ri = Results.NULL_OBJECT;

            if (instance == null)
            {
                BLLManager.LOGGER.Error("Update " + instanceTypeDescription + " failed : instance passed in argument is null");
            }
            else
            {
                ri = this.ObjectDAO.UpdateObjectInstance(daoContext, instance, parentEntityID);
                if (ri.IsSuccessful)
                {
                    ResultInfo ri2 = this.SetObjectInstanceProperties(daoContext, instance, false);

                    // Both the instance's cache entry and its parents' cached data are cleared
                    // before the property result is checked, so they are invalidated even when the
                    // property write failed.
                    BLLCacheManager.Instance.Clear((CommonSystemTypesID)instance.ObjectTypeID, instance.ID);
                    this.RemoveParentFromCache(daoContext, instance.ID);
                    if (ri2.IsFailure)
                        return ri2;
                }
            }

            return ri;
        }



        #endregion




        #region Reference Chain
        /// <summary>
        /// Segments render as: O replaces the text with "[type]", R appends
        /// "-&gt;[&amp;reference]", B appends "&lt;-[&amp;parent type of reference]", P appends
        /// "-&gt;[&amp;property]". Names come from GetTextLocalization. For example "O5;R12|P7=x"
        /// becomes "[T]-&gt;[&amp;Ref](Prop=x)". Blank input returns NULL_OBJECT with a null
        /// Object. Any bad segment returns code -1, "INVALID_REFERENCE_CHAIN".
        /// </summary>
        public ResultInfo GetLocalizedReferenceChain(string referenceChain, int languageID)
        {
            IDisposable db = null;

            var resultInfo = Results.NULL_OBJECT;
            resultInfo.Object = null;

            try
            {
                // The context is opened before the blank check, so the finally block disposes it
                // on every return path.
                db = this.ObjectDAO.GetDaoContext();
                if (string.IsNullOrWhiteSpace(referenceChain))
                    return resultInfo;

                string[] typeIDPathCollection = referenceChain.Split(';');

                string localizedReference = string.Empty;
                bool isReferenceChainWrong = false;

                int index, typeID;
                string objectTypePath, id, filterParam;
                foreach (string typeIDPath in typeIDPathCollection)
                {
                    // An empty segment, such as the one after a trailing ';' in "O5;", makes the
                    // whole chain invalid.
                    if (typeIDPath.Length == 0)
                    {
                        isReferenceChainWrong = true;
                        break;
                    }
                    objectTypePath = typeIDPath.Substring(0, 1);
                    id = typeIDPath.Remove(0, 1);
                    filterParam = string.Empty;

                    // "R12|P7=x" splits into id "12" and filterParam "P7=x"; a bar at the very
                    // end, as in "R12|", marks the chain invalid.
                    index = id.IndexOf("|");
                    if (index != -1)
                    {
                        if (index == id.Length - 1)
                            isReferenceChainWrong = true;
                        else
                        {
                            filterParam = id.Substring(index + 1);
                            id = id.Substring(0, index);
                        }
                    }

                    // A chain flagged invalid by the bar check falls into the else branch below
                    // and stops there.
                    if (isReferenceChainWrong == false && int.TryParse(id, out typeID))
                    {
                        switch (objectTypePath)
                        {
                            case "O":
                                localizedReference = "[" + ((EntityBase)this.GetTextLocalization(this.GetObjectType(typeID).Name, languageID)).Name + "]";
                                break;

                            case "R":
                                localizedReference = localizedReference + "->[&" + ((EntityBase)this.GetTextLocalization(this.GetObjectTypeReferenceByID(typeID).Name, languageID)).Name + "]";
                                localizedReference += this.GetReferenceChainLocalizedFilter(db, languageID, filterParam);
                                break;

                            case "B":
                                localizedReference = localizedReference + "<-[&" + ((EntityBase)this.GetTextLocalization(this.GetObjectType(this.GetObjectTypeReferenceByID(typeID).ParentObjectTypeID).Name, languageID)).Name + "]";
                                localizedReference += this.GetReferenceChainLocalizedFilter(db, languageID, filterParam);
                                break;

                            case "P":
                                localizedReference = localizedReference + "->[&" + ((EntityBase)this.GetTextLocalization(this.ObjectDAO.GetPropertyDefinition(db, typeID).Name, languageID)).Name + "]";
                                break;

                            // An unknown prefix flags the chain but lets the loop go on; the
                            // result is still reported as invalid.
                            default:
                                isReferenceChainWrong = true;
                                break;
                        }
                    }
                    else
                    {
                        isReferenceChainWrong = true;
                        break;
                    }
                }

                if (isReferenceChainWrong)
                {
                    resultInfo = new ResultInfo(-1, referenceChain + " is an invalid reference chain.", "INVALID_REFERENCE_CHAIN");
                    resultInfo.Object = referenceChain + " is an invalid reference chain.";

                    return resultInfo;
                }

                resultInfo = Results.SUCCESS;
                resultInfo.Object = localizedReference;

                return resultInfo;
            }
            finally
            {
                if (db != null)
                    db.Dispose();
            }
        }
        /// <summary>
        /// Expects "P&lt;propertyId&gt;=&lt;value&gt;" and returns "(localized property
        /// name=value)", leaving the value untranslated. Text that is empty or not P plus an
        /// integer yields an empty string. Once the P part parses, '=' must be present so
        /// filterParts[1] exists.
        /// </summary>
        private string GetReferenceChainLocalizedFilter(IDisposable daoContext, int languageID, string filter)
        {
            string[] filterParts = filter.Split('=');
            int propertyId = -1;
            string filterValue = string.Empty;

            if (filterParts[0].StartsWith("P") && int.TryParse(filterParts[0].Remove(0, 1), out propertyId))
            {
                filterValue = filterValue +
                    "(" + ((EntityBase)this.GetTextLocalization(this.ObjectDAO.GetPropertyDefinition(daoContext, propertyId).Name, languageID)).Name + "=" + filterParts[1] + ")";
            }

            return filterValue;
        }

        /// <summary>
        /// The walk starts with a path holding only objectID. The result maps path strings to the
        /// IDs reached. Any exception is logged and null is returned instead of partial results.
        /// </summary>
        public Dictionary<string, List<int>> GetObjectsFromReferenceChain(Guid userGuid, int languageID, int objectID, string referenceChain, bool applyReferenceChainToContextObjectChildren)
        {
            var currentPath = new List<int>();
            var fullPathsObjectIDs = new Dictionary<string, List<int>>();
            currentPath.Add(objectID);

            IDisposable db = null;
            try
            {
                db = this.ObjectDAO.GetDaoContext();
                this.GetObjectsFromReferenceChain(db, userGuid, languageID, currentPath, referenceChain, applyReferenceChainToContextObjectChildren, ref fullPathsObjectIDs);

                return fullPathsObjectIDs;
            }
            catch (Exception exc)
            {
                LOGGER.ErrorException("Could not get the objects from reference chain '" + referenceChain + " on object " + objectID, exc);
                return null;
            }
            finally
            {
                if (db != null)
                    db.Dispose();
            }
        }
        
        /// <summary>
        /// The first segment "O&lt;type&gt;" is compared with the current (last) object's type. If
        /// it differs and applyReferenceChainToContextObjectChildren is set, descendants of that
        /// type are found and the chain is run from each. Otherwise the remaining segments are
        /// walked from the current object.
        /// </summary>
        private ResultInfo GetObjectsFromReferenceChain(IDisposable daoContext, Guid userGuid, int languageID, List<int> fullPathParentID, string referenceChain, bool applyReferenceChainToContextObjectChildren, ref Dictionary<string, List<int>> fullPathObjectIDs)
        {
            var paths = referenceChain.Split(';');
            int currentObjectID = fullPathParentID.Last();
            var currentObject = this.GetObjectInstanceBase(daoContext, currentObjectID, languageID);
            int currentObjectTypeID = currentObject.ObjectTypeID;
            // A current object of type 42 matches "O42"; positive types also match the
            // ObjectInstance common type below.
            bool hasCurrentObjectTypeIDTreeModelReference = ("O" + currentObjectTypeID) == paths[0];

            if (currentObjectTypeID > 0 && hasCurrentObjectTypeIDTreeModelReference == false)
            {
                hasCurrentObjectTypeIDTreeModelReference = ("O" + (int)CommonSystemTypesID.ObjectInstance) == paths[0];
            }

            // When the type does not match and the flag is false, the else branch still applies
            // the chain from the current object.
            if (hasCurrentObjectTypeIDTreeModelReference == false && applyReferenceChainToContextObjectChildren == true)
            {
                int typeId = 0;
                // Every 'O' is stripped before parsing; a failed parse leaves typeId at 0.
                int.TryParse(paths[0].Replace("O", ""), out typeId);

                var currentObjectTreeIDs = new List<int>();

                var allObjectsTreeModelIDs = new List<List<int>>();
                // Each collected list is an ID path from the current object down to one descendant
                // of the wanted type. Passing it as fullPathParentID makes that descendant the
                // next current object and the dictionary key.
                this.GetAllChildrenOfGivenObjectType(userGuid, languageID, currentObjectID, typeId, currentObjectTreeIDs, ref allObjectsTreeModelIDs);

                foreach (var modelIDsList in allObjectsTreeModelIDs)
                {
                    this.GetObjectsFromReferenceChain(daoContext, userGuid, languageID, modelIDsList, referenceChain, applyReferenceChainToContextObjectChildren, ref fullPathObjectIDs);
                }
            }
            else
            {
                // ids is the frontier of objects reached so far; the walk stops as soon as a
                // segment reaches nothing.
                List<int> ids = new List<int>();
                ids.Add(currentObjectID);

                List<int> referencesIDsToApplyRefChain = new List<int>();
                for (var i = 1; i < paths.Length; i++)
                {
                    if (ids.Count == 0)
                        break;
                    referencesIDsToApplyRefChain.Clear();
                    // Filtered R/B lookups start only from the frontier's last ID, while
                    // unfiltered ones expand every frontier ID.
                    var lastID = ids.Last();

                    if (paths[i].StartsWith("R"))
                    {
                        int refID = -1, filterProperty = -1;
                        string filterValue = null;
                        // True only for a "R<id>|P<prop>=<value>" segment. A bar without a P
                        // filter also fails the plain integer parse, so nothing is added and the
                        // walk stops.
                        if (BLLManager.TryExtractReferenceFilter(paths[i], out refID, out filterProperty, out filterValue))
                        {
                            // GetChildrenInstances opens its own DAO context and applies the
                            // user's grid access rights, unlike the plain DAO lookup below.
                            var children = this.GetChildrenInstances(userGuid, new FilterBase() { ParentEntityBaseId = lastID, ReferenceId = (SystemObjectTypeReferenceID)refID, PropertyId = filterProperty, PropertyValue = filterValue });
                            referencesIDsToApplyRefChain.AddRange(children.Select((e) => e.ID));
                        }
                        else if (int.TryParse(paths[i].Substring(1), out refID))
                        {
                            foreach (var id in ids)
                            {
                                referencesIDsToApplyRefChain.AddRange(this.ObjectDAO.GetChildEntityIDsByParentAndReferenceType(daoContext, id, refID));
                            }
                        }

                        //Add to the next objects to be checked
                        ids = new List<int>(referencesIDsToApplyRefChain);
                    }
                    else if (paths[i].StartsWith("B"))
                    {
                        int refID = -1, filterProperty = -1;
                        string filterValue = null;
                        if (BLLManager.TryExtractReferenceFilter(paths[i], out refID, out filterProperty, out filterValue))
                        {
                            // Filtered B segments query the parents of the frontier's last ID,
                            // using the same reference and property filter.
                            var parents = this.GetParentInstances(userGuid, new FilterBase() { ChildObjectInstanceId = lastID, ReferenceId = (SystemObjectTypeReferenceID)refID, PropertyId = filterProperty, PropertyValue = filterValue });
                            referencesIDsToApplyRefChain.AddRange(parents.Select((e) => e.ID));
                        }
                        else if (int.TryParse(paths[i].Substring(1), out refID))
                        {
                            foreach (var id in ids)
                            {
                                referencesIDsToApplyRefChain.AddRange(this.ObjectDAO.GetObjectInstancesIdsByReference(daoContext, id, refID));
                            }
                        }

                        //Add to the next objects to be checked
                        ids = new List<int>(referencesIDsToApplyRefChain);
                    }
                    else if (paths[i].StartsWith("P"))
                    {
                        // P segments keep the frontier and record only its last ID. For
                        // "O5;R12;P3" where R12 reaches [8, 9], the recorded result is [9].
                        referencesIDsToApplyRefChain.Add(lastID);
                    }

                }

                // A chain made of the O segment alone yields the current object itself.
                if (paths.Count() == 1)
                {
                    referencesIDsToApplyRefChain.Add(currentObjectID);
                }

                // The key joins the path with '|', so [1, 4, 9] becomes "1|4|9". Dictionary.Add
                // throws on a repeated key, which the public wrapper turns into a null result.
                fullPathObjectIDs.Add(string.Join("|", fullPathParentID.Select((e) => Convert.ToString(e))), referencesIDsToApplyRefChain);
            }

            return Results.SUCCESS;
        }

        /// <summary>
        /// "R12|P7=abc" gives referenceID 12, propertyId 7, propertyValue "abc" and returns true.
        /// Without a bar the outputs are -1, -1 and null. The text between the prefix and the bar
        /// must be an integer for int.Parse, and only the text between the first and second '=' is
        /// kept ("P7=a=b" gives "a").
        /// </summary>
        private static bool TryExtractReferenceFilter(string reference, out int referenceID, out int propertyId, out string propertyValue)
        {
            int idx = reference.IndexOf("|");
            string filter;
            bool hasFilter = false;

            if (idx != -1)
            {
                filter = reference.Substring(idx + 1);
                referenceID = int.Parse(reference.Substring(1, idx - 1));
                propertyId = -1;
                string[] filterParts = filter.Split('=');
                // When the filter is not P followed by an integer, false is returned even though
                // referenceID and propertyValue were already set.
                hasFilter = filterParts[0].StartsWith("P") && int.TryParse(filterParts[0].Remove(0, 1), out propertyId);
                propertyValue = filterParts[1];

            }
            else
            {
                referenceID = -1;
                propertyId = -1;
                propertyValue = null;
            }

            return hasFilter;
        }

        #region Recursive method for getting all children of a given object type and its tree/hierarchy
        /// <summary>
        /// Depth-first search over GetAllObjectInstances children. A child of the wanted type
        /// closes a path and is not searched further; any other child is descended into. If 1 has
        /// child 4 of another type, and 4 has child 9 of the wanted type, the path recorded is [1,
        /// 4, 9].
        /// </summary>
        private ResultInfo GetAllChildrenOfGivenObjectType(Guid userGuid, int languageID, int parentObjectInstanceID, int aimedObjectTypeID, List<int> currentObjectTreeIDs, ref List<List<int>> allObjectsTreeModelIDs)
        {
            var childrenOfGivenObjectType = this.GetAllObjectInstances(userGuid, languageID, null, null, parentObjectInstanceID, null, false, false);

            currentObjectTreeIDs.Add(parentObjectInstanceID);
            // The snapshot keeps IDs pushed by deeper recursive calls out of the paths built at
            // this level.
            List<int> currentObjectTreeIDsCopy = new List<int>(currentObjectTreeIDs);

            List<int> tempGreatestObjectTreeIDs;
            foreach (var child in childrenOfGivenObjectType)
            {
                if (child.ObjectTypeID == aimedObjectTypeID)
                {
                    tempGreatestObjectTreeIDs = new List<int>(currentObjectTreeIDsCopy);
                    tempGreatestObjectTreeIDs.Add(child.ID);
                    allObjectsTreeModelIDs.Add(new List<int>(tempGreatestObjectTreeIDs));
                }
                else
                {
                    GetAllChildrenOfGivenObjectType(userGuid, languageID, child.ID, aimedObjectTypeID, currentObjectTreeIDs, ref allObjectsTreeModelIDs);
                }
            }
            // Pops this call's ID so the shared stack matches what the caller pushed.
            currentObjectTreeIDs.RemoveRange(currentObjectTreeIDs.Count() - 1, 1);

            return Results.SUCCESS;
        } 
        #endregion

        #endregion
    }
}
