using System;
using System.Collections.Generic;
using System.ServiceModel;
using Welrevio.BO.DataManipulators;
using Welrevio.BO.Security;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Applications;
using Welrevio.BO.DataSources;
using Welrevio.BO.Util;
using Welrevio.BO.CustomGrids;
using Welrevio.BO.CustomPeriods;
using Welrevio.BO.CustomDataSources;
using Welrevio.BO.Objects;
using Welrevio.BO.Archiving;
using Welrevio.BO.Services;

namespace Welrevio.BO.Interfaces
{
    [ServiceContract,
    ServiceWelrevio("CustomGrid", typeof(ICustomGridService), 8050, false, DorreLioType.Unknown)]
    public interface ICustomGridService
    {

        #region CustomGrid

       
        /// <summary>
        /// Gets the available custom grids list.
        /// </summary>
        /// <param name="typeApplication">The type application.</param>
        /// <returns></returns>
        [OperationContract]
        List<string> GetAvailableCustomGridsList(TypeApplication typeApplication);

        /// <summary>
        /// Gets the available custom grids list.
        /// </summary>
        /// <param name="userGuid">The user unique identifier.</param>
        /// <returns></returns>
        [OperationContract]
        List<CustomGrid> GetAvailableCustomGrids(Guid userGuid);


        /// <summary>
        /// Gets the custom grid definition.
        /// </summary>
        /// <param name="filterCustomGrid">The custom grid filter.</param>
        /// <returns></returns>
        [OperationContract]
        CustomGrid GetCustomGridDefinition(FilterCustomGrid filterCustomGrid);


        /// <summary>
        /// Gets the custom grids layout.
        /// </summary>
        /// <param name="filterCustomGrid">The custom grid filter.</param>
        /// <returns></returns>
        [OperationContract]
        List<CustomGrid> GetCustomGridsLayout(FilterCustomGrid filterCustomGrid);


        /// <summary>
        /// Evaluate the custom grid instance
        /// </summary>
        /// <param name="filterCustomGrid">The FilterCustomGrid instance of all data needed to evaluate.</param>
        /// <returns>Evaluated Custom Grid</returns>
        [OperationContract]
        CustomGrid EvaluateCustomGrid(FilterCustomGrid filterCustomGrid);

        /// <summary>
        /// Add to the CustomGrid instance UserColumnSelections and Columns attributes, 
        /// that can be modified by the client data grid before persist the instance
        /// on the db. Sorting (if any) is done client side.
        /// <param name="cgInstance">The CustomGrid instance.</param>
        /// </summary>
        /// <returns>The CustomGrid instance.</returns>
        [OperationContract]
        CustomGrid UpdateCustomGridDefinitionConsideringColumnChooser(CustomGrid cgInstance);

        /// <summary>
        /// Evaluates the and export custom grid.
        /// </summary>
        /// <param name="filterCustomGrid">Filter custom grid.</param>
        /// <param name="exportFormat">The File format.</param>
        /// <param name="filePath">The full path of the output file (without extension).</param>
        /// <returns>The full path of the exported file.</returns>
        [OperationContract]
        string EvaluateAndExportCustomGrid(FilterCustomGrid filterCustomGrid, ExportFormat exportFormat, string filePath);

        [OperationContract]
        string ExportCustomGrid(FilterCustomGrid filterCustomGrid, ExportFormat exportFormat,string filePath);

        #endregion

        #region CustomSourceData
        /// <summary>
        /// Evaluate all the source data that are instances of the same SystemObject of stored sourceData on the context object.
        /// </summary>
        /// <param name="sourceDataID">The Source Data identifier for a time series that will stabilish the link with access points.</param>
        /// <param name="contextObjectID">The ObjectInstance to be evaluated as context.</param>
        /// <param name="granularity">The granularity used to collect data from access points that are time series. If not valid targe 
        /// SourceData instance is considered.</param>
        /// <param name="startDate">The start date</param>
        /// <param name="endDate">The end date</param>
        /// <param name="dayFilter">If the calculation is only for some types of day, the filter "dayFilter" canno be used, for example Monday to be evaluated.</param>
        /// <param name="userGuid">The user unique identifier.</param>
        /// <param name="timezoneID">The timezone ID filter.</param>
        /// <returns>List of total values collected.</returns>
        [OperationContract]
        List<EvaluatedValues> EvaluateSourceData(int sourceDataID, int contextObjectID, int? granularity, DateTime startDate, DateTime endDate, Period dayFilter, Guid userGuid, int timezoneID);
     
        [OperationContract]
        List<EvaluatedValues> EvaluateComputedData(int computedDataID, int contextObjectID, int? granularity, DateTime startDate, DateTime endDate, Period dayFilter, bool evaluateFormulaWithMissingData, Guid userGuid, int timezoneID);

        [OperationContract]
        List<int> GetObjectsFromReferenceChain(Guid userGuid, int languageID, int contextObjectID, string referenceChain, bool applyReferenceChainToContextObjectChildren);
        #endregion

        #region CustomSourceData - PluginInterface
        /// <summary>
        /// Plugins dlls need to be in the same App Working Directory
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<string> PluginsAvailableAsDatasourceForCustomGrid();

        [OperationContract]
        Dictionary<string,string> PropertiesAvailableFromPluginReturn(string pluginName);
        #endregion
        
        #region CustomSourceData - Evaluate Function
        [OperationContract]
        List<string> FunctionsAvailableAsDatasourceForCustomGrid();
        
        [OperationContract]
        List<string> PropertiesAvailableFromFunctionReturn(string methodName);
        #endregion

        #region Refresh Cache
        [OperationContract]
        void RefreshMembership(Guid controlID);
        #endregion
    }
}
