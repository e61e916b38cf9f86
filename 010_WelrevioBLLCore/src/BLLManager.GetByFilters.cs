/*
 * GetByFilters answers every grid query from one entry point. It first checks read permission for
 * the requested system type and may add a name rule to the grid settings. Then it takes one of
 * three paths. GIS requests load a whole instance hierarchy. Certain system tables (archive
 * databases, icons, languages, units and others) are read straight from ObjectDAO. All remaining
 * types are gathered as ObjectInstanceBase lists through the parent, child or all-instance helpers
 * and converted to their concrete business type. Each path ends in BOUtil.CreateGridResult, which
 * receives the filter's GridSettings for the final grid shaping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Welrevio.BLLEventLog;
using Welrevio.BO.Archiving;
using Welrevio.BO.Billing;
using Welrevio.BO.Applications;
using Welrevio.BO.Budgets;
using Welrevio.BO.CustomGrids;
using Welrevio.BO.CustomPeriods;
using Welrevio.BO.Dashboards;
using Welrevio.BO.DataAnalysis;
using Welrevio.BO.DeviceTypes;
using Welrevio.BO.DataSources;
using Welrevio.BO.EOP;
using Welrevio.BO.Localization;
using Welrevio.BO.Objects;
using Welrevio.BO.Security;
using Welrevio.BO.Security.Maestro;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Units;
using Welrevio.BO.Util;
using Welrevio.BO.Property;
using Welrevio.BO;
using Welrevio.BO.ObjectSets;
using Welrevio.BO.UI.Grid;
using Welrevio.Utilities;
using Welrevio.DAL;
using Task = Welrevio.BO.Security.Task;
using Welrevio.BLLArchive;
using System.Data;
using System.Linq.Expressions;
using Ionic.Zip;

namespace Welrevio.BLLCore
{
    public sealed partial class BLLManager
    {
        #region GET BY FILTERS

        /// <summary>
        /// Permits to get objects according to filtering criteria. Results filtered according to filtering criteria
        /// </summary>
        /// <param name="userGuid">User Id</param>
        /// <param name="filter">Filters according to filtering criteria</param>
        /// <returns>GridResultInfo<EntityBase> wrapping query results</returns>
        public GridResultInfo<EntityBase> GetByFilters(Guid userGuid, FilterBase filter)
        {
            #region DECLARATION AND INITIALIZATION

            var start = DateTime.UtcNow;

            #endregion DECLARATION AND INITIALIZATION

            #region CONDITIONS CHECK

            // Permission is checked only when a system type is given; a filter without
            // CommonSystemTypesID skips the check and goes on. A denied read returns a
            // NOT_AUTHORIZED result instead of throwing.
            if (filter.CommonSystemTypesID.HasValue && !IsAuthorized(filter.CommonSystemTypesID.Value, userGuid, TaskTypes.Read))
                return new GridResultInfo<EntityBase>(Results.NOT_AUTHORIZED);

            #endregion CONDITIONS CHECK

            List<ObjectInstanceBase> allInstances;

            start = DateTime.UtcNow;

            if (!string.IsNullOrEmpty(filter.ObjectName))
            {
                // The name becomes an equality rule on the "Name" column, joined with "and", so it
                // narrows whatever rules the grid settings already hold. Because it runs before
                // any branch, the GIS path and the DAO-backed cases also see it through
                // GridSettings.
                filter.GridSettings.AppendRule(filter.ObjectName, "Name", "eq", "and");
            }

            // Starting from an empty list matters: the UnitConversion case below returns this list
            // untouched, so it always yields an empty grid.
            allInstances = new List<ObjectInstanceBase>();

            if (filter.ReturnType == FilterBase.TypeToReturn.GIS)
            {
                // The hierarchy is flattened only when no parent is given and the grid is not
                // searching. For example, ParentEntityBaseId null with IsSearch false gives true,
                // while any search or any parent id keeps the tree shape.
                bool isFlatHierarchy = filter.ParentEntityBaseId == null && !filter.GridSettings.IsSearch;
                // The GIS path returns before the system-type switch, so GIS requests never reach
                // the DAO-specific or casting branches below.
                allInstances = GetAllObjectInstances(userGuid, filter.LanguageId, filter.ApplicationId, (int?)filter.CommonSystemTypesID, filter.ParentEntityBaseId, (int?)filter.ReferenceId, isFlatHierarchy, true);
                return BOUtil.CreateGridResult(allInstances, filter.GridSettings);
            }

            // The cases up to Application are tables read directly from ObjectDAO. They ignore the
            // parent/child flags and return without touching allInstances.
            switch (filter.CommonSystemTypesID)
            {
                case CommonSystemTypesID.ArchiveDatabase:
                    return BOUtil.CreateGridResult(ObjectDAO.GetArchiveDatabases(), filter.GridSettings);
                case CommonSystemTypesID.ArchivedObjectProperty:

                    ArchivedObjectProperty[] archivedObjectProperties;

                    // ObjectID takes precedence over ApplicationId. When neither is set, an empty
                    // array produces an empty grid rather than an error.
                    if (filter.ObjectID != null)
                        archivedObjectProperties = ObjectDAO.GetArchivedObjectProperties(filter.ObjectID.Value);
                    else if (filter.ApplicationId != null)
                        archivedObjectProperties = ObjectDAO.GetArchivedObjectPropertiesByApplication(filter.ApplicationId.Value);
                    else
                        archivedObjectProperties = new ArchivedObjectProperty[0];

                    return BOUtil.CreateGridResult(archivedObjectProperties, filter.GridSettings);
                case CommonSystemTypesID.Icon:
                    return BOUtil.CreateGridResult(ObjectDAO.GetIcons(filter.LanguageId), filter.GridSettings);
                case CommonSystemTypesID.Language:
                    return BOUtil.CreateGridResult(ObjectDAO.GetLanguages(), filter.GridSettings);
                case CommonSystemTypesID.PropertyDefinition:
                    return BOUtil.CreateGridResult(ObjectDAO.GetPropertyDefinitions(), filter.GridSettings);
                case CommonSystemTypesID.ObjectLocalization:
                    return BOUtil.CreateGridResult(ObjectDAO.GetObjectLocalizations(), filter.GridSettings);
                case CommonSystemTypesID.TextLocalization:
                    return BOUtil.CreateGridResult(ObjectDAO.GetTextLocalizations(), filter.GridSettings);
                case CommonSystemTypesID.Unit:
                    // Asking for ObjectInstance returns every unit regardless of language. Any
                    // other return type gets the units for filter.LanguageId.
                    if (filter.ReturnType == FilterBase.TypeToReturn.ObjectInstance)
                        return BOUtil.CreateGridResult(ObjectDAO.GetAllUnits(), filter.GridSettings);
                    else
                        return BOUtil.CreateGridResult(ObjectDAO.GetUnits(filter.LanguageId), filter.GridSettings);
                case CommonSystemTypesID.UnitConversion:
                    return BOUtil.CreateGridResult<EntityBase, EntityBase>(allInstances, filter.GridSettings);
                case CommonSystemTypesID.Application:
                    return BOUtil.CreateGridResult(ObjectDAO.GetApplications(), filter.GridSettings);
                default:
                    // IsParentGetting is tested first, so a filter with both flags set is treated
                    // as a parent query.
                    if (filter.IsParentGetting)
                        allInstances = GetParentInstances(userGuid, filter);
                    else if (filter.IsChildGetting)
                        allInstances = GetChildrenInstances(userGuid, filter);
                    else
                        allInstances = GetAllInstances(userGuid, filter);

                    // The ObjectInstanceBase return type skips the conversion below and hands the
                    // base list to the grid as it is.
                    if (filter.ReturnType != FilterBase.TypeToReturn.ObjectInstanceBase)
                    {
                        switch (filter.CommonSystemTypesID)
                        {
                            case CommonSystemTypesID.Tariff:
                                // Each case projects the base list through an explicit cast to the
                                // concrete type for that system type. An element that cannot be
                                // converted fails once the projection is enumerated.
                                return BOUtil.CreateGridResult(allInstances.Select(e => (Tariff)e), filter.GridSettings);
                            case CommonSystemTypesID.BillingContract:
                                return BOUtil.CreateGridResult(allInstances.Select(e => (BillingContract)e), filter.GridSettings);
                            case CommonSystemTypesID.Budget:
                                return BOUtil.CreateGridResult(allInstances.Select(e => (Budget)e), filter.GridSettings);
                            case CommonSystemTypesID.CustomGrid:
                                // For the types that have a grid variant, the ObjectInstanceGrid
                                // return type selects the lighter *Grid class; every other return
                                // type gets the full class.
                                if (filter.ReturnType == FilterBase.TypeToReturn.ObjectInstanceGrid)
                                    return BOUtil.CreateGridResult(allInstances.Select(e => (CustomGridGrid)e), filter.GridSettings);
                                else
                                    return BOUtil.CreateGridResult(allInstances.Select(e => (CustomGrid)e), filter.GridSettings);
                            case CommonSystemTypesID.CustomPeriod:
                                return BOUtil.CreateGridResult(allInstances.Select(e => (CustomPeriod)e), filter.GridSettings);
                            case CommonSystemTypesID.Dashboard:
                                return BOUtil.CreateGridResult(allInstances.Select(e => (Dashboard)e), filter.GridSettings);
                            case CommonSystemTypesID.DataAnalysis:
                                return BOUtil.CreateGridResult(allInstances.Select(e => (DataAnalysis)e), filter.GridSettings);
                            case CommonSystemTypesID.DataPoint:
                                if (filter.ReturnType == FilterBase.TypeToReturn.ObjectInstanceGrid)
                                    return BOUtil.CreateGridResult(allInstances.Select(e => (DataPointGrid)e), filter.GridSettings);
                                else
                                    return BOUtil.CreateGridResult(allInstances.Select(e => (DataPoint)e), filter.GridSettings);
                            case CommonSystemTypesID.DataSource:
                                return BOUtil.CreateGridResult(allInstances.Select(e => (DataSource)e), filter.GridSettings);
                            case CommonSystemTypesID.Device:
                                return BOUtil.CreateGridResult(allInstances.Select(e => (Device)e), filter.GridSettings);
                            case CommonSystemTypesID.DeviceType:
                                if (filter.ReturnType == FilterBase.TypeToReturn.ObjectInstanceGrid)
                                    return BOUtil.CreateGridResult(allInstances.Select(e => (DeviceTypeGrid)e), filter.GridSettings);
                                else
                                    return BOUtil.CreateGridResult(allInstances.Select(e => (DeviceType)e), filter.GridSettings);
                            case CommonSystemTypesID.EOPIssue:
                                return BOUtil.CreateGridResult(allInstances.Select(e => (EOPIssue)e), filter.GridSettings);
                            case CommonSystemTypesID.IntegrationSource:
                                return BOUtil.CreateGridResult(allInstances.Select(e => (IntegrationSource)e), filter.GridSettings);
                            case CommonSystemTypesID.ObjectPropertyBinding:
                                return BOUtil.CreateGridResult(allInstances.Select(e => (ObjectPropertyBinding)e), filter.GridSettings);
                            case CommonSystemTypesID.ObjectSet:
                                return BOUtil.CreateGridResult(allInstances.Select(e => (ObjectSet)e), filter.GridSettings);
                            case CommonSystemTypesID.Role:
                                if (filter.ReturnType == FilterBase.TypeToReturn.ObjectInstanceGrid)
                                    return BOUtil.CreateGridResult(allInstances.Select(e => (RoleGrid)e), filter.GridSettings);
                                else
                                    return BOUtil.CreateGridResult(allInstances.Select(e => (Role)e), filter.GridSettings);
                            case CommonSystemTypesID.RoleSpecificPermissionSet:
                                return BOUtil.CreateGridResult(allInstances.Select(e => (RoleSpecificPermissionSet)e), filter.GridSettings);
                            case CommonSystemTypesID.PermissionSet:
                                if (filter.ReturnType == FilterBase.TypeToReturn.ObjectInstanceGrid)
                                    return BOUtil.CreateGridResult(allInstances.Select(e => (PermissionSetGrid)e), filter.GridSettings);
                                else
                                    return BOUtil.CreateGridResult(allInstances.Select(e => (PermissionSet)e), filter.GridSettings);
                            case CommonSystemTypesID.Task:
                                return BOUtil.CreateGridResult(allInstances.Select(e => (Task)e), filter.GridSettings);
                            case CommonSystemTypesID.TaskGroup:
                                return BOUtil.CreateGridResult(allInstances.Select(e => (TaskGroup)e), filter.GridSettings);
                            case CommonSystemTypesID.User:
                                if (filter.ReturnType == FilterBase.TypeToReturn.ObjectInstanceGrid)
                                    return BOUtil.CreateGridResult(allInstances.Select(e => (UserMaestroGrid)e), filter.GridSettings);
                                else
                                    return BOUtil.CreateGridResult(allInstances.Select(e => (UserMaestro)e), filter.GridSettings);
                            case CommonSystemTypesID.UserSpecificPermissionSet:
                                return BOUtil.CreateGridResult(allInstances.Select(e => (UserSpecificPermissionSet)e), filter.GridSettings);
                            case CommonSystemTypesID.Classification:
                                return BOUtil.CreateGridResult(allInstances.Select(e => (Classification)e), filter.GridSettings);
                            case CommonSystemTypesID.CustomGridCustomizedInstance:
                                // Here the test is inverted: ObjectInstance selects the full class
                                // and anything else the grid class. Enumerable.Cast only performs
                                // reference and unboxing conversions and never calls user-defined
                                // conversion operators, unlike the explicit casts used in the
                                // other cases.
                                if (filter.ReturnType == FilterBase.TypeToReturn.ObjectInstance)
                                    return BOUtil.CreateGridResult(allInstances.Cast<CustomGridCustomizedInstance>(), filter.GridSettings);
                                else
                                    return BOUtil.CreateGridResult(allInstances.Cast<CustomGridCustomizedInstanceGrid>(), filter.GridSettings);
                            case CommonSystemTypesID.ObjectInstance:
                                return BOUtil.CreateGridResult(allInstances.Select(e => (ObjectInstance)e), filter.GridSettings);
                            default:
                                // Types without a dedicated case are returned as their
                                // ObjectInstanceBase list.
                                return BOUtil.CreateGridResult(allInstances, filter.GridSettings);
                        }
                    }
                    else
                    {                        
                        return BOUtil.CreateGridResult(allInstances, filter.GridSettings);
                    }
            }
        }

        #endregion GET BY FILTERS
    }
}
