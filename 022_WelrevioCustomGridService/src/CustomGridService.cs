/*
 * Exposes custom grid operations as a WCF service, exported through MEF as one IServiceWelrevio,
 * and hands each request to BLLCustomGridManager. The grid methods that take a FilterCustomGrid
 * fetch the manager, resolve the caller's culture from the filter's user guid and LCID through
 * BLLManager, write it onto the filter, and then pass that same filter on. Because the filter is
 * changed in place, the culture must be set before the manager call, or the manager would see
 * whatever culture the client sent. Where the manager lookup yields null, these methods return
 * null instead of calling it.
 */
using System; 
using System.ServiceModel;
using System.ComponentModel.Composition;
using Welrevio.BO;
using Welrevio.BO.Applications;
using Welrevio.BO.CustomGrids; 
using Welrevio.BO.CustomDataSources;
using Welrevio.BO.CustomPeriods;
using Welrevio.BO.Util; 
using Welrevio.BO.Interfaces;
using System.Collections.Generic;
using Welrevio.BLLCustomGrid;
using Welrevio.BLLCore; 
using Welrevio.Utilities.Lifetime;
using System.Globalization;
using Welrevio.BO.DataManipulators;

namespace Welrevio.CustomGridService
{
    /// inheritdoc />
    [Export(typeof(IServiceWelrevio))]
    [ServiceBehavior(Namespace = "http://company.example/services/", MaxItemsInObjectGraph = int.MaxValue)]
    public class CustomGridService : ICustomGridService, IServiceWelrevio
    {
        #region Interface IServiceWelrevio Implementation

        /// <summary>
        /// This value orders this service among the exported IServiceWelrevio implementations.
        /// </summary>
        public int Order => 4;
        
        #endregion

        #region ICustomGridService implementation
        /// inheritdoc />
        public List<CustomGrid> GetCustomGridsLayout(FilterCustomGrid filterCustomGrid)
        {
            // The application type is passed, but the helper below does not use it.
            BLLCustomGridManager bllCustomGridManager = getBllCustomGridManager(filterCustomGrid.ApplicationType);
            
            if (bllCustomGridManager != null)
            {
                // The manager receives only the filter, so the resolved culture has to travel on
                // it; it is derived from the user guid together with the requested LCID.
                filterCustomGrid.CultureInfo = BLLManager.GetManager().GetUserCulture(filterCustomGrid.UserGuid, filterCustomGrid.CultureInfoLCID);
                
                return bllCustomGridManager.GetCustomGridsLayout(filterCustomGrid);
            }

            // Reached only when the manager lookup returned null.
            return null;
        }

        /// inheritdoc />
        public CustomGrid EvaluateCustomGrid(FilterCustomGrid filterCustomGrid)
        {
            BLLCustomGridManager bllCustomGridManager = getBllCustomGridManager(filterCustomGrid.ApplicationType);
            
            if (bllCustomGridManager != null)
            {
                filterCustomGrid.CultureInfo = BLLManager.GetManager().GetUserCulture(filterCustomGrid.UserGuid, filterCustomGrid.CultureInfoLCID);
                
                return bllCustomGridManager.EvaluateCustomGrid(filterCustomGrid);
            }

            return null;
        }

        /// inheritdoc />
        public CustomGrid UpdateCustomGridDefinitionConsideringColumnChooser(CustomGrid cgInstance)
        {
            // Unlike the filter-based methods, this one calls GetManager directly and resolves no
            // culture; the grid instance is forwarded as received.
            return BLLCustomGridManager.GetManager().UpdateCustomGridDefinitionConsideringColumnChooser(cgInstance);
        }

        /// inheritdoc />
        public List<EvaluatedValues> EvaluateSourceData(int sourceDataID, int contextObjectID,
            int? granularity, DateTime startDate, DateTime endDate, Period dayFilter, Guid userGuid, int timezoneID)
        {
            // Every argument, including the nullable granularity and the time zone id, is
            // forwarded unchanged; no culture lookup happens here.
            return BLLCustomGridManager.GetManager().EvaluateSourceData(sourceDataID, contextObjectID, granularity, startDate, endDate, dayFilter, userGuid, timezoneID);
        }

        /// inheritdoc />
        public List<EvaluatedValues> EvaluateComputedData(int computedDataID, int contextObjectID,
            int? granularity, DateTime startDate, DateTime endDate, Period dayFilter, bool evaluateFormulaWithMissingData, 
            Guid userGuid, int timezoneID)
        {
            // The flag for evaluating formulas with missing data is passed straight through; how
            // it affects the result is decided by the manager.
            return BLLCustomGridManager.GetManager().EvaluateComputedData(computedDataID, contextObjectID, granularity, 
                                                                          startDate, endDate, dayFilter, evaluateFormulaWithMissingData, userGuid, timezoneID);
        }

        /// inheritdoc />
        public List<int> GetObjectsFromReferenceChain(Guid userGuid, int languageID, int contextObjectID, string referenceChain, bool applyReferenceChainToContextObjectChildren)
        {
            return BLLCustomGridManager.GetManager().GetObjectsFromReferenceChain(userGuid, languageID, contextObjectID, referenceChain, applyReferenceChainToContextObjectChildren);
        }

        /// inheritdoc />
        public List<string> GetAvailableCustomGridsList(TypeApplication typeApplication)
        {
            BLLCustomGridManager bllCustomGridManager = getBllCustomGridManager(typeApplication);

            // The null-conditional call yields null instead of throwing when the manager is null.
            return bllCustomGridManager?.GetAvailableCustomGridsList();
        }

        /// inheritdoc />
        public List<CustomGrid> GetAvailableCustomGrids(Guid userGuid)
        {
            // No application type exists for this request, so null is passed; the helper ignores
            // its argument in any case.
            BLLCustomGridManager bllCustomGridManager = getBllCustomGridManager(null);

            return bllCustomGridManager?.GetAvailableCustomGrids(userGuid);
        }

        /// inheritdoc />
        public CustomGrid GetCustomGridDefinition(FilterCustomGrid filterCustomGrid)
        {
            BLLCustomGridManager bllCustomGridManager = getBllCustomGridManager(filterCustomGrid.ApplicationType);

            return bllCustomGridManager?.GetCustomGridDefinition(filterCustomGrid);
        }

        /// inheritdoc />
        public string EvaluateAndExportCustomGrid(FilterCustomGrid filterCustomGrid, ExportFormat exportFormat, string filePath)
        {
            BLLCustomGridManager bllCustomGridManager = getBllCustomGridManager(filterCustomGrid.ApplicationType);

            if (bllCustomGridManager != null)
            {
                // Resolved into a local and then stored on the filter, so the evaluation below
                // runs with the user's culture.
                CultureInfo cultureInfo = BLLManager.GetManager().GetUserCulture(filterCustomGrid.UserGuid, filterCustomGrid.CultureInfoLCID);
                filterCustomGrid.CultureInfo = cultureInfo;
                
                // The evaluated grid returned here is not used; ExportCustomGrid receives the same
                // filter and looks up the manager and culture again before exporting.
                bllCustomGridManager.EvaluateCustomGrid(filterCustomGrid);
                return ExportCustomGrid(filterCustomGrid, exportFormat, filePath);
            }

            return null;
        }
        
        /// inheritdoc />
        public string ExportCustomGrid(FilterCustomGrid filterCustomGrid, ExportFormat exportFormat, string filePath)
        {
            BLLCustomGridManager bllCustomGridManager = getBllCustomGridManager(filterCustomGrid.ApplicationType);
            
            if (bllCustomGridManager != null)
            {
                filterCustomGrid.CultureInfo = BLLManager.GetManager().GetUserCulture(filterCustomGrid.UserGuid, filterCustomGrid.CultureInfoLCID);
                // The string returned by the manager's export, given the format and file path, is
                // passed back unchanged.
                return bllCustomGridManager.ExportCustomGrid(filterCustomGrid, exportFormat, filePath);
            }

            return null;
        }

        /// inheritdoc />
        public List<string> PluginsAvailableAsDatasourceForCustomGrid()
        {
            List<string> pluginsList = new List<string>();

            // Names are taken from each plugin's metadata, in the order of the manager's plugin
            // list.
            BLLCustomGridManager.GetManager().FunctionPluginsList.ForEach(e => pluginsList.Add( e.Metadata.Name ) );
            
            // An empty list is turned into null, so callers get null rather than an empty list
            // when no plugins are registered.
            return pluginsList.Count > 0 ? pluginsList : null;
        }

        /// inheritdoc />
        public Dictionary<string, string> PropertiesAvailableFromPluginReturn(string pluginName)
        {
            // The plugin is found by name and its property dictionary is returned as the plugin
            // builds it.
            return BLLCustomGridManager.GetManager().GetFunctionPlugin(pluginName).GetProperties();
        }
        
        /// inheritdoc />
        public List<string> FunctionsAvailableAsDatasourceForCustomGrid()
        {
            return null;
        }

        /// inheritdoc />
        public List<string> PropertiesAvailableFromFunctionReturn(string methodName)
        {
            return null;
        }
        
        #endregion

        #region private methods

        /// <summary>
        /// Get the single instance of the BLLCustomGridManager
        /// </summary>
        private BLLCustomGridManager getBllCustomGridManager(TypeApplication? typeApplication)
        {
            // The typeApplication argument is not read, so every caller gets the GetManager result
            // whatever type it passes.
            return BLLCustomGridManager.GetManager();
        }
        
        #endregion
        
        #region Service Methods
        /// inheritdoc />
        public void RefreshMembership(Guid controlID)
        {
            // Forwards the refresh for this control id to TimeoutResourceManager, which is
            // separate from the grid manager.
            TimeoutResourceManager.GetManager.RefreshMembership(controlID);
        }
        #endregion
    }
}
