/*
 * Evaluates configurable data grids into rows and columns and exports them. A singleton manager
 * loads a grid definition, merges it with a per-instance customization, resolves the evaluation
 * dates and context objects, then fills rows either from a named function plugin discovered
 * through MEF or from source-data and computed-formula series read through BLLManager.
 * GetCustomGridsLayout and EvaluateCustomGrid build the column layout and fill each row's RawValue
 * as [style JSON, row key or position, identifier, identifier-level names for data-source grids,
 * cell values], then apply row filters and paging and store the grid in CustomGridCache under a
 * key built from the control and grid ids. LiveEventsRowFormatting later reads that cached grid to
 * merge insert, update and delete events and returns the changed rows as JSON. ExportCustomGrid
 * reads every cached grid of a control and writes CSV or PDF files, zipped when there are several.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using NLog;
using FileHelpers;
using FileHelpers.Options;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition;
using System.Text.RegularExpressions;
using System.Data;
using CalcEngine;

using Welrevio.BLLCore;
using Welrevio.BLLCustomGrid.Properties;
using Welrevio.BO;
using Welrevio.BO.Objects;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Sampling;
using Welrevio.BO.Archiving;
using Welrevio.BO.DataManipulators;
using Welrevio.BO.CustomGrids;
using Welrevio.BO.Util;
using Welrevio.BO.CustomPeriods;
using Welrevio.BO.CustomDataSources;
using Welrevio.BO.WebControls.CheckedListBoxColumn;

using Ionic.Zip;
using Welrevio.BO.UI.Grid;
using Welrevio.BO.CMDefinitions;
using System.Runtime.CompilerServices;

namespace Welrevio.BLLCustomGrid
{
    /// <summary>
    /// Obtained through GetManager because the constructor is protected; the virtual members are
    /// hooks a derived manager can override.
    /// </summary>
    public class BLLCustomGridManager
    {
        /// <summary>
        /// Filled by the constructor's ComposeParts call with every exported
        /// IBLLCustomGridFunctionsDatasource found in the catalogs; each entry is lazy, so a plugin
        /// object is created only when its Value is first read.
        /// </summary>
        [ImportMany(typeof(IBLLCustomGridFunctionsDatasource))]
        public System.Collections.Generic.List<Lazy<IBLLCustomGridFunctionsDatasource, INameMetadata>> FunctionPluginsList { get; set; }

        /// <summary>
        /// Compares Metadata.Name with case-sensitive ordinal string.Equals and returns the first
        /// match's Value, creating the plugin on first access; returns null when no plugin has that
        /// name, so a grid's FunctionDrivenDatasource must match an exported name exactly.
        /// </summary>
        public IBLLCustomGridFunctionsDatasource GetFunctionPlugin(string name)
        {
            return FunctionPluginsList.Where(l => l.Metadata.Name.Equals(name)).Select(l => l.Value).FirstOrDefault();
        }

        #region Constructor
        /// <summary>
        /// The list is created before composition; composition then scans this assembly plus every
        /// DLL next to it, and the Plugins subfolder when present.
        /// </summary>
        protected BLLCustomGridManager()
        {
            this.FunctionPluginsList = new List<Lazy<IBLLCustomGridFunctionsDatasource, INameMetadata>>();

            // CodeBase is a URI, so it goes through Uri.LocalPath to get a file-system path whose
            // directory is the folder scanned for plugin assemblies.
            string dllPath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);

            try
            {
                // An aggregate catalog that combines multiple catalogs.
                AggregateCatalog catalog = new AggregateCatalog(new AssemblyCatalog(Assembly.GetExecutingAssembly()), new DirectoryCatalog(dllPath, "*.dll"));

                // add plugins
                string pluginPath = Path.Combine(dllPath, "Plugins");
                // The Plugins subfolder is added only when it exists, because DirectoryCatalog
                // throws for a directory that is not there.
                if (Directory.Exists(pluginPath))
                {
                    catalog.Catalogs.Add(new AggregateCatalog(new AssemblyCatalog(Assembly.GetExecutingAssembly()), new DirectoryCatalog(pluginPath, "*.dll")));
                }



                // Create the CompositionContainer with the parts in the catalog.
                CompositionContainer _container = new CompositionContainer(catalog);

                // Fill the imports of this object.
                _container.ComposeParts(this);               
            }
            catch (ReflectionTypeLoadException rtle)
            {
                // When a type in a scanned assembly cannot be loaded, each loader exception is
                // logged on its own so the individual causes reach the log, then the exception is
                // rethrown, construction fails and GetManager passes the exception on.
                foreach (System.Exception e in rtle.LoaderExceptions)
                {
                    logger.ErrorException(e.Message.ToString(), e);
                }

                throw rtle;
            }
        }

        #endregion Constructor

        #region Singleton

        /// <summary>
        /// The single manager; GetManager is the only place that assigns it.
        /// </summary>
        private static BLLCustomGridManager _instance = null;

        /// <summary>
        /// Synchronized on a static method locks on the type, so concurrent first calls cannot
        /// build two managers and run MEF composition twice; if the constructor throws, _instance
        /// stays null and the next call tries again.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static BLLCustomGridManager GetManager()
        {
            if (_instance == null)
                _instance = new BLLCustomGridManager();

            return _instance;
        }

        #endregion Singleton

        #region Data members

        protected static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// One CalcEngine shared by every PopulateStyle call for conditional-style conditions;
        /// EvaluateComputedData creates its own engine per call instead.
        /// </summary>
        private static CalcEngine.CalcEngine calcEngine = new CalcEngine.CalcEngine();

        private static readonly Regex FormulaMembers = new Regex("@(?<id>[\\w\\s]+)@", RegexOptions.Singleline | RegexOptions.Compiled);


        #endregion Data members

        #region Exposed methods

        /// <summary>
        /// BLLManager returns object ids grouped by key; this flattens every group into one list in
        /// dictionary enumeration order, so an id listed under two keys appears twice.
        /// </summary>
        public List<int> GetObjectsFromReferenceChain(Guid userGuid, int languageID, int contextObjectID, string referenceChain, bool applyReferenceChainToContextObjectChildren)
        {
            // extract the value of the reference chain (Format: O7;O8;Parent;Parent;Parent
            Dictionary<string, System.Collections.Generic.List<int>> chainList = BLLManager.GetManager().GetObjectsFromReferenceChain(userGuid, languageID, contextObjectID, referenceChain, applyReferenceChainToContextObjectChildren);


            return chainList.SelectMany(e => e.Value).ToList<int>();
        }

        /// <summary>
        /// The base implementation returns null; it is virtual so a derived manager can supply a
        /// list.
        /// </summary>
        public virtual System.Collections.Generic.List<string> GetAvailableCustomGridsList()
        {
            return null;
        }

        /// <summary>
        /// Lists every CustomGrid-type instance visible to the user; each instance is cast, so an
        /// object of another type in the result would throw InvalidCastException.
        /// </summary>
        public virtual System.Collections.Generic.List<Welrevio.BO.CustomGrids.CustomGrid> GetAvailableCustomGrids(Guid userGuid)
        {
            Welrevio.BO.Util.FilterBase fb = new Welrevio.BO.Util.FilterBase();
            fb.CommonSystemTypesID = Welrevio.BO.SystemTypes.CommonSystemTypesID.CustomGrid;

            var l = BLLManager.GetManager().GetAllInstances(userGuid, fb);
            return l.Select(e => (Welrevio.BO.CustomGrids.CustomGrid)e).ToList<Welrevio.BO.CustomGrids.CustomGrid>();
        }

        /// <summary>
        /// Gets the chosen report definition
        /// </summary>
        /// <param name="filterGrid"> the filter holding the Name (ID) of the chosen Report</param>
        /// <returns> the report infos</returns>
        public virtual Welrevio.BO.CustomGrids.CustomGrid GetCustomGridDefinition(Welrevio.BO.Util.FilterCustomGrid filterGrid)
        {
            int reportId = -1;
            Welrevio.BO.CustomGrids.CustomGrid cgInstance = null;

            // A non-numeric CustomGridIdentifier skips both lookups, leaves cgInstance null and
            // ends in the logged null return below.
            if (Int32.TryParse(filterGrid.CustomGridIdentifier, out reportId))
            {
                Welrevio.BO.Util.FilterBase fb = new Welrevio.BO.Util.FilterBase();
                fb.CommonSystemTypesID = Welrevio.BO.SystemTypes.CommonSystemTypesID.CustomGrid;
                fb.LanguageId = filterGrid.LanguageId;
                fb.ObjectID = reportId;

                DateTime perfStart = DateTime.UtcNow;
                // The cache is checked first by type, id and language; on a miss the definition
                // comes from the datastore, where SingleOrDefault throws if the filter matches
                // several objects and yields null if it matches none.
                if (!BLLCacheManager.Instance.ContainObjectInstance(Welrevio.BO.SystemTypes.CommonSystemTypesID.CustomGrid, Convert.ToInt32(filterGrid.CustomGridIdentifier), filterGrid.LanguageId, false))
                {
                    // Not in the cache, retrieve the report definition from the datastore
                    cgInstance = (Welrevio.BO.CustomGrids.CustomGrid)(BLLManager.GetManager().GetByFilters(filterGrid.UserGuid, fb).ResultArray.SingleOrDefault());

                }
                else
                {
                    cgInstance = (Welrevio.BO.CustomGrids.CustomGrid)BLLCacheManager.Instance.Get(Welrevio.BO.SystemTypes.CommonSystemTypesID.CustomGrid, Convert.ToInt32(filterGrid.CustomGridIdentifier), filterGrid.LanguageId, false);
                }
                perfStart = DateTime.UtcNow;
            }

            if (cgInstance == null)
            {
                logger.Error("GetCustomGridDefinition: no applicable definition have been found for report {0}", filterGrid.CustomGridIdentifier);
                return null;
            }

            // Columns are sorted by ColumnOrder, and the formatter, alignment and summary-type
            // enum values are exposed as lower-case names, so a Formatter of NUMBER becomes
            // 'number'. Each value must be a defined enum member, because Enum.GetName returns
            // null otherwise and ToLower would then throw.
            cgInstance.CustomGridColumns = cgInstance.CustomGridColumns.OrderBy(e => e.ColumnOrder).ToList<Welrevio.BO.CustomGrids.CustomGridColumn>();
            cgInstance.CustomGridColumns.ForEach(e => e.FormatterString = Enum.GetName(typeof(Welrevio.BO.DataManipulators.Formatters), e.Formatter).ToLower());
            cgInstance.CustomGridColumns.ForEach(e => e.AlignmentString = Enum.GetName(typeof(Welrevio.BO.DataManipulators.Align), e.Alignment).ToLower());
            cgInstance.CustomGridColumns.ForEach(e => e.SummaryTypeString = Enum.GetName(typeof(Welrevio.BO.DataManipulators.jqGridSummaryType), e.SummaryType).ToLower());

            return cgInstance;
        }

        /// <summary>
        /// Retrieve the data for an evaluatioon period of the grid (a custom period could lead to n evaluation... periods, if not specific definition at period level
        /// </summary>
        /// <param name="filterCustomGrid"></param>
        /// <returns></returns>
        public System.Collections.Generic.List<Welrevio.BO.CustomGrids.CustomGrid> GetCustomGridsLayout(Welrevio.BO.Util.FilterCustomGrid filterCustomGrid)
        {
            DateTime timeProfiling = DateTime.UtcNow;

            // build the report definitions for the grids.
            Welrevio.BO.CustomGrids.CustomGrid cgInstance = this.GetCustomGridInstancedefinition(filterCustomGrid);

            timeProfiling = DateTime.UtcNow;

            // The customized period JSON decides how many entries are produced: one per period, or
            // a single one when BuildFromJSON returns null.
            Welrevio.BO.CustomPeriods.CustomPeriod customPeriod = Welrevio.BO.Util.CustomPeriodHelper.BuildFromJSON(cgInstance.CustomGridCustomizableParameters.CustomPeriod, DateTime.UtcNow);

            timeProfiling = DateTime.UtcNow;

            System.Collections.Generic.List<Welrevio.BO.CustomGrids.CustomGrid> reports = new System.Collections.Generic.List<Welrevio.BO.CustomGrids.CustomGrid>();

            // Function-driven grids use the first pass to produce a layout-only entry instead of
            // evaluating that period.
            bool firstPeriodLoop = true;

            // Example: with three periods and a function-driven grid, pass 0 adds the layout
            // definition and passes 1 and 2 call EvaluateCustomGrid with EvaluationPeriodIndex 1
            // and 2; a grid fed by a custom data source evaluates all three passes.
            for (int nbPeriod = 0; nbPeriod < (customPeriod == null ? 1 : customPeriod.Periods.Count); nbPeriod++)
            {
                if (firstPeriodLoop && !string.IsNullOrWhiteSpace(cgInstance.FunctionDrivenDatasource))
                {
                    // The column chooser is applied to the merged definition and its result
                    // columns are built; the definition itself is added without evaluated rows.
                    cgInstance = UpdateCustomGridDefinitionConsideringColumnChooser(cgInstance);

                    timeProfiling = DateTime.UtcNow;

                    BuildCustomGridResultColumns(ref cgInstance);

                    timeProfiling = DateTime.UtcNow;

                    reports.Add(cgInstance);

                    firstPeriodLoop = false;
                }
                else
                {
                    // The caller's filter is changed in place so EvaluateCustomGrid picks this
                    // period; after the loop it still holds the last index.
                    filterCustomGrid.EvaluationPeriodIndex = nbPeriod;

                    Welrevio.BO.CustomGrids.CustomGrid gridResult = EvaluateCustomGrid(filterCustomGrid);
                    if (gridResult != null)
                    {
                        // Grids fed by custom data sources keep their rows only in tree identifier
                        // modes; otherwise only the evaluated column layout is kept and the rows
                        // are dropped. Function-driven results keep their rows.
                        if (!isIdentifierColumnTree(cgInstance) && string.IsNullOrWhiteSpace(cgInstance.FunctionDrivenDatasource))
                        {
                            gridResult.Rows.Clear();
                        }

                        reports.Add(gridResult);
                    }

                }
            }

            timeProfiling = DateTime.UtcNow;

            // Returns null rather than an empty list when no pass produced a grid, for example
            // when every EvaluateCustomGrid call returned null.
            if (reports == null || reports.Count <= 0)
                return null;

            return reports;
        }

        /// <summary>
        /// Resolves the start and end of one period of a custom-period string. nbPeriods defaults
        /// to 1 and granularityValue is always set, even when false is returned; the result is true
        /// only when both dates are known.
        /// </summary>
        protected bool GetCustomGridDateParameters(string customPeriodString, int evaluationPeriodIndex, Welrevio.BO.DataManipulators.Granularity granularity, out DateTime? startDate, out DateTime? endDate, out Welrevio.BO.CustomPeriods.Period dayFilter, out int? granularityValue, out int nbPeriods)
        {
            startDate = null;
            endDate = null;
            dayFilter = null;
            nbPeriods = 1;
            granularityValue = BOUtil.GetGranularityValue(granularity);

            // A null or empty string returns false with both dates and dayFilter null.
            if (customPeriodString == null || customPeriodString == string.Empty)
                return false;

            DateTime now = System.DateTime.Now;
            string customPeriodEvaluatedString = customPeriodString.ToLower().Trim();

            // 'snapshot', compared after lower-casing and trimming so ' Snapshot ' also matches,
            // means a zero-length window at the current local time; RearrangeColumns later reads
            // equal start and end as SNAPSHOT mode.
            if (customPeriodEvaluatedString == "snapshot")
            {
                startDate = now;
                endDate = startDate;
            }
            else
            {
                // Any other string is parsed as a custom period. evaluationPeriodIndex must be
                // below its Periods count or the indexing below throws
                // ArgumentOutOfRangeException, and a null parse leaves both dates null so the
                // method returns false.
                Welrevio.BO.CustomPeriods.CustomPeriod customPeriod = Welrevio.BO.Util.CustomPeriodHelper.BuildFromJSON(customPeriodString, DateTime.UtcNow);

                if (customPeriod != null)
                {
                    nbPeriods = customPeriod.Periods.Count;

                    DateTime?[] dates = Welrevio.BO.Util.CustomPeriodHelper.EvaluateToDateTime(customPeriod.Periods[evaluationPeriodIndex], customPeriod.Selections, System.DateTime.Now);
                    startDate = dates[0];
                    endDate = dates[1];

                    // The selected period is also handed back as dayFilter, which the series
                    // queries receive later.
                    dayFilter = customPeriod.Periods[evaluationPeriodIndex];
                }
            }

            return (startDate.HasValue && endDate.HasValue);
        }


        /// <summary>
        /// Typical parameters: 1734:318|{random();random()}
        /// </summary>
        /// <param name="userGuid"></param>
        /// <param name="contexts"></param>
        /// <returns>the context object ids</returns>
        public System.Collections.Generic.List<long> ContextObjectsAnalysis(Guid userGuid, int? applicationId, System.Collections.Generic.List<string> contexts, ref Welrevio.BO.CustomGrids.CustomGrid customGrid, out Dictionary<long, List<string>> objects, out int? noContextTargetedObjectTypeId)
        {
            noContextTargetedObjectTypeId = null;
            objects = new Dictionary<long, List<string>>();

            // No usable context (null, empty, or a single blank or literal 'null' entry): only
            // grids that allow no-context execution and are not function driven fall back to all
            // instances of the data source's target type; every other case returns null.
            if (contexts == null || contexts.Count() == 0 ||
                (contexts.Count() == 1 && (contexts[0] == "null" || string.IsNullOrWhiteSpace(contexts[0]))))
            {
                if (customGrid.CustomGridCustomizableParameters.NoContextExecution && string.IsNullOrWhiteSpace(customGrid.FunctionDrivenDatasource))
                {
                    // no context objects; get all the instances with the targeted object type

                    List<int> noContextObjectsIds = new List<int>();
                    // Null here means no target type was found, no-context execution is off, or
                    // the instance query returned null.
                    noContextObjectsIds = GetNoContextObjects(userGuid, applicationId, customGrid, out noContextTargetedObjectTypeId);
                    if (noContextObjectsIds == null)
                        return null;

                    List<long> objectsIds = new List<long>();
                    // Ids are widened from int to long for the return type, and an empty result
                    // becomes null so callers test a single "nothing" value.
                    noContextObjectsIds.ForEach(e => objectsIds.Add(e));

                    if (objectsIds == null || objectsIds.Count() <= 0)
                        return null;
                    else
                        return objectsIds;
                }
                else
                {
                    return null;
                }


            }

            Dictionary<int, CommonSystemTypesID> targetObjectTypesDictionary = new Dictionary<int, CommonSystemTypesID>();

            // Each entry is 'id:typeId', optionally followed by '|' and more text: '12:5|abc'
            // gives object 12, type 5, and the list ['5','abc'] stored in objects. A single
            // malformed entry makes the whole call return null, discarding entries already parsed.
            foreach (string s in contexts)
            {
                string[] objectInstances = s.Split(':');
                int contextObjectID = -1;
                int targetTypeId = -1;
                List<string> valuesRangeString = null;
                if (objectInstances.Length < 2)
                {
                    logger.Error("Context object is not valid: {0}, the format should be id:typeId, where id and typeId are integers.", s);
                    return null;
                }
                else
                {
                    valuesRangeString = objectInstances[1].Split('|').ToList<string>();
                    if (!Int32.TryParse(objectInstances[0], out contextObjectID) ||
                        !Int32.TryParse(valuesRangeString[0], out targetTypeId))
                    {
                        logger.Error("Context object is not valid: {0}, the format should be id:typeId, where id and typeId are integers.", s);
                        return null;
                    }
                    else
                    {
                        // if multi-types grid, change the id columns view
                        if (isIdentifierColumnTree(customGrid) && objects.Count > 0 && !targetObjectTypesDictionary.ContainsValue((CommonSystemTypesID)targetTypeId))
                        {
                            // The switch to OBJECT_ONLY goes through the ref grid and happens only
                            // after the first entry, when a later context has a type not yet
                            // recorded; further contexts of an already seen type keep the tree
                            // mode.
                            customGrid.CustomGridCustomizableParameters.IdentifiersColumnsType = IdentifiersColumnsType.OBJECT_ONLY;
                        }

                        // A repeated object id keeps its first type and value list; later
                        // duplicates are ignored.
                        if (!objects.ContainsKey(contextObjectID))
                        {
                            targetObjectTypesDictionary.Add(contextObjectID, (CommonSystemTypesID)targetTypeId);
                            objects.Add(contextObjectID, valuesRangeString);
                        }
                    }
                }
            }

            if (objects == null || objects.Count() <= 0)
                return null;
            else
                return objects.Select(e => e.Key).ToList<long>();


        }

        /// <summary>
        /// True for the four modes that render one identifier column per hierarchy level; these
        /// modes raise the page size in EvaluateCustomGrid and keep their rows in
        /// GetCustomGridsLayout.
        /// </summary>
        private bool isIdentifierColumnTree(Welrevio.BO.CustomGrids.CustomGrid customGrid)
        {
            return (customGrid.CustomGridCustomizableParameters.IdentifiersColumnsType == IdentifiersColumnsType.FULL_PATH || customGrid.CustomGridCustomizableParameters.IdentifiersColumnsType == IdentifiersColumnsType.SUBPATH || customGrid.CustomGridCustomizableParameters.IdentifiersColumnsType == IdentifiersColumnsType.PATHS_WITH_OBJECT_APPENDED || customGrid.CustomGridCustomizableParameters.IdentifiersColumnsType == IdentifiersColumnsType.AGGREGATED_PATH);
        }

        /// <summary>
        /// Finds the object type targeted by the grid's custom data source and returns the ids of
        /// all its instances in the given application. Only the first SourceData that has either a
        /// reference chain or a target type is considered.
        /// </summary>
        protected virtual List<int> GetNoContextObjects(Guid userGuid, int? applicationId, Welrevio.BO.CustomGrids.CustomGrid CustomGrid, out int? noContextTargetedObjectTypeId)
        {
            noContextTargetedObjectTypeId = null;

            Welrevio.BO.CustomDataSources.CustomDataSource cds = (Welrevio.BO.CustomDataSources.CustomDataSource)BLLManager.GetManager().Get(CustomGrid.CustomDataSource, 9, Welrevio.BO.SystemTypes.CommonSystemTypesID.CustomDataSource);

            foreach (Welrevio.BO.CustomDataSources.SourceData sd in cds.SourceData)
            {
                // A reference chain takes precedence over TargetObjectType within the same
                // SourceData. Its first ';' segment, with 'O' removed, must be an integer, so
                // 'O12;Parent' gives type 12; a non-numeric segment leaves the type null and ends
                // the search.
                if (!string.IsNullOrWhiteSpace(sd.TargetReferenceChain))
                {
                    int id = 0;
                    if (Int32.TryParse(sd.TargetReferenceChain.Split(';')[0].Replace("O", ""), out id) == false)
                    {
                        break;
                    }
                    else
                    {
                        noContextTargetedObjectTypeId = id;
                    }

                    break;
                }
                else if (sd.TargetObjectType != null)
                {
                    noContextTargetedObjectTypeId = sd.TargetObjectType.Value;
                    break;
                }

            }

            // Even when a type is found, instances are fetched only if NoContextExecution is set;
            // otherwise the result is null.
            if (noContextTargetedObjectTypeId != null && CustomGrid.CustomGridCustomizableParameters.NoContextExecution)
            {
                System.Collections.Generic.List<Welrevio.BO.Objects.ObjectInstanceBase> instances = BLLManager.GetManager().GetAllInstances(userGuid, new Welrevio.BO.Util.FilterBase()
                {
                    CommonSystemTypesID = (Welrevio.BO.SystemTypes.CommonSystemTypesID)noContextTargetedObjectTypeId,
                    ApplicationId = applicationId                                        
                });

                if (instances != null)
                {
                    return instances.Select(e => e.ID).ToList<int>();
                }
                else
                {
                    return null;
                }


            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Expands one column definition into one deep-cloned column per history value of the
        /// archive, naming each 'Name|label', where the label formats that value's timestamp for
        /// the grid granularity. groupName receives the first clone's name and becomes the start
        /// column of the group header.
        /// </summary>
        protected List<Welrevio.BO.CustomGrids.CustomGridColumn> GetReportColumnsGroup(Welrevio.BO.CustomGrids.CustomGridColumn CustomGridColumnDefinition, Welrevio.BO.Archiving.ArchivedValues archive, Welrevio.BO.DataManipulators.Granularity granularity, CultureInfo cultureInfo, int languageID, out string groupName)
        {
            groupName = string.Empty;

            // A null archive, or one with neither numeric nor string values, yields null and
            // leaves groupName empty.
            if (archive == null || (archive.StringValues.Count == 0 && archive.Values.Count == 0))
                return null;

            List<Welrevio.BO.CustomGrids.CustomGridColumn> group = new List<Welrevio.BO.CustomGrids.CustomGridColumn>();

            List<Welrevio.BO.Objects.ObjectHistoryValue> all = new List<Welrevio.BO.Objects.ObjectHistoryValue>();
            // Numeric values come before string values; PopulateCustomDataSourceDrivenRowsData
            // reads values by the same position, taking Values[i] when numeric values exist and
            // StringValues[i] otherwise.
            all.AddRange(archive.Values);
            all.AddRange(archive.StringValues);

            foreach (var hv in all)
            {
                Welrevio.BO.CustomGrids.CustomGridColumn clone = CustomGridColumnDefinition.DeepClone<Welrevio.BO.CustomGrids.CustomGridColumn>();

                string clonedDateString = string.Empty;

                // Raw, Minute, Hour and Day use the standard culture format strings 'G', 'g', 'D'
                // and 'Y'; Year uses only the year number; Snapshot and unlisted granularities
                // leave the label empty.
                switch (granularity)
                {
                    case (Granularity.Raw):
                        clonedDateString = hv.Timestamp.ToString("G", cultureInfo);
                        break;

                    case (Granularity.Minute):
                        clonedDateString = hv.Timestamp.ToString("g", cultureInfo);
                        break;

                    case (Granularity.Hour):
                        clonedDateString = hv.Timestamp.ToString("D", cultureInfo);
                        break;

                    case (Granularity.Week):
                        // A week label is the localized WEEK text, then the week number computed
                        // with the FirstFourDayWeek rule and Monday as first day, then the
                        // calendar year of the timestamp.
                        clonedDateString = BLLManager.GetManager().GetTextLocalization("WEEK", languageID).Name + " " +
                                            cultureInfo.Calendar.GetWeekOfYear(hv.Timestamp, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday).ToString() + " " + hv.Timestamp.Year.ToString();
                        break;
                        
                    case (Granularity.Day):
                        clonedDateString = hv.Timestamp.ToString("Y", cultureInfo);
                        break;

                    case (Granularity.Year):
                        clonedDateString = hv.Timestamp.Year.ToString();
                        break;

                    case (Granularity.Snapshot):
                        break;
                    default:
                        break;
                }

                // With an empty label the name ends in a bare '|', such as 'Usage|', matching the
                // 'Name|' keys built from an empty sub-column; values sharing a label produce
                // clones with identical names.
                clone.Name = CustomGridColumnDefinition.Name + "|" + (string.IsNullOrEmpty(clonedDateString) ? string.Empty : clonedDateString);

                if (groupName == string.Empty)
                {
                    groupName = clone.Name;                  
                }

                group.Add(clone);
            }

            return group;
        }

        /// <summary>
        /// Merges one batch of live events into the grid that EvaluateCustomGrid cached for the
        /// same control and grid ids, and returns the affected rows as JSON, or null on any
        /// failure. data maps record keys to JSON rows or to the word 'deleted'.
        /// </summary>
        public string LiveEventsRowFormatting(Welrevio.BO.Util.FilterCustomGrid filterCustomGrid, Welrevio.BO.EventType eventType, Dictionary<string, string> data)
        {
            logger.Trace("LiveEventsRowFormatting");

            try
            {
                List<string> MultiCaheKeyInputs = new List<string>();
                MultiCaheKeyInputs.Add(filterCustomGrid.ControlID.ToString());
                MultiCaheKeyInputs.Add(filterCustomGrid.GridID.ToString());
                // The key must be built exactly as in EvaluateCustomGrid (type, grid instance id,
                // language, then ControlID and GridID) or the cached grid is not found.
                CacheKey customGridCacheId = new CacheKey(Welrevio.BO.SystemTypes.CommonSystemTypesID.CustomGrid, filterCustomGrid.CustomGridInstanceID, filterCustomGrid.LanguageId, false, MultiCaheKeyInputs);

                Welrevio.BO.CustomGrids.CustomGrid cacheInstance = (Welrevio.BO.CustomGrids.CustomGrid)CustomGridCache.Current.GetIfExists<Welrevio.BO.CustomGrids.CustomGrid>(customGridCacheId);

                // The loop polls once per second, so the EvaluateCustomGridTimeout setting is the
                // number of seconds to wait for an evaluation to store the grid; a setting of 0 or
                // less means no waiting.
                int counter = Welrevio.BLLCustomGrid.Properties.Settings.Default.EvaluateCustomGridTimeout;

                while (cacheInstance == null && counter > 0)
                {
                    counter--;
                    logger.Warn(string.Format("CustomGrid was not in the cache: '{0}'. Attempts left: '{1}'", customGridCacheId.Key, counter));
                    System.Threading.Thread.Sleep(1000);

                    cacheInstance = (Welrevio.BO.CustomGrids.CustomGrid)CustomGridCache.Current.GetIfExists<Welrevio.BO.CustomGrids.CustomGrid>(customGridCacheId);
                }

                if (cacheInstance == null)
                {
                    logger.Error(string.Format("CustomGrid was not in the cache after {0} seconds: '{1}'", Welrevio.BLLCustomGrid.Properties.Settings.Default.EvaluateCustomGridTimeout, customGridCacheId));
                    // The catch handlers below take this exception too, so callers receive null
                    // rather than an exception.
                    throw new Welrevio.BO.MaestroException(string.Format("CustomGrid was not in the cache after {0} seconds: '{1}'", Welrevio.BLLCustomGrid.Properties.Settings.Default.EvaluateCustomGridTimeout, customGridCacheId));
                }

                // Merging with liveEvents set flags the changed rows as LiveEventToManage instead
                // of appending every row.
                this.PopulateFunctionDrivenDatasourceRowsData(data, cacheInstance, filterCustomGrid.CultureInfo, true, eventType);

                // Only flagged rows are sent, with RowId taken from RawValue[1], where
                // PopulateFunctionDrivenDatasourceRowsData stores the record key. ToArray builds
                // the list before the flags are reset and deleted rows removed below, so deleted
                // rows are still reported with Deleted true.
                var formattedRows = new
                {
                    GridId = filterCustomGrid.GridID,
                    RawData = cacheInstance.Rows.Where(e => e.LiveEventToManage)
                        .ToList()
                        .Select(row => new
                            {
                                RowId = ((List<object>)row.RawValue)[1],
                                Value = (List<object>)row.RawValue,
                                Deleted = row.Deleted,
                            })
                    .ToArray()
                };

                // Flags are cleared and deleted rows dropped before the grid is stored again, so
                // the next batch does not resend these rows.
                cacheInstance.Rows.ForEach(e => e.LiveEventToManage = false);

                cacheInstance.Rows.RemoveAll(item => item.Deleted == true);

                CustomGridCache.Current.Set(customGridCacheId, cacheInstance);

                string Json = formattedRows.Serialize();

                return Json;
            }
            catch (Welrevio.BO.MaestroException me)
            {
                logger.ErrorException("LiveEventsRowFormatting(MaestroException):" + me.Message, me);
                return null;
            }
            catch (Exception e)
            {
                logger.ErrorException("LiveEventsRowFormatting:" + e.Message, e);
                return null;
            }
        }

        /// <summary>
        /// Evaluates one period of a grid: merges definition and instance, resolves dates and
        /// context objects, fills rows from a function plugin or from source data, filters and
        /// pages them, and caches the result under the control and grid ids. Most failures return
        /// null; an exception whose inner exception is a MaestroException is rethrown.
        /// </summary>
        public Welrevio.BO.CustomGrids.CustomGrid EvaluateCustomGrid(Welrevio.BO.Util.FilterCustomGrid filterCustomGrid)
        {
            logger.Debug("EvaluateCustomGrid");

            DateTime profiling_ts = DateTime.UtcNow;

            try
            {
                // build the report definitions for the grids.
                Welrevio.BO.CustomGrids.CustomGrid cgInstance = this.GetCustomGridInstancedefinition(filterCustomGrid);

                // When paging settings arrive without a sort column, the first sortable column in
                // ColumnOrder becomes the sort column, with 'asc' for ASCENDING and 'desc' for any
                // other sort value.
                if (filterCustomGrid.GridSettings != null && string.IsNullOrWhiteSpace(filterCustomGrid.GridSettings.SortColumn))
                {
                    for (int i = 0; i < cgInstance.CustomGridColumns.Count; i++)
                    {
                        if (cgInstance.CustomGridColumns[i].Sortable)
                        {
                            filterCustomGrid.GridSettings.SortColumn = cgInstance.CustomGridColumns[i].Name;
                            filterCustomGrid.GridSettings.SortOrder = cgInstance.CustomGridColumns[i].Sort == Welrevio.BO.DataManipulators.SortOrder.ASCENDING ? "asc" : "desc";
                            break;
                        }
                    }
                }

                DateTime? startDate = null;
                DateTime? endDate = null;
                Welrevio.BO.CustomPeriods.Period dayFilter = null;
                int? granularityValue = null;
                int nbPeriods = 0;

                // Without a custom period the dates stay null, which is accepted only for
                // function-driven grids, as checked further down.
                if (cgInstance.CustomGridCustomizableParameters.CustomPeriod != null && !string.IsNullOrWhiteSpace(cgInstance.CustomGridCustomizableParameters.CustomPeriod))
                {
                    if (!GetCustomGridDateParameters(cgInstance.CustomGridCustomizableParameters.CustomPeriod, filterCustomGrid.EvaluationPeriodIndex, cgInstance.CustomGridCustomizableParameters.Granularity, out startDate, out endDate, out dayFilter, out granularityValue, out nbPeriods))
                    {
                        logger.Error("EvaluateCustomGrid: unable to extract valuable date parameters from {0}.", cgInstance.CustomGridCustomizableParameters.CustomPeriod);
                        return null;
                    }
                }

                Welrevio.BO.CustomGrids.CustomGrid resultedCustomGrid = cgInstance.DeepClone<Welrevio.BO.CustomGrids.CustomGrid>();

                resultedCustomGrid.EvaluationPeriodIndex = filterCustomGrid.EvaluationPeriodIndex;
                // DisplayName is Name followed by '-start->end' in the dates' default string form
                // when both dates exist, otherwise just Name.
                resultedCustomGrid.DisplayName = resultedCustomGrid.Name + (!startDate.HasValue || !endDate.HasValue ? string.Empty : ("-" + startDate + "->" + endDate));

                // remove characters that cannot be used for file names when exporting
                char[] invalidChars = System.IO.Path.GetInvalidFileNameChars();

                // Name becomes DisplayName with characters invalid in file names removed;
                // ExportCustomGrid uses Name as the exported file name.
                resultedCustomGrid.Name = new string(resultedCustomGrid.DisplayName.Where(m => !invalidChars.Contains(m)).ToArray());

                // removes the contextObjects specifications if any
                // remove also Columns and Rows as they will be evaluated again
                resultedCustomGrid.Columns = new List<Welrevio.BO.CustomGrids.CustomGridColumn>();
                resultedCustomGrid.Rows = new List<Welrevio.BO.CustomGrids.CustomGridRow>();

                List<string> contextObjectsIds = null;
                Dictionary<string, List<Welrevio.BO.CustomGrids.CustomGridColumn>> reportColumns = new Dictionary<string, List<Welrevio.BO.CustomGrids.CustomGridColumn>>();

                profiling_ts = DateTime.UtcNow;

                // Cache prepare
                List<string> MultiCaheKeyInputs = new List<string>();
                MultiCaheKeyInputs.Add(filterCustomGrid.ControlID.ToString());
                MultiCaheKeyInputs.Add(filterCustomGrid.GridID.ToString());
                // Same key layout as LiveEventsRowFormatting; ExportCustomGrid searches with only
                // the ControlID part as a prefix.
                CacheKey customGridCacheId = new CacheKey(Welrevio.BO.SystemTypes.CommonSystemTypesID.CustomGrid, filterCustomGrid.CustomGridInstanceID, filterCustomGrid.LanguageId, false, MultiCaheKeyInputs);
                Dictionary<string, string> functionResults = null;

                uint totalResults = 0;
                uint numberOfPages = 0;

                if (!string.IsNullOrWhiteSpace(resultedCustomGrid.FunctionDrivenDatasource))
                {
                    // A name matching no plugin makes GetFunctionPlugin return null, and the
                    // resulting exception ends in the catch below with a null return.
                    GetFunctionPlugin(resultedCustomGrid.FunctionDrivenDatasource).StopEvents(filterCustomGrid.ControlID);

                    // always reset the grids as we do not know in what state the app is closed; just reset current grids for user and this grid.
                    CustomGridCache.Current.Clear(customGridCacheId);

                    // Granularity is forced to Snapshot for plugin results. GetResults fills
                    // totalResults and numberOfPages and can change the grid through its ref
                    // parameter; its result keys become the row ids.
                    resultedCustomGrid.CustomGridCustomizableParameters.Granularity = Granularity.Snapshot;

                    functionResults = GetFunctionPlugin(resultedCustomGrid.FunctionDrivenDatasource).GetResults(filterCustomGrid, ref totalResults, ref numberOfPages, ref resultedCustomGrid);

                    if (functionResults != null)
                        contextObjectsIds = functionResults.Select(e => e.Key).ToList<string>();

                    profiling_ts = DateTime.UtcNow;
                }
                else
                {
                    // Grids fed by a custom data source need both dates because every series query
                    // below takes a start and an end value.
                    if (!startDate.HasValue || !endDate.HasValue)
                    {
                        logger.Error("EvaluateCustomGrid error: start and end date must always exists when not using a function driven datasource");
                        return null;
                    }

                    int? noContextTargetedObjectTypeId = null;
                    Dictionary<long, List<string>> contextObjects;

                    // extract the value of the context objects IDs (empty, one, or multiple)
                    List<long> contextObjectsLongIds = ContextObjectsAnalysis(filterCustomGrid.UserGuid, filterCustomGrid.ApplicationID, filterCustomGrid.ContextObjects, ref resultedCustomGrid, out contextObjects, out noContextTargetedObjectTypeId);

                    if (contextObjectsLongIds != null && contextObjectsLongIds.Count > 0)
                    {
                        contextObjectsIds = contextObjectsLongIds.Select(e => e.ToString()).ToList<string>();
                    }
                }

                if (contextObjectsIds != null && contextObjectsIds.Count > 0)
                {
                    // Tree identifier grids raise the page size to 100000 rows and keep every
                    // context; any other data-source grid without paging settings keeps only its
                    // first context object.
                    if (isIdentifierColumnTree(resultedCustomGrid))
                    {
                        resultedCustomGrid.CustomGridCustomizableParameters.NumberOfRowsPerPage = 100000;
                    }
                    else if (string.IsNullOrWhiteSpace(resultedCustomGrid.FunctionDrivenDatasource) &&
                        filterCustomGrid.GridSettings == null)
                    {
                        // trim more than one context object (when an asset chooser is selected)
                        contextObjectsIds.RemoveRange(1, contextObjectsIds.Count - 1);
                    }



                    // rearrange the columns (generate the studies columns and hide all the peridos, except the correct one
                    RearrangeColumns(ref resultedCustomGrid, startDate, endDate);

                    // Plugin results fill rows straight from their JSON; data-source grids
                    // evaluate series per context object, build date-expanded columns into
                    // reportColumns and flatten the rows.
                    if (!string.IsNullOrWhiteSpace(resultedCustomGrid.FunctionDrivenDatasource))
                    {
                        PopulateFunctionDrivenDatasourceRowsData(functionResults, resultedCustomGrid, filterCustomGrid.CultureInfo);
                    }
                    else
                    {
                        PopulateCustomDataSourceDrivenRowsData(contextObjectsIds, resultedCustomGrid, granularityValue, startDate, endDate, dayFilter, filterCustomGrid, filterCustomGrid.CultureInfo, ref reportColumns);
                    }

                    profiling_ts = DateTime.UtcNow;

                    // The request's row filters replace the customized ones, and filtering runs on
                    // the full row set before any paging.
                    resultedCustomGrid.CustomGridCustomizableParameters.CustomGridRowFilters = filterCustomGrid.RowFilters;

                    int customGridRowCountBeforeFilterApplied = resultedCustomGrid.Rows.Count;
                    resultedCustomGrid.Rows = GetFilteredRows(resultedCustomGrid);

                    // For plugin grids the record total is the filtered row count, while the page
                    // count is the one the plugin reported.
                    uint totalRecords = (uint)resultedCustomGrid.Rows.Count;

                    if (filterCustomGrid.GridSettings != null)
                    {
                        if (string.IsNullOrWhiteSpace(resultedCustomGrid.FunctionDrivenDatasource))
                        {
                            // Data-source grids are paged here by GridResultInfo from the request
                            // settings, which also yields the totals; plugin grids keep all rows
                            // the plugin returned.
                            GridResultInfo<Welrevio.BO.CustomGrids.CustomGridRow> gridResultInfo = GridResultInfo<Welrevio.BO.CustomGrids.CustomGridRow>.CreateGridResultInfo(resultedCustomGrid.Rows, filterCustomGrid.GridSettings);

                            resultedCustomGrid.Rows = gridResultInfo.ResultArray;
                            resultedCustomGrid.TotalRecords = gridResultInfo.TotalRecords;
                            resultedCustomGrid.TotalPages = gridResultInfo.TotalPages;
                        }
                        else
                        {
                            resultedCustomGrid.TotalRecords = totalRecords;
                            resultedCustomGrid.TotalPages = numberOfPages;
                        }
                    }

                    // patch to remove the character which is being messy with
                    foreach (Welrevio.BO.CustomGrids.CustomGridColumn column in resultedCustomGrid.CustomGridColumns)
                    {
                        // A definition column whose name ends in '|' loses that one character, so
                        // 'Usage|' becomes 'Usage'; only CustomGridColumns are renamed, not the
                        // result columns in Columns.
                        if (column.Name.EndsWith("|"))
                        {
                            column.Name = column.Name.Remove(column.Name.Length - 1);
                        }
                    }
                }

                // The grid is cached even when there were no context objects and so no rows,
                // replacing any earlier result for this control and grid.
                CustomGridCache.Current.Set(customGridCacheId, resultedCustomGrid);

                return resultedCustomGrid;
            }
            catch (Exception e)
            {
                // Only when the inner exception is exactly MaestroException, not a subclass, is
                // the exception rethrown; every other failure is logged and returns null.
                if (e.InnerException != null && e.InnerException.GetType() == typeof(Welrevio.BO.MaestroException))
                {
                    logger.ErrorException(e.InnerException.Message, e.InnerException);
                    throw;
                }
                else
                {
                    logger.ErrorException(e.Message, e);
                    return null;
                }
            }
        }

        /// <summary>
        /// Turns plugin results (record key to JSON object, or 'deleted') into rows, one per record
        /// and row model. Normal evaluation appends every row; with liveEvents the rows are merged
        /// into the existing Rows by record key according to eventType.
        /// </summary>
        private void PopulateFunctionDrivenDatasourceRowsData(Dictionary<string, string> functionResults, Welrevio.BO.CustomGrids.CustomGrid customGrid, CultureInfo cultureInfo, bool liveEvents = false, EventType eventType = EventType.UNKNOWN)
        {
            // Columns are built only when empty, giving Cells_Styles, ID and Identifier followed
            // by the definition columns, since plugin grids get no identifier columns.
            if (customGrid.Columns == null || customGrid.Columns.Count == 0)
            {
                BuildCustomGridResultColumns(ref customGrid);
            }

            // A single empty sub-column makes the style keys 'Name|', matching the keys of
            // formattedRowRaw below.
            customGrid.SubColumns = new System.Collections.Generic.List<string>();
            customGrid.SubColumns.Add(string.Empty);

            foreach (string recordKey in functionResults.Keys)
            {
                Dictionary<string, object> row = null;

                // 'deleted' is matched case-insensitively after trimming and gives an empty row,
                // which leaves resultRow without any values.
                if (functionResults[recordKey].ToLower().Trim() == "deleted")
                {
                    row = new Dictionary<string, object>();
                }
                else
                {
                    row = functionResults[recordKey].Deserialize<Dictionary<string, object>>();
                }

                foreach (Welrevio.BO.CustomGrids.CustomGridRowsModel rowModel in customGrid.CustomGridRowsModel)
                {
                    Welrevio.BO.CustomGrids.CustomGridRow resultRow = new Welrevio.BO.CustomGrids.CustomGridRow();

                    if (row.Count > 0)
                    {

                        Dictionary<string, object> formattedRow = new Dictionary<string, object>();
                        Dictionary<string, object> formattedRowRaw = new Dictionary<string, object>();

                        // Columns with ID -1 are skipped. Each remaining column needs a cell in
                        // the row model whose PropertyFromReturnedType names the JSON property; a
                        // property absent from the JSON gives an empty string.
                        foreach (Welrevio.BO.CustomGrids.CustomGridColumn columnDef in customGrid.Columns.Where(e => e.ID != -1))
                        {
                            // do not anymore consider the customGrid.CustomGridCustomizableParameters.CurrentColumnSelector string
                            List<Welrevio.BO.CustomGrids.CustomGridCellsData> rowModelCells = rowModel.CustomGridCellsData;
                            Welrevio.BO.CustomGrids.CustomGridCellsData cell = rowModelCells.Where(e => e.ColumnModel == columnDef.ID).FirstOrDefault();
                            string v1 = string.Empty;

                            if (row.ContainsKey(cell.PropertyFromReturnedType))
                            {
                                v1 = string.Format("{0}", row[cell.PropertyFromReturnedType]);
                            }

                            // PLAIN_DATE values that parse as dates are reformatted with the
                            // request culture; a date equal to min1901 or DateTime.MinValue
                            // becomes null, and text that does not parse is kept as it is.
                            if (columnDef.Formatter == Welrevio.BO.DataManipulators.Formatters.PLAIN_DATE)
                            {
                                // its a date, format the date according to the cultureInfo
                                DateTime min1901 = new DateTime(1970, 1, 1);
                                DateTime date;

                                if (DateTime.TryParse(v1, out date) && date != DateTime.MinValue)
                                {
                                    if (date != min1901 && date != DateTime.MinValue)
                                    {
                                        v1 = date.ToString(cultureInfo.DateTimeFormat);
                                    }
                                    else
                                    {
                                        // this is useless to display that the events occured on the 01/01/1970 AD ; let this affecte to all the columns who came from the row into one customGridRow
                                        v1 = null;
                                    }
                                }
                            }

                            Dictionary<string, object> singleKeyValueDict = new Dictionary<string, object>(1);
                            // Value stores each column as a one-entry dictionary keyed 'Name|',
                            // the same nested layout that data-source rows use.
                            singleKeyValueDict.Add(columnDef.Name + "|", v1);

                            resultRow.Value.Add(columnDef.Name, singleKeyValueDict);
                            formattedRowRaw.Add(columnDef.Name + "|", v1);

                            resultRow.RawValue.Add(v1);
                            formattedRow.Add(columnDef.Name, v1);
                        }

                        string cells_Style = PopulateStyle(customGrid, formattedRowRaw, resultRow).Serialize();
                        // The final RawValue is [style JSON, record key, record key, cell values],
                        // which lines up with the Cells_Styles, ID and Identifier columns followed
                        // by the definition columns; the live branches below and
                        // LiveEventsRowFormatting find rows by RawValue[1].
                        resultRow.RawValue.Insert(0, cells_Style);
                        resultRow.RawValue.Insert(1, recordKey);
                        resultRow.RawValue.Insert(2, recordKey);

                        formattedRow.Add("Identifier", recordKey);
                        formattedRow.Add("ID", recordKey);
                        formattedRow.Add("Cells_Styles", cells_Style);

                        // Json carries the same cell values keyed by column name, plus Identifier,
                        // ID and Cells_Styles.
                        resultRow.Json = formattedRow.Serialize();
                        resultRow.FullPathIdentifier = recordKey;
                    }

                    if (liveEvents)
                    {
                        resultRow.LiveEventToManage = liveEvents;

                        switch (eventType)
                        {
                            // Insert: the row is kept only if it passes the grid's row filters,
                            // and any existing rows with the same key are removed first, so a
                            // repeated insert replaces instead of duplicating.
                            case EventType.RECORD_INSERT:
                                List<CustomGridRow> rowsToAdd = GetFilteredRows(customGrid, new List<Welrevio.BO.CustomGrids.CustomGridRow>() { resultRow }, true);

                                if (rowsToAdd != null && rowsToAdd.Count > 0 && rowsToAdd[0] != null)
                                {
                                    int nbExistingRows = customGrid.Rows.RemoveAll(e => ((List<object>)e.RawValue)[1].ToString() == recordKey);

                                    if (nbExistingRows > 0)
                                        logger.Warn(string.Format("Item '{0}' to be added already existed. Deleting it and re-adding.", recordKey));

                                    customGrid.Rows.Add(rowsToAdd[0]);
                                }

                                break;
                            case EventType.RECORD_UPDATE:
                                // Update: a key not yet present is added if it passes the filters.
                                // For rows already present, failing the filters marks them
                                // Deleted; passing replaces their values. Every matched row is
                                // flagged for sending.
                                List<CustomGridRow> rowsToUpdate = GetFilteredRows(customGrid, new List<Welrevio.BO.CustomGrids.CustomGridRow>() { resultRow }, true);

                                CustomGridRow[] rows = customGrid.Rows.Where(e => ((List<object>)e.RawValue)[1].ToString() == recordKey).ToArray();
                                if (rows.Count() == 0)
                                {
                                    if (rowsToUpdate != null && rowsToUpdate.Count > 0 && rowsToUpdate[0] != null)
                                        customGrid.Rows.Add(rowsToUpdate[0]);
                                }
                                else
                                {
                                    bool deletedRow = rowsToUpdate.Where(e => ((List<object>)e.RawValue)[1].ToString() == recordKey).Count() == 0;
                                    if (rows.Count() != 1)
                                    {
                                        logger.Warn(string.Format("Item '{0}' exists '{1}' times. (for update)", recordKey, rows.Count().ToString()));
                                    }

                                    foreach (Welrevio.BO.CustomGrids.CustomGridRow e in rows)
                                    {
                                        e.Deleted = deletedRow;
                                        e.LiveEventToManage = liveEvents;

                                        if (!deletedRow)
                                        {
                                            e.RawValue = resultRow.RawValue;
                                            e.Value = resultRow.Value;
                                        }
                                    }
                                }

                                break;
                            case EventType.RECORD_DELETE:
                                // Delete: every row with the key is marked Deleted and flagged;
                                // LiveEventsRowFormatting reports and then removes them.
                                CustomGridRow[] rowsToDelete = customGrid.Rows.Where(e => ((List<object>)e.RawValue)[1].ToString() == recordKey).ToArray();

                                if (rowsToDelete.Count() != 1)
                                {
                                    logger.Warn(string.Format("Item '{0}' exists '{1}' times. (for delete)", recordKey, rowsToDelete.Count().ToString()));
                                }

                                foreach (Welrevio.BO.CustomGrids.CustomGridRow e in rowsToDelete)
                                {
                                    e.Deleted = true;
                                    e.LiveEventToManage = liveEvents;

                                }

                                break;
                        }
                    }
                    else
                    {
                        // Outside live events every row is appended, including the empty rows
                        // produced for 'deleted' records.
                        customGrid.Rows.Add(resultRow);
                    }
                }
            }
        }

        /// <summary>
        /// Builds rows for grids fed by a custom data source. For each context object and row model
        /// it evaluates every column's source or computed series, expands columns by timestamp on
        /// first data, and groups series values into rows keyed by FullPathIdentifier; then it
        /// builds the columns and flattens each row into RawValue.
        /// </summary>
        private void PopulateCustomDataSourceDrivenRowsData(List<string> contextObjectsIds, Welrevio.BO.CustomGrids.CustomGrid customGrid, int? granularity, DateTime? startDate, DateTime? endDate, Welrevio.BO.CustomPeriods.Period dayFilter, Welrevio.BO.Util.FilterCustomGrid filterCustomGrid, CultureInfo cultureInfo, ref Dictionary<string, List<Welrevio.BO.CustomGrids.CustomGridColumn>> reportColumns)
        {
            // Keyed by column model id: true once that column has been expanded from real data,
            // false when it was registered as one plain column for lack of data, so a later
            // context object with data can replace the placeholder.
            Dictionary<int, bool> reportContextObjectIDProcessingStatus = new Dictionary<int, bool>();
            foreach (string s in contextObjectsIds)
            {
                int contextObjectID = 0;

                // Context ids may carry a '|' suffix and only the integer before it is used, so
                // '12|x' gives 12; anything that does not parse is logged and skipped.
                if (!Int32.TryParse(s.Split('|')[0], out contextObjectID))
                {
                    logger.Error("EvaluateCustomGrid: contextObjectID " + s + " value incorrect. The format should be id or id|random().");
                    continue;
                }




                // process each rowModel
                foreach (Welrevio.BO.CustomGrids.CustomGridRowsModel rowModel in customGrid.CustomGridRowsModel)
                {
                    List<Welrevio.BO.CustomGrids.CustomGridRow> newRows = new List<Welrevio.BO.CustomGrids.CustomGridRow>();

                    // Consider first the dataSources
                    foreach (Welrevio.BO.CustomGrids.CustomGridColumn columnDef in customGrid.CustomGridColumns.OrderBy(e => e.ColumnOrder))
                    {

                        // do not anymore consider the customGrid.CustomGridCustomizableParameters.CurrentColumnSelector string
                        Welrevio.BO.CustomGrids.CustomGridCellsData cell = rowModel.CustomGridCellsData.Where(e => e.ColumnModel == columnDef.ID).FirstOrDefault();

                        List<Welrevio.BO.CustomDataSources.EvaluatedValues> evaluatedSeries = null;

                        // A cell reads either a source-data series or a computed-formula series,
                        // and a cell with neither gives no series; the row model must have a cell
                        // for every column.
                        if (cell.SourceData != null)
                        {
                            evaluatedSeries = EvaluateRensanixSourceData(cell.SourceData.Value, contextObjectID, granularity, startDate.Value, endDate.Value, dayFilter, filterCustomGrid.UserGuid, filterCustomGrid.TimezoneId);
                        }
                        else if (cell.ComputedData != null)
                        {
                            evaluatedSeries = EvaluateComputedData(cell.ComputedData.Value, contextObjectID, granularity, startDate.Value, endDate.Value, dayFilter, true, filterCustomGrid.UserGuid, filterCustomGrid.TimezoneId);
                        }

                        if (evaluatedSeries != null && evaluatedSeries.Count != 0)
                        {
                            // Columns are expanded from the first series of the first context that
                            // has data; later contexts and row models reuse them even when their
                            // timestamps differ.
                            if (!reportContextObjectIDProcessingStatus.ContainsKey(cell.ColumnModel) || !reportContextObjectIDProcessingStatus[cell.ColumnModel])
                            {
                                string nonDateColumnBaseName;

                                // the chosen granularity - if applicable (eg not for events) - should always be > to not granular
                                List<Welrevio.BO.CustomGrids.CustomGridColumn> columnsToAppend = GetReportColumnsGroup(columnDef, evaluatedSeries[0].ArchivedValues, customGrid.CustomGridCustomizableParameters.Granularity, cultureInfo, filterCustomGrid.LanguageId, out nonDateColumnBaseName);


                                // reportColumns is keyed by column name, so two column definitions
                                // sharing a name would make Add throw.
                                if (!reportContextObjectIDProcessingStatus.ContainsKey(cell.ColumnModel))
                                {
                                    reportColumns.Add(columnDef.Name, columnsToAppend);
                                    reportContextObjectIDProcessingStatus.Add(cell.ColumnModel, true);
                                }
                                else
                                {
                                    reportColumns[columnDef.Name] = columnsToAppend;
                                    reportContextObjectIDProcessingStatus[cell.ColumnModel] = true;
                                }

                                // add the group header for the current columns of the report column
                                customGrid.CustomGridGroupHeaders.Add(new Welrevio.BO.CustomGrids.CustomGridGroupHeader() { StartColumnName = nonDateColumnBaseName, NumberOfColumns = columnsToAppend.Count, GroupName = columnDef.Name });

                                // add the sub columns
                                if (customGrid.SubColumns == null)
                                {
                                    // SubColumns are taken once, from the first expanded column,
                                    // as the text after the last '|' of each clone name; every
                                    // later column indexes its values with these same labels.
                                    customGrid.SubColumns = new System.Collections.Generic.List<string>();
                                    columnsToAppend.ForEach(e => customGrid.SubColumns.Add(e.Name.Contains('|') ? e.Name.Split(new char[] { '|' }).LastOrDefault() : string.Empty));
                                }
                            }

                            foreach (Welrevio.BO.CustomDataSources.EvaluatedValues evaluatedSerie in evaluatedSeries)
                            {
                                List<Welrevio.BO.CustomGrids.CustomGridRow> temp_newRows = newRows;
                                // Within the current row model, series for the same target share
                                // one row; FullPathIdentifier is the parent path key, ';', then
                                // the archived object id, for example '3|8;40'.
                                Welrevio.BO.CustomGrids.CustomGridRow initRow = temp_newRows.FirstOrDefault(e => e.RowModelName == rowModel.Name && e.FullPathIdentifier == evaluatedSerie.FullPathParentsIds + ";" + evaluatedSerie.ArchivedValues.ObjectID);

                                if (initRow == null)
                                {
                                    initRow = new CustomGridRow();
                                    newRows.Add(initRow);
                                }

                                initRow.RowModelName = rowModel.Name;
                                initRow.FullPathIdentifier = evaluatedSerie.FullPathParentsIds + ";" + evaluatedSerie.ArchivedValues.ObjectID;

                                Dictionary<string, object> valueDwellings = new Dictionary<string, object>();
                                // Sub-column i takes the i-th numeric history value when the
                                // series has numeric values, else the i-th string value, so each
                                // series needs at least as many values as there are SubColumns.
                                for (int i = 0; i < customGrid.SubColumns.Count; i++)
                                {
                                    valueDwellings.Add(columnDef.Name + "|" + customGrid.SubColumns[i], evaluatedSerie.ArchivedValues.Values.Count > 0 && evaluatedSerie.ArchivedValues.Values[i] != null ? evaluatedSerie.ArchivedValues.Values[i] : (evaluatedSerie.ArchivedValues.StringValues.Count > 0 ? (object)evaluatedSerie.ArchivedValues.StringValues[i] : null));
                                }

                                // Value[columnName] maps each 'Name|label' key to its
                                // ObjectHistoryValue, which the flattening below reads back.
                                initRow.Value.Add(columnDef.Name, valueDwellings);
                            }
                        }
                        else
                        {
                            // No data: the first time this column model is seen it is registered
                            // as a single unexpanded column holding the original definition.
                            if (!reportContextObjectIDProcessingStatus.ContainsKey(cell.ColumnModel))
                            {
                                List<Welrevio.BO.CustomGrids.CustomGridColumn> columnsToAppend = new List<Welrevio.BO.CustomGrids.CustomGridColumn>();
                                columnsToAppend.Add(columnDef);

                                reportColumns.Add(columnDef.Name, columnsToAppend);
                                reportContextObjectIDProcessingStatus.Add(cell.ColumnModel, false);
                            }
                        }
                    }

                    // add all the report rows of the report of the context object to the global list of report rows
                    customGrid.Rows.AddRange(newRows);
                }


            }

            // finally, assign the column names to the rows
            int totalColumns = BuildCustomGridResultColumns(ref customGrid, reportColumns);

            // Row positions start at 1 and become the ID cell of each row.
            int rowPosition = 0;

            // Each row is flattened to [style JSON, position, object id, identifier names, cell
            // values]; values follow reportColumns order, which is also the order
            // BuildCustomGridResultColumns used for Columns, so cells line up with headers.
            foreach (Welrevio.BO.CustomGrids.CustomGridRow row in customGrid.Rows)
            {
                rowPosition++;

                // after that columns structure is customized, populate the rows for identifier columns
                row.RawValue = PopulateIdentifiers(customGrid, row, totalColumns, filterCustomGrid.LanguageId);

                // then populate the style values
                Dictionary<string, object> columnsValues = new Dictionary<string, object>();
                foreach (KeyValuePair<string, List<Welrevio.BO.CustomGrids.CustomGridColumn>> column in reportColumns)
                {
                    column.Value.ForEach(e =>
                        {
                            if (row.Value.ContainsKey(column.Key) && row.Value[column.Key].ContainsKey(e.Name))
                            {
                                // there is the correct value stored for the column; but depending on the format ; see if the value will be cast to an object value or stringvalue
                                var value = (ObjectHistoryValue)row.Value[column.Key][e.Name];

                                // A stored history value contributes its Value array when set,
                                // otherwise its StringValue; an absent cell adds null so every row
                                // has one entry per report column.
                                object rValue = value != null ? (value.Value == null ? (object)value.StringValue : value.Value) : value;

                                row.RawValue.Add(rValue);
                                columnsValues.Add(e.Name, rValue);
                            }
                            else
                            {
                                row.RawValue.Add(null);
                            }

                        });
                }

                // The style is computed before Value is cleared because PopulateStyle reads
                // row.Value.Count; for data-source grids the identifier cell is the part of
                // FullPathIdentifier after ';'.
                row.RawValue.Insert(0, PopulateStyle(customGrid, columnsValues, row).Serialize());
                row.RawValue.Insert(1, rowPosition);
                row.RawValue.Insert(2, row.FullPathIdentifier.Split(new char[] { ';' })[string.IsNullOrWhiteSpace(customGrid.FunctionDrivenDatasource) ? 1 : 0]);

                // Value is set to null once flattened, so anything reading the row afterwards must
                // use RawValue.
                row.Value = null;
            }




        }

        private List<Welrevio.BO.CustomGrids.CustomGridRow> GetFilteredRows(Welrevio.BO.CustomGrids.CustomGrid customGrid, bool liveEvents = false)
        {
            return GetFilteredRows(customGrid, customGrid.Rows, liveEvents);
        }

        /// <summary>
        /// Keeps rows whose cells match every row filter that names a grid column, using wildcard
        /// matching on the cell text. Filters naming no column are ignored, and with no filters the
        /// input list itself, or for live events the flagged subset, is returned.
        /// </summary>
        private List<Welrevio.BO.CustomGrids.CustomGridRow> GetFilteredRows(Welrevio.BO.CustomGrids.CustomGrid customGrid, List<Welrevio.BO.CustomGrids.CustomGridRow> customGridRows, bool liveEvents = false)
        {

            // Filter field names are compared with column names stripped of spaces, so a filter on
            // 'TotalUsage' applies to the column 'Total Usage'.
            Dictionary<string, int> filterColumnNames = GetFilterColumnNames(customGrid.CustomGridColumns);

            // identifier columns are placed between the standard columns and the grid columns
            int identifierColumnsCount = customGrid.Columns.Count(c => c.IsIdentifierColumn);

            // rowFilter is already sorted; using the SortedDictionary for looping.
            SortedDictionary<string, string> rowFilters = new SortedDictionary<string, string>();
            // Field names must be distinct, because SortedDictionary.Add throws on a repeated
            // name.
            foreach (Welrevio.BO.CustomGrids.CustomGridRowFilter rowFilter in customGrid.CustomGridCustomizableParameters.CustomGridRowFilters)
            {
                rowFilters.Add(rowFilter.FieldName, rowFilter.FilterText);
            }

            // In live-event mode only rows flagged LiveEventToManage are considered.
            var filteredRows = liveEvents ? customGridRows.Where(e => e.LiveEventToManage == liveEvents).ToList() : customGridRows;

            if (rowFilters.Count == 0)
                return filteredRows;


            string currentValue;
            List<Welrevio.BO.CustomGrids.CustomGridRow> filteredRowsResults = new List<Welrevio.BO.CustomGrids.CustomGridRow>();

            for(int i = 0; i < filteredRows.Count; ++i)
            {
                var row = filteredRows[i];
                var rowOK = true;
                string filterValueProcessing = "";

                foreach (KeyValuePair<string, int> e in filterColumnNames)
                {
                    if (rowFilters.TryGetValue(e.Key, out filterValueProcessing))
                    {
                        currentValue = string.Empty;

                        // The cell index is the column's position plus the 3 internal cells plus
                        // the identifier columns: with two Level columns, the second definition
                        // column is read from RawValue[6]. A null cell is matched as an empty
                        // string.
                        if (((System.Collections.Generic.List<object>)row.RawValue)[e.Value + identifierColumnsCount] != null)
                        {
                            currentValue = ((System.Collections.Generic.List<object>)row.RawValue)[e.Value + identifierColumnsCount].ToString();
                        }

                        if (!WildCardExpression.IsMatch(currentValue, filterValueProcessing))
                        {
                            rowOK = false;
                            break;
                        }
                    }
                }

                if (rowOK)
                {
                    filteredRowsResults.Add(row);
                }
            }

            return filteredRowsResults;
        }

        /// <summary>
        /// Maps each column's spaceless name to its RawValue index before identifier columns are
        /// added, starting at 3 for the style, ID and identifier cells; two columns with the same
        /// spaceless name make Add throw.
        /// </summary>
        private static Dictionary<string, int> GetFilterColumnNames(IEnumerable<Welrevio.BO.CustomGrids.CustomGridColumn> columns)
        {
            // standard rows columns: 'Cells_style', 'ID', 'Identifier' =3
            Dictionary<string, int> filterColumnNames = new Dictionary<string, int>();
            int i = 3;

            foreach (Welrevio.BO.CustomGrids.CustomGridColumn c in columns)
            {
                string filterColumnName = c.Name.Replace(" ", "");

                filterColumnNames.Add(filterColumnName, i);
                i++;
            }

            return filterColumnNames;
        }


        /// <summary>
        /// Combines the grid definition with the customized instance named by CustomGridInstanceID;
        /// the definition must exist, since its parameters are read at once. The merged parameters
        /// replace the definition's parameters on the returned object.
        /// </summary>
        private Welrevio.BO.CustomGrids.CustomGrid GetCustomGridInstancedefinition(Welrevio.BO.Util.FilterCustomGrid filterCustomGrid)
        {
            DateTime perfStart = DateTime.UtcNow;
            // build the report definitions ; retrieve the defaut CustomGrid, then customize it with the instance
            Welrevio.BO.CustomGrids.CustomGrid cgInstance = this.GetCustomGridDefinition(filterCustomGrid);

            perfStart = DateTime.UtcNow;
            Welrevio.BO.CustomGrids.CustomGridCustomizableParameters defaultCustomizableParameters = cgInstance.CustomGridCustomizableParameters;
            Welrevio.BO.CustomGrids.CustomGridCustomizedInstance gridInstanceDefinition = (Welrevio.BO.CustomGrids.CustomGridCustomizedInstance)BLLManager.GetManager().Get(filterCustomGrid.CustomGridInstanceID, filterCustomGrid.LanguageId, Welrevio.BO.SystemTypes.CommonSystemTypesID.CustomGridCustomizedInstance);
            perfStart = DateTime.UtcNow;
            //
            // merge the configurations parameters
            //
            Welrevio.BO.CustomGrids.CustomGridCustomizableParameters customizedCustomizableParameters = gridInstanceDefinition.CustomGridCustomizableParameters;
            // Instance values win, but several fall back to the definition when the instance
            // leaves them empty: blank strings, a FontSize of null or 0, empty style or
            // checked-list collections, null nullable fields, Granularity Other,
            // IdentifiersColumnsType UNKNOWN and zero rows per page. Flags such as OnloadExecution
            // and NoContextExecution, and the loading and sorting settings, always come from the
            // instance.
            Welrevio.BO.CustomGrids.CustomGridCustomizableParameters finalCustomizableParameters = new Welrevio.BO.CustomGrids.CustomGridCustomizableParameters()
            {
                CustomFontActivated = customizedCustomizableParameters.CustomFontActivated,
                ActionOnDoubleClick = customizedCustomizableParameters.ActionOnDoubleClick,
                FontName = (!string.IsNullOrWhiteSpace(customizedCustomizableParameters.FontName) ? customizedCustomizableParameters.FontName : defaultCustomizableParameters.FontName),                
                FontSize = (customizedCustomizableParameters.FontSize.GetValueOrDefault() != 0 ? customizedCustomizableParameters.FontSize : defaultCustomizableParameters.FontSize),
                OnloadExecution = customizedCustomizableParameters.OnloadExecution,
                NoContextExecution = customizedCustomizableParameters.NoContextExecution,
                ZebraStyle = customizedCustomizableParameters.ZebraStyle,
                CustomGridConditionalCellStyle = (customizedCustomizableParameters.CustomGridConditionalCellStyle != null && customizedCustomizableParameters.CustomGridConditionalCellStyle.Count() > 0 ? customizedCustomizableParameters.CustomGridConditionalCellStyle : defaultCustomizableParameters.CustomGridConditionalCellStyle),
                AutoRefresh = customizedCustomizableParameters.AutoRefresh ?? defaultCustomizableParameters.AutoRefresh,
                CurrentColumnSelector = (!string.IsNullOrWhiteSpace(customizedCustomizableParameters.CurrentColumnSelector) ? customizedCustomizableParameters.CurrentColumnSelector : defaultCustomizableParameters.CurrentColumnSelector),
                CustomGridRowFilters = customizedCustomizableParameters.CustomGridRowFilters ?? defaultCustomizableParameters.CustomGridRowFilters,
                CustomPeriod = (!string.IsNullOrWhiteSpace(customizedCustomizableParameters.CustomPeriod) ? customizedCustomizableParameters.CustomPeriod : defaultCustomizableParameters.CustomPeriod),
                Granularity = (customizedCustomizableParameters.Granularity != Welrevio.BO.DataManipulators.Granularity.Other ? customizedCustomizableParameters.Granularity : defaultCustomizableParameters.Granularity),
                IdentifiersColumnsType = (customizedCustomizableParameters.IdentifiersColumnsType != Welrevio.BO.DataManipulators.IdentifiersColumnsType.UNKNOWN ? customizedCustomizableParameters.IdentifiersColumnsType : defaultCustomizableParameters.IdentifiersColumnsType),
                NumberOfRowsPerPage = (customizedCustomizableParameters.NumberOfRowsPerPage != 0 ? customizedCustomizableParameters.NumberOfRowsPerPage : defaultCustomizableParameters.NumberOfRowsPerPage),
                GridDataLoadingMethod = customizedCustomizableParameters.GridDataLoadingMethod,
                IncrementalServerLoadingBatchSize = customizedCustomizableParameters.IncrementalServerLoadingBatchSize,

                SelectTop = customizedCustomizableParameters.SelectTop ?? defaultCustomizableParameters.SelectTop,

                CheckedListBoxColumns = (customizedCustomizableParameters.CheckedListBoxColumns == null || (customizedCustomizableParameters.CheckedListBoxColumns.Count == 0) ? defaultCustomizableParameters.CheckedListBoxColumns : customizedCustomizableParameters.CheckedListBoxColumns),

                ListenLiveEvents = customizedCustomizableParameters.ListenLiveEvents,
                NewEventPosition = customizedCustomizableParameters.NewEventPosition,
                ScrollToNewEventPosition = customizedCustomizableParameters.ScrollToNewEventPosition,
                
                AllowModifySorting = customizedCustomizableParameters.AllowModifySorting,
                AllowMultiSorting = customizedCustomizableParameters.AllowMultiSorting,
                AllowFieldSizing = customizedCustomizableParameters.AllowFieldSizing,
                
            };

            cgInstance.CustomGridCustomizableParameters = finalCustomizableParameters;

            return cgInstance;
        }

        /// <summary>
        /// Rebuilds Columns as three hidden internal columns, then identifier Level columns, then
        /// either the report columns in reportColumns order or the definition columns by
        /// ColumnOrder. Returns the number of identifier columns, which PopulateIdentifiers uses to
        /// pad rows.
        /// </summary>
        private int BuildCustomGridResultColumns(ref Welrevio.BO.CustomGrids.CustomGrid customGrid, Dictionary<string, List<Welrevio.BO.CustomGrids.CustomGridColumn>> reportColumns = null)
        {
            // reset
            customGrid.Columns.Clear();

            // internal styles/id columns
            customGrid.Columns.Insert(0, new Welrevio.BO.CustomGrids.CustomGridColumn() { Name = "Cells_Styles", IsIdentifierColumn = false, Hidden = true });
            customGrid.Columns.Insert(1, new Welrevio.BO.CustomGrids.CustomGridColumn() { Name = "ID", IsIdentifierColumn = false, Hidden = true });
            customGrid.Columns.Insert(2, new Welrevio.BO.CustomGrids.CustomGridColumn() { Name = "Identifier", IsIdentifierColumn = false, Hidden = true });

            // identifier columns
            int nbIdentificationColumns = 0;

            // at the function plugins level, identifier columns have no meaning
            if (string.IsNullOrWhiteSpace(customGrid.FunctionDrivenDatasource))
            {
                // Identifier columns apply only to data-source grids: one for OBJECT_ONLY and
                // AGGREGATED_OBJECT, none for SNAPSHOT and unlisted modes, and for path modes one
                // per level of the deepest path.
                switch (customGrid.CustomGridCustomizableParameters.IdentifiersColumnsType)
                {
                    case IdentifiersColumnsType.OBJECT_ONLY:
                    case IdentifiersColumnsType.AGGREGATED_OBJECT:
                        nbIdentificationColumns = 1;
                        break;
                    case IdentifiersColumnsType.SNAPSHOT:
                        nbIdentificationColumns = 0;
                        break;
                    case IdentifiersColumnsType.FULL_PATH:
                    case IdentifiersColumnsType.SUBPATH:
                    case IdentifiersColumnsType.PATHS_WITH_OBJECT_APPENDED:
                    case IdentifiersColumnsType.AGGREGATED_PATH:
                        // there will be a column fore each hierarchy layer of the context object type, to determine the max number of layers, read the rawdata of the tree to take the most deep hierarchy
                        foreach (Welrevio.BO.CustomGrids.CustomGridRow row in customGrid.Rows)
                        {
                            // The path is the part of FullPathIdentifier before ';', split on '|':
                            // '3|8|21;40' has 3 levels, and an appended mode adds one for 4
                            // columns. Rows must already exist, otherwise the count is 0, or 1 in
                            // appended modes.
                            string ids = row.FullPathIdentifier.Split(new char[] { ';' })[0];

                            nbIdentificationColumns = Math.Max(nbIdentificationColumns, ids.Split(new char[] { '|' }).Count());
                        }

                        // increment nbIdentificationColumns if the context object must be added (last visible column of the grid)
                        if (customGrid.CustomGridCustomizableParameters.IdentifiersColumnsType == IdentifiersColumnsType.AGGREGATED_PATH || customGrid.CustomGridCustomizableParameters.IdentifiersColumnsType == IdentifiersColumnsType.PATHS_WITH_OBJECT_APPENDED)
                        {
                            nbIdentificationColumns++;
                        }

                        break;
                    default:
                        break;
                }

                for (int nbId = 0; nbId < nbIdentificationColumns; nbId++)
                {
                    // Columns are named Level_0, Level_1 and so on; all but the last are marked
                    // HAS_PARENTS_AND_CHILDS and the last HAS_PARENTS.
                    customGrid.Columns.Add(new Welrevio.BO.CustomGrids.CustomGridColumn() { Name = "Level_" + nbId, GroupingConfiguration = nbId < nbIdentificationColumns - 1 ? Welrevio.BO.DataManipulators.GroupingConfiguration.HAS_PARENTS_AND_CHILDS : Welrevio.BO.DataManipulators.GroupingConfiguration.HAS_PARENTS, IsIdentifierColumn = true });
                }
            }

            if (reportColumns != null)
            {
                foreach (KeyValuePair<string, List<Welrevio.BO.CustomGrids.CustomGridColumn>> pair in reportColumns)
                {
                    foreach (Welrevio.BO.CustomGrids.CustomGridColumn cgc in pair.Value)
                    {
                        customGrid.Columns.Add(cgc);
                    }
                }
            }
            else
            {
                foreach (Welrevio.BO.CustomGrids.CustomGridColumn item in customGrid.CustomGridColumns.OrderBy(e => e.ColumnOrder))
                {
                    customGrid.Columns.Add(item);
                }
            }

            return nbIdentificationColumns;
        }



        /// <summary>
        /// Reorders, hides and resizes definition columns from the serialized chooser entries in
        /// CheckedListBoxColumns, which must not be null, and drops any definition column the
        /// chooser does not name; the same instance is changed and returned.
        /// </summary>
        public Welrevio.BO.CustomGrids.CustomGrid UpdateCustomGridDefinitionConsideringColumnChooser(Welrevio.BO.CustomGrids.CustomGrid cgInstance)
        {
            List<Welrevio.BO.WebControls.CheckedListBoxColumn.CheckedListBoxColumn> checkedListBoxColumns = new List<CheckedListBoxColumn>();

            cgInstance.CustomGridCustomizableParameters.CheckedListBoxColumns.ForEach(e =>
                    checkedListBoxColumns.Add(Welrevio.BO.Util.BOUtil.Deserialize<Welrevio.BO.WebControls.CheckedListBoxColumn.CheckedListBoxColumn>(e)));

            int columnOrder = -1;
            List<CustomGridColumn> customGridColumns = new List<CustomGridColumn>();

            checkedListBoxColumns.ForEach(e =>
            {
                // The order counter advances for every chooser entry, even unmatched ones, so
                // orders can have gaps: chooser [A checked, X unknown, B unchecked] gives A order
                // 0 visible and B order 2 hidden.
                columnOrder++;

                CustomGridColumn tempCustomGridColumn = new Welrevio.BO.CustomGrids.CustomGridColumn();
                tempCustomGridColumn = cgInstance.CustomGridColumns.Where(x => x.Name == e.Name).FirstOrDefault();

                if (tempCustomGridColumn != null)
                {
                    tempCustomGridColumn.Hidden = !e.IsChecked;
                    tempCustomGridColumn.ColumnOrder = columnOrder;

                    // A chooser width of 0 keeps the definition's width.
                    if (e.Width != 0)
                    {
                        tempCustomGridColumn.Width = e.Width;
                    }

                    customGridColumns.Add(tempCustomGridColumn);
                }
            });

            cgInstance.CustomGridColumns = customGridColumns;

            return cgInstance;
        }

        /// <summary>
        /// Applies the column chooser to cg, then hides visible columns whose selector is '*' or
        /// the current selector when their supported period mode does not fit the requested window.
        /// It only hides; columns already hidden or with another selector are left unchanged.
        /// </summary>
        private void RearrangeColumns(ref Welrevio.BO.CustomGrids.CustomGrid cg, DateTime? startDate, DateTime? endDate)
        {
            // generate corresponding report grid columns
            UpdateCustomGridDefinitionConsideringColumnChooser(cg);

            foreach (Welrevio.BO.CustomGrids.CustomGridColumn cgc in cg.CustomGridColumns)
            {

                // filter from the supported description columns set
                if (cgc.ColumnSelector == "*" || cgc.ColumnSelector == cg.CustomGridCustomizableParameters.CurrentColumnSelector)
                {
                    if (!cgc.Hidden)
                    {
                        // The request is RANGE when start and end differ, SNAPSHOT when they are
                        // equal as with the 'snapshot' period, and UNKNOWN when either is missing,
                        // as for plugin grids.
                        PeriodMode startEndDiffersPeriodMode = PeriodMode.UNKNOWN;
                        if (startDate.HasValue && endDate.HasValue && startDate.Value != endDate.Value)
                        {
                            startEndDiffersPeriodMode = PeriodMode.RANGE;
                        }
                        else if (startDate.HasValue && endDate.HasValue && startDate.Value == endDate.Value)
                        {
                            startEndDiffersPeriodMode = PeriodMode.SNAPSHOT;
                        }

                        PeriodMode visiblePeriodMode = PeriodMode.UNKNOWN;

                        // SupportedPeriodMode is read as an offset from UNKNOWN: offsets 1 and 2
                        // demand SNAPSHOT and RANGE, offset 4 demands RANGE, and 0, 3 and 5 demand
                        // nothing; other offsets are logged and demand nothing.
                        switch (cgc.SupportedPeriodMode - PeriodMode.UNKNOWN)
                        {
                            case 0:
                                visiblePeriodMode = PeriodMode.UNKNOWN;
                                break;
                            case 1:
                                visiblePeriodMode = PeriodMode.SNAPSHOT;
                                break;
                            case 2:
                                visiblePeriodMode = PeriodMode.RANGE;
                                break;
                            case 3:
                                visiblePeriodMode = PeriodMode.UNKNOWN;//startEndDiffersPeriodMode is returned
                                break;
                            case 4:
                                visiblePeriodMode = PeriodMode.RANGE;//there can be both - real storage mode - and derived/merged
                                break;
                            case 5:
                                visiblePeriodMode = PeriodMode.UNKNOWN;
                                break;
                            default:
                                visiblePeriodMode = PeriodMode.UNKNOWN;
                                logger.Error("GetAvailableColumns: the supported period mode {0} for column {1} has not been considered for column exclusion; fix it.", cgc.SupportedPeriodMode, cgc.Name);
                                break;
                        }

                        // A column is hidden only when it demands a mode that differs from the
                        // request, so a SNAPSHOT-only column in a one-week range is hidden; an
                        // UNKNOWN request hides every column that demands a mode.
                        cgc.Hidden = startEndDiffersPeriodMode != visiblePeriodMode && visiblePeriodMode != PeriodMode.UNKNOWN;
                    }
                }
            }
        }

        /// <summary>
        /// Produces the identifier cells that start each data-source row, looking names up by id
        /// through BLLManager. FullPathIdentifier is 'path;objectId' with '|' between path ids;
        /// plugin grids get an empty list.
        /// </summary>
        private List<object> PopulateIdentifiers(Welrevio.BO.CustomGrids.CustomGrid cg, Welrevio.BO.CustomGrids.CustomGridRow row, int nbIdentificationColumns, int languageID)
        {
            List<object> data = new List<object>();

            if (string.IsNullOrWhiteSpace(cg.FunctionDrivenDatasource))
            {
                string[] ids = row.FullPathIdentifier.Split(new char[] { ';' });

                switch (cg.CustomGridCustomizableParameters.IdentifiersColumnsType)
                {
                    // OBJECT_ONLY shows the name of the first path id and AGGREGATED_OBJECT the
                    // object's name; both ids must be integers or Convert.ToInt32 throws.
                    case IdentifiersColumnsType.OBJECT_ONLY:
                        data.Add(BLLManager.GetManager().GetObjectInstanceBase(Convert.ToInt32(ids[0].Split(new char[] { '|' }).First<string>()), languageID).Name);
                        break;
                    case IdentifiersColumnsType.AGGREGATED_OBJECT:
                        data.Add(BLLManager.GetManager().GetObjectInstanceBase(Convert.ToInt32(ids[1]), languageID).Name);
                        break;
                    case IdentifiersColumnsType.FULL_PATH:
                    case IdentifiersColumnsType.SUBPATH:
                    case IdentifiersColumnsType.PATHS_WITH_OBJECT_APPENDED:
                    case IdentifiersColumnsType.AGGREGATED_PATH:
                        string[] pathItemIds = ids[0].Split(new char[] { '|' });

                        int adjustNbIdColumnsCount = 0;

                        if (cg.CustomGridCustomizableParameters.IdentifiersColumnsType == IdentifiersColumnsType.AGGREGATED_PATH ||
                            cg.CustomGridCustomizableParameters.IdentifiersColumnsType == IdentifiersColumnsType.PATHS_WITH_OBJECT_APPENDED)
                        {
                            adjustNbIdColumnsCount = -1;
                        }


                        // Path modes show one name per level, padded with empty strings up to the
                        // column count, and appended modes keep the last column for the object:
                        // '3|8;40' with 4 columns in PATHS_WITH_OBJECT_APPENDED gives the names of
                        // 3 and 8, an empty cell, then the name of 40.
                        for (int i = 0; i < nbIdentificationColumns + adjustNbIdColumnsCount; i++)
                        {
                            if (i < pathItemIds.Count())
                            {
                                data.Add(BLLManager.GetManager().GetObjectInstanceBase(Convert.ToInt32(pathItemIds[i]), languageID).Name);
                            }
                            else
                            {
                                data.Add(string.Empty);
                            }
                        }

                        if (cg.CustomGridCustomizableParameters.IdentifiersColumnsType == IdentifiersColumnsType.AGGREGATED_PATH ||
                            cg.CustomGridCustomizableParameters.IdentifiersColumnsType == IdentifiersColumnsType.PATHS_WITH_OBJECT_APPENDED)
                        {
                            data.Add(BLLManager.GetManager().GetObjectInstanceBase(Convert.ToInt32(ids[1]), languageID).Name);
                        }

                        break;
                    default:
                        break;
                }
            }


            return data;
        }

        private Dictionary<string, string> PopulateStyle(Welrevio.BO.CustomGrids.CustomGrid cg, Dictionary<string, object> columnsValues, Welrevio.BO.CustomGrids.CustomGridRow row)
        {
            Dictionary<string, string> styles = new Dictionary<string, string>(row.Value.Count);

            // if there is a customGridCell style to populate; then do not activate the default (or "other" in formulaResults mode only) ; clean the table at the very beginning to avoid unnecessary coding - to rethink itnot the cleanest code...

            if (cg.CustomGridCustomizableParameters.CustomGridConditionalCellStyle.Count > 0)
            {
                Dictionary<string, string> CssClassForColumns = new Dictionary<string, string>(row.Value.Count);

                Dictionary<string, string> StyleForColumns = new Dictionary<string, string>(row.Value.Count);

                // cleaning of inactive elements not implemented yet

                List<string> allCustomizedColumns = new List<string>();

                foreach (Welrevio.BO.CustomGrids.CustomGridConditionalCellStyle conditionalStyle in cg.CustomGridCustomizableParameters.CustomGridConditionalCellStyle.Where(e => !e.Deleted))
                {

                    foreach (string subColumn in cg.SubColumns)
                    {
                        string condition = conditionalStyle.Condition;
                        string styleValue = string.Empty;

                        string styleValueText = string.Empty;

                        if (!string.IsNullOrWhiteSpace(condition))
                        {
                            MatchCollection matches = FormulaMembers.Matches(condition);

                            foreach (Match match in matches)
                            {
                                GroupCollection groups = match.Groups;
                                string replacement = string.Empty;
                                object cellValue;

                                // A missing or null cell becomes '0' when the column's formatter
                                // is numeric and an empty string otherwise. Example: '@Temp@ > 30'
                                // with columnsValues['Temp|'] = 35 and an empty sub-column becomes
                                // '35 > 30'.
                                if (!columnsValues.TryGetValue(groups["id"].Value + "|" + subColumn, out cellValue) || cellValue == null)
                                {
                                    // we need numerical values if possible
                                    switch (cg.CustomGridColumns.Where(e => e.Name == groups["id"].Value).Select(e => e.Formatter).FirstOrDefault())
                                    {
                                        case (Welrevio.BO.DataManipulators.Formatters.NUMBER):
                                        case (Welrevio.BO.DataManipulators.Formatters.FLOAT):
                                        case (Welrevio.BO.DataManipulators.Formatters.LONG):
                                        case (Welrevio.BO.DataManipulators.Formatters.FLOAT_0):
                                        case (Welrevio.BO.DataManipulators.Formatters.FLOAT_0_3):
                                            replacement = "0";
                                            break;
                                        default:
                                            break;
                                    }


                                }
                                else
                                {
                                    replacement = cellValue.ToString();
                                }

                                // Every occurrence of the token is replaced at once, so later
                                // matches of the same name find nothing left to replace.
                                condition = condition.Replace("@" + groups["id"].Value + "@", replacement);
                            }
                        }

                        // An empty condition is not evaluated, and the style then applies without
                        // a test.
                        if (!string.IsNullOrWhiteSpace(condition))
                        {


                            string evaluatedCondition = calcEngine.Evaluate(condition).ToString().Trim();

                            // Only the exact result text 'False' skips the style; any other
                            // result, numbers included, applies it.
                            if (evaluatedCondition == "False")
                            {
                                continue;
                            }
                            else
                            {
                                // In formulaResult mode the result itself is the style:
                                // 'class=warn' yields the CSS class 'warn', and any other text
                                // becomes inline style text.
                                if (conditionalStyle.SpecificStyleParams == "formulaResult")
                                {

                                    if (evaluatedCondition.StartsWith("class="))
                                    {
                                        styleValue = evaluatedCondition.Replace("class=", string.Empty);
                                    }
                                    else
                                    {
                                        styleValueText = evaluatedCondition;
                                    }
                                }
                            }
                        }



                        string resultedStyleValue = styleValue;
                        // A fixed Style value takes precedence over formula text for the inline
                        // style; a class from formulaResult mode is kept separately.
                        string resultedStyleValueText = conditionalStyle.Style.HasValue ? conditionalStyle.Style.ToString() : styleValueText;

                        List<string> customizedColumns = new List<string>();
                        cg.CustomGridColumns.ForEach(e =>
                            {
                                if (!e.Deleted && !e.Hidden && conditionalStyle.ColumnsModel.Contains(e.ID))
                                {
                                    string baseColumName = e.Name.Split(new char[] { '|' })[0];
                                    // Keys are the column base name before '|' plus '|sub' when
                                    // the sub-column is not empty, with all whitespace removed, so
                                    // 'Total Usage' with sub-column 'Q1' becomes 'TotalUsage|Q1'.
                                    string formattedColName = Regex.Replace(baseColumName + (string.IsNullOrWhiteSpace(subColumn) ? string.Empty : "|" + subColumn), @"\s", "");

                                    customizedColumns.Add(formattedColName);

                                    if (!allCustomizedColumns.Contains(formattedColName))
                                    {
                                        allCustomizedColumns.Add(formattedColName);
                                    }
                                }
                            });

                        foreach (string columnCustomized in customizedColumns)
                        {
                            if (!string.IsNullOrWhiteSpace(resultedStyleValue))
                            {
                                if (CssClassForColumns.ContainsKey(columnCustomized))
                                {
                                    // Classes from several matching styles accumulate, separated
                                    // by spaces.
                                    CssClassForColumns[columnCustomized] = CssClassForColumns[columnCustomized] + " " + resultedStyleValue;
                                }
                                else
                                {
                                    CssClassForColumns.Add(columnCustomized, resultedStyleValue);
                                }
                            }
                            else
                            {
                                if (StyleForColumns.ContainsKey(columnCustomized))
                                {
                                    int a = 0;
                                    // Inline text accumulates by concatenation, except that when
                                    // either the new or the existing text is an integer, the new
                                    // text replaces the old.
                                    if (Int32.TryParse(resultedStyleValueText, out a))
                                    {
                                        StyleForColumns[columnCustomized] = resultedStyleValueText;
                                    }
                                    else if (Int32.TryParse(StyleForColumns[columnCustomized], out a))
                                    {
                                        StyleForColumns[columnCustomized] = resultedStyleValueText;
                                    }
                                    else
                                    {
                                        StyleForColumns[columnCustomized] = StyleForColumns[columnCustomized] + resultedStyleValueText;
                                    }
                                }
                                else
                                {
                                    StyleForColumns.Add(columnCustomized, resultedStyleValueText);
                                }
                            }
                        }

                    }
                }

                // Every column that any style touched gets an entry, an empty string when neither
                // a class nor a style was recorded.
                foreach (string columnToPopulateStyleString in allCustomizedColumns)
                {
                    string styleString = string.Empty;

                    if (CssClassForColumns.ContainsKey(columnToPopulateStyleString))
                    {
                        styleString += "class" + "=\"" + CssClassForColumns[columnToPopulateStyleString] + "\" ";
                    }

                    if (StyleForColumns.ContainsKey(columnToPopulateStyleString))
                    {
                        styleString += "style" + "=\"" + StyleForColumns[columnToPopulateStyleString] + "\"";
                    }

                    styles.Add(columnToPopulateStyleString, styleString);

                    // function driven implied that the custom grid is for widget type event viewer, so quit as it has been evaluated just one the key "Level_1"
                    if (cg.FunctionDrivenDatasource == "EventViewer")
                        break;
                }
            }

            return styles;
        }

        #region ExportCustomGrid

        /// <summary>
        /// Writes every cached grid of this control to files in a fresh folder under filePath and
        /// returns a path relative to filePath: the single file, or a zip of the folder when
        /// several grids were cached. Returns null when nothing is cached.
        /// </summary>
        public string ExportCustomGrid(Welrevio.BO.Util.FilterCustomGrid filterCustomGrid, Welrevio.BO.DataManipulators.ExportFormat exportFormat, string filePath)
        {
            logger.Trace("ExportCustomGrid");

            // get the values from the normally evaluated grids from the cache
            System.Collections.Generic.List<string> MultiCaheKeyInputs = new System.Collections.Generic.List<string>();
            MultiCaheKeyInputs.Add(filterCustomGrid.ControlID.ToString());
            CacheKey customGridCacheId = new CacheKey(Welrevio.BO.SystemTypes.CommonSystemTypesID.CustomGrid, filterCustomGrid.CustomGridInstanceID, filterCustomGrid.LanguageId, false, MultiCaheKeyInputs);
            // The key holds only ControlID, so the prefix search returns the grids of every GridID
            // stored by EvaluateCustomGrid for this control.
            System.Collections.Generic.List<Welrevio.BO.CustomGrids.CustomGrid> cacheInstances = (System.Collections.Generic.List<Welrevio.BO.CustomGrids.CustomGrid>)CustomGridCache.Current.GetStartsWith<Welrevio.BO.CustomGrids.CustomGrid>(customGridCacheId);

            if (cacheInstances == null || cacheInstances.Count == 0)
            {
                return null;
            }

            // reportPath is relative and starts with a backslash only when filePath lacks a
            // trailing one, so filePath + reportPath has exactly one backslash at the join; each
            // export uses a new GUID folder.
            string reportPath = (!filePath.EndsWith(@"\") ? @"\" : string.Empty) + "Temp" + @"\" + Guid.NewGuid().ToString() + @"\";

            if (!Directory.Exists(filePath + reportPath))
            {
                Directory.CreateDirectory(filePath + reportPath);
            }

            string fullFilePath = filePath + reportPath;

            if (Directory.Exists(fullFilePath))
            {
                Directory.Delete(fullFilePath, false);
            }
            Directory.CreateDirectory(fullFilePath);

            foreach (Welrevio.BO.CustomGrids.CustomGrid cg in cacheInstances)
            {
                DataTable exportableCgContent = this.ConvertCustomGridToDatatable(filterCustomGrid, cg);

                // exportFormat is read as an offset from EXCEL_2007: offset 3 writes CSV and
                // offset 4 writes PDF, each named after the grid's Name; other offsets write
                // nothing.
                switch (exportFormat - ExportFormat.EXCEL_2007)
                {
                    case 0:
                        // excel, no native conversion yet
                        break;
                    case 1:
                        // excel (csv)
                        break;
                    case 2:
                        // excel, no native conversion yet
                        break;
                    case 3:
                        // reportPath accumulates file names, so with one grid it ends up as the
                        // relative path of that file.
                        reportPath += cg.Name + ".csv";
                        ExportCustomGridToCsv(exportableCgContent, fullFilePath + cg.Name + ".csv", filterCustomGrid.CultureInfo);
                        break;
                    case 4:
                        reportPath += cg.Name + ".pdf";
                        ExportCustomGridToPdf(exportableCgContent, fullFilePath + cg.Name + ".pdf", filterCustomGrid.CultureInfo);
                        break;
                    default:
                        break;
                }
            }

            // With several grids the zip is named after the first grid and saved in the same
            // folder, and reportPath is replaced by the zip's relative path.
            if (cacheInstances.Count > 1)
            {
                reportPath = fullFilePath.Substring(filePath.Length) + cacheInstances[0].Name + ".zip";
                string finalZipFilePath = filePath + reportPath;

                using (ZipFile zip = new ZipFile())
                {
                    zip.TempFileFolder = fullFilePath;
                    zip.Comment = "Created on " + DateTime.UtcNow.ToShortTimeString();
                    zip.Name = finalZipFilePath;
                    zip.AddDirectory(fullFilePath);
                    zip.Save();
                }
            }




            return reportPath;
        }

        /// <summary>
        /// Copies RawValue by position into a DataTable with one column per result column, so each
        /// RawValue needs at least as many entries as Columns; duplicate column names make column
        /// creation throw.
        /// </summary>
        private System.Data.DataTable ConvertCustomGridToDatatable(Welrevio.BO.Util.FilterCustomGrid filterCustomGrid, Welrevio.BO.CustomGrids.CustomGrid customGrid, bool removeHiddenColumns = true)
        {
            System.Data.DataTable dt = new System.Data.DataTable(customGrid.Name);

            foreach (Welrevio.BO.CustomGrids.CustomGridColumn cgc in customGrid.Columns)
            {
                dt.Columns.Add(cgc.Name);
            }

            foreach (Welrevio.BO.CustomGrids.CustomGridRow row in customGrid.Rows)
            {
                DataRow dr = dt.NewRow();

                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    // GetCell receives the index in the full column list, before hidden columns
                    // are removed.
                    dr[i] = GetCell(filterCustomGrid, i, ((List<object>)row.RawValue)[i]);
                }
                dt.Rows.Add(dr);
            }

            if (removeHiddenColumns)
            {
                // Hidden columns are removed from last to first so earlier indexes stay aligned
                // with Columns; this also drops the internal style, ID and identifier columns.
                for (int i = customGrid.Columns.Count - 1; i > -1; i--)
                {
                    if (customGrid.Columns[i].Hidden)
                    {
                        dt.Columns.RemoveAt(i); // removes useless columns
                    }
                }
            }
            return dt;
        }

        private void ExportCustomGridToCsv(System.Data.DataTable dt, string fileName, CultureInfo cultureInfo)
        {
            // The field separator is the first character of the culture's list separator, the
            // decimal separator follows the culture, and the file is written as UTF-8.
            CsvOptions opt = new CsvOptions("csv", cultureInfo.TextInfo.ListSeparator.ToCharArray()[0], dt.Rows.Count);
            opt.DateFormat = cultureInfo.DateTimeFormat.ToString();
            opt.DecimalSeparator = cultureInfo.NumberFormat.NumberDecimalSeparator;
            opt.Encoding = System.Text.Encoding.UTF8;

            CsvEngine.DataTableToCsv(dt, fileName, opt);
        }

        /// <summary>
        /// Creates an A4 document with 5-point side margins and 15-point top and bottom margins,
        /// writes it to fileName, creating or overwriting the file, and closes it after the table
        /// is added.
        /// </summary>
        private void ExportCustomGridToPdf(System.Data.DataTable dt, string fileName, CultureInfo cultureInfo)
        {
            //Open the doc and add the table
            iTextSharp.text.Document doc = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4, 5.0F, 5.0F, 15.0F, 15.0F);
            // The writer is attached before Open so the document's content goes to the file
            // stream.
            PdfWriter.GetInstance(doc, new System.IO.FileStream(fileName, System.IO.FileMode.Create));
            doc.AddTitle(fileName);
            doc.AddSubject(string.Format("Table of {0}", fileName));
            doc.AddCreator("Welrevio");
            doc.AddAuthor("");
            doc.Open();
            CreatePages(dt, doc);

            doc.Close();
        }

        private void CreatePages(System.Data.DataTable dt, iTextSharp.text.Document document)
        {
            // The table name is printed in red bold above a full-width table whose header row
            // repeats on each page; the 2-point border applies only to header cells because
            // BorderWidth drops to 1 before the data cells are added.
            document.NewPage();

            document.Add(FormatPageHeaderPhrase(dt.TableName));

            PdfPTable table = new PdfPTable(dt.Columns.Count);
            table.DefaultCell.Padding = 3;
            table.WidthPercentage = 100;
            table.DefaultCell.BorderWidth = 2;
            table.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;

            //Format header
            foreach (DataColumn column in dt.Columns)
            {
                table.AddCell(FormatHeaderPhrase(column.ColumnName));
            }
            table.HeaderRows = 1;
            table.DefaultCell.BorderWidth = 1;

            //Format content
            foreach (DataRow row in dt.Rows)
            {
                foreach (object item in row.ItemArray)
                {
                    // Every cell is rendered as text; a DBNull cell renders as an empty string.
                    table.AddCell(FormatPhrase(item.ToString()));
                }
            }
            document.Add(table);
        }

        private static iTextSharp.text.Phrase FormatPageHeaderPhrase(string value)
        {
            return new iTextSharp.text.Phrase(value, FontFactory.GetFont("Times", "Identity-H", 10, iTextSharp.text.Font.BOLD, new iTextSharp.text.BaseColor(255, 0, 0)));
        }

        private static iTextSharp.text.Phrase FormatHeaderPhrase(string value)
        {
            return new iTextSharp.text.Phrase(value, FontFactory.GetFont("Times", "Identity-H", 8, iTextSharp.text.Font.UNDERLINE, new iTextSharp.text.BaseColor(0, 0, 255)));
        }

        private iTextSharp.text.Phrase FormatPhrase(string value)
        {
            return new iTextSharp.text.Phrase(value, FontFactory.GetFont("Times", "Identity-H", 8));
        }

        /// <summary>
        /// Only grids from the EventViewer plugin transform cell values on export; every other grid
        /// exports raw values.
        /// </summary>
        private object GetCell(Welrevio.BO.Util.FilterCustomGrid filterCustomGrid, int colIndex, object cellValue)
        {
            switch (filterCustomGrid.FunctionDrivenDatasource)
            {
                case ("EventViewer"):
                    return GetCell_EventViewer(colIndex, cellValue);
                default:
                    return cellValue;
            }

        }

        /// <summary>
        /// Column index 3 of the full column list is passed through
        /// CmAlertExtensionMethods.StateForIconUrl; null cells and other columns pass through
        /// unchanged.
        /// </summary>
        private object GetCell_EventViewer(int colIndex, object cellValue)
        {
            if (cellValue == null)
            {
                return cellValue;
            }

            switch (colIndex)
            {
                case 3:
                    return CmAlertExtensionMethods.StateForIconUrl(cellValue.ToString());
                default:
                    return cellValue;
            }
        }

        #endregion ExportCustomGrid

        #region Mock-up plugin interface


        /// <summary>
        /// Invokes a method of the underlying CustomGrid object
        /// </summary>
        /// <param name="methodName">the name of the method, signature of the method must return a Dictionary<string, string></param>
        /// <param name="parameters">parameters of the method</param>
        /// <returns></returns>
        protected virtual System.Collections.Generic.Dictionary<string, string> InvokeMethod(string methodName, params object[] parameters)
        {
            return null;
        }


        /// <summary>
        /// The base implementation returns null; it is virtual so a derived manager can map
        /// results.
        /// </summary>
        protected virtual string MapFunctionResults(string property, string data, CultureInfo cultureInfo)
        {
            return null;
        }

        /// <summary>
        /// Turns one property of a JSON record into a single-value series for the context: a number
        /// goes to Value, a parseable date is reformatted with the culture, with min1901 and
        /// MinValue becoming null, and other text is kept. The property must exist in the record or
        /// the dictionary lookup throws.
        /// </summary>
        protected virtual Welrevio.BO.CustomDataSources.EvaluatedValues MapFunctionResultsOld(string property, string data, string contextObjectId, CultureInfo cultureInfo)
        {
            int contextObjectID = 0;
            // The integer before '|' becomes the ObjectID; a prefix that does not parse leaves it
            // 0.
            int.TryParse(contextObjectId.Split(new char[] { '|' })[0], out contextObjectID);

            Dictionary<string, object> row = data.Deserialize<Dictionary<string, object>>();

            double? num;
            num = null;
            double tempdouble;

            string date = null;
            string tempString = row[property].ToString();
            DateTime min1901 = new DateTime(1970, 1, 1);
            DateTime tempdate;

            if (double.TryParse(tempString, out tempdouble))
            {
                num = tempdouble;
            }
            else if (DateTime.TryParse(tempString, out tempdate) && tempdate != DateTime.MinValue)
            {
                date = tempdate != min1901 && tempdate != DateTime.MinValue ? tempdate.ToString(cultureInfo.DateTimeFormat) : null;
            }
            else
            {
                date = row[property].ToString();
            }

            // The value goes into StringValues with timestamp DateTime.MinValue; for numbers the
            // string slot is null, and for text the numeric slot is null.
            return new Welrevio.BO.CustomDataSources.EvaluatedValues(contextObjectId, new Welrevio.BO.Archiving.ArchivedValues() { ObjectID = contextObjectID, StringValues = new List<Welrevio.BO.Objects.ObjectHistoryValue>() { new ObjectHistoryValue() { Timestamp = DateTime.MinValue, Value = new double?[] { num }, StringValue = new string[] { date } } } }, true, false);
        }



        #endregion Mock-up plugin interface

        #region EvaluateSourceData

        public List<Welrevio.BO.CustomDataSources.EvaluatedValues> EvaluateSourceData(int sourceDataId, int contextObjectId, int? granularity, DateTime startDate, DateTime endDate, Period dayFilter, Guid userGuid, int timezoneId)
        {
            return this.EvaluateRensanixSourceData(sourceDataId, contextObjectId, granularity, startDate, endDate, dayFilter, userGuid, timezoneId);
        }

        /// <summary>
        /// Loads one SourceData and returns one series per target instance for the window, or null
        /// when the source data, context object or targets are absent. Only ARCHIVED_VALUE
        /// quantities produce series; any other quantity type gives an empty list.
        /// </summary>
        private List<Welrevio.BO.CustomDataSources.EvaluatedValues> EvaluateRensanixSourceData(int sourceDataID, int contextObjectID, int? granularity, DateTime startDate, DateTime endDate, Period dayFilter, Guid userGuid, int timezone)
        {
            int defaultLanguageID = -1;
            bool isSpecificPeriod = false;

            SourceData sd = (SourceData)(BLLManager.GetManager().GetObjectInstanceBase(sourceDataID, defaultLanguageID));

            if (sd == null)
            {
                return null;
            }

            CustomPeriod specificPeriod = null;

            // check if the source data have custom periods; if true, update start and end date
            specificPeriod = CustomPeriodHelper.BuildFromJSON(sd.SpecificPeriod, startDate);

            // A specific period on the source data moves the window to its first period's From
            // date. With AvoidGranularityCutting the granularity is dropped and the end comes from
            // To; otherwise the original length is kept, so a 7-day request starts at From and
            // ends 7 days later. Dates that cannot be read are logged and that bound is left
            // unchanged.
            if (specificPeriod != null && specificPeriod.Periods.Count > 0)
            {
                isSpecificPeriod = true;

                DateTime initialStartDate = startDate;

                DateTime? newStartDate = null;
                DateTime? newEndDate = null;

                newStartDate = CustomPeriodHelper.ParseJQueryDate(specificPeriod.Periods[0].From, specificPeriod.DateFormat, "/");

                if (newStartDate.HasValue)
                {
                    startDate = newStartDate.Value;

                    if (sd.AvoidGranularityCutting)
                    {
                        granularity = null;

                        newEndDate = CustomPeriodHelper.ParseJQueryDate(specificPeriod.Periods[0].To, specificPeriod.DateFormat, "/");
                        if (newEndDate.HasValue)
                        {
                            endDate = newEndDate.Value;
                        }
                        else
                        {
                            logger.Error("EvaluateRensanixSourceData: End date can't be interpreted ({0}).", specificPeriod.Periods[0].To);
                        }

                    }
                    else
                    {
                        endDate = startDate.AddSeconds((endDate - initialStartDate).TotalSeconds);
                    }
                }
                else
                {
                    logger.Error("EvaluateRensanixSourceData: Start date can't be interpreted ({0}).", specificPeriod.Periods[0].From);
                }
            }

            // CHeck if the context object still exists
            if (!BLLManager.GetManager().ObjectInstanceExists(contextObjectID))
            {
                return null;
            }


            Dictionary<string, List<int>> targetObjectInstances = new Dictionary<string, List<int>>();

            // FROM_ITEM_ANCHOR reads a fixed instance under the context key;
            // SAME_TYPE_AS_ITEM_ANCHOR reads the context object itself only when its type matches,
            // else returns null; MULTIPLE_INSTANCES_AS_HIERARCHY follows the reference chain
            // including children, one key per path. Other target types leave the dictionary empty,
            // which returns null below.
            switch (sd.TargetType)
            {
                case TargetType.FROM_ITEM_ANCHOR:
                    if (sd.TargetObjectInstance != null)
                    {
                        // Retrieve the instance
                        targetObjectInstances.Add(contextObjectID.ToString(), new List<int>() { sd.TargetObjectInstance.Value });

                    }
                    break;

                case TargetType.SAME_TYPE_AS_ITEM_ANCHOR:
                    if (sd.TargetObjectType == null || BLLManager.GetManager().GetObjectType(contextObjectID).ID != sd.TargetObjectType.Value)
                    {
                        return null;
                    }
                    else
                    {
                        // Retrieve the instance matching teh anchor
                        targetObjectInstances.Add(contextObjectID.ToString(), new List<int>() { contextObjectID });
                    }
                    break;

                case TargetType.MULTIPLE_INSTANCES_AS_HIERARCHY:
                    // manage multiple samples with reference chain
                    targetObjectInstances = BLLManager.GetManager().GetObjectsFromReferenceChain(userGuid, 9, contextObjectID, sd.TargetReferenceChain, true);

                    break;
            }

            if (targetObjectInstances == null || targetObjectInstances.Count == 0)
            {
                return null;
            }

            // Make the corresponding computation
            List<ValueRange> valueRanges = null;
            // Invalid range definitions are logged without stopping the evaluation.
            if (!String.IsNullOrEmpty(sd.ValueRange))
            {
                if (!ValueRange.ValidateRanges(sd.ValueRange, out valueRanges).IsSuccessful)
                {
                    logger.Error("Values Ranges definitions " + sd.ValueRange + " of source data ID " + sd.ID + " are incorrect.");
                }
            }


            List<Welrevio.BO.CustomDataSources.EvaluatedValues> evaluatedSeries = new List<Welrevio.BO.CustomDataSources.EvaluatedValues>();

            foreach (KeyValuePair<string, List<int>> contextObjectIdKeyPair in targetObjectInstances)
            {
                if (sd.QuantityType == QuantityType.ARCHIVED_VALUE)
                {
                    // The condition holds only when granularity equals 0, which reads raw archived
                    // values; null and every other value take the aggregated branch with
                    // sd.AggregationMethod.
                    if ((granularity == null || granularity == 0) && granularity != null)
                    {
                        foreach (int targetInstance in contextObjectIdKeyPair.Value)
                        {
                            if (valueRanges == null || valueRanges.Count == 0)
                            {
                                // Each series records its target path key and the cutting and
                                // specific-period flags, which EvaluateComputedData reads to align
                                // values.
                                evaluatedSeries.Add(new Welrevio.BO.CustomDataSources.EvaluatedValues() { FullPathParentsIds = contextObjectIdKeyPair.Key, ArchivedValues = BLLManager.GetManager().GetArchivedValues(userGuid, targetInstance, sd.Quantity, timezone, -1, startDate, endDate, dayFilter, 0, true), noGranularityCutting = (sd.AvoidGranularityCutting), IsSpecificPeriod = isSpecificPeriod });
                            }
                            else
                            {
                                // With value ranges, one query runs per range with its low and
                                // high thresholds; the results are merged, sorted by timestamp,
                                // and given the identity of the first range's result, so two
                                // ranges returning 3 values each give one series of 6 values.
                                List<ArchivedValues> archiveValuesRanges = new List<ArchivedValues>();

                                foreach (ValueRange valueRange in valueRanges)
                                {
                                    archiveValuesRanges.Add(BLLManager.GetManager().GetArchivedValues(userGuid, targetInstance, sd.Quantity, timezone, -1, startDate, endDate, dayFilter, 0, true, (double)valueRange.LowThreshold, (double)valueRange.HighThreshold));
                                }

                                List<ObjectHistoryValue> ohv = new List<Welrevio.BO.Objects.ObjectHistoryValue>();
                                List<ObjectHistoryValue> ohv_str = new List<Welrevio.BO.Objects.ObjectHistoryValue>();

                                foreach (ArchivedValues av in archiveValuesRanges)
                                {
                                    ohv.AddRange(av.Values);
                                    ohv_str.AddRange(av.StringValues);
                                }

                                ohv = ohv.OrderBy(x => x.Timestamp).ToList<ObjectHistoryValue>();
                                ohv_str = ohv_str.OrderBy(x => x.Timestamp).ToList<ObjectHistoryValue>();

                                evaluatedSeries.Add(new Welrevio.BO.CustomDataSources.EvaluatedValues() { FullPathParentsIds = contextObjectIdKeyPair.Key, ArchivedValues = new ArchivedValues() { ObjectID = archiveValuesRanges[0].ObjectID, ObjectPropertyID = archiveValuesRanges[0].ObjectPropertyID, PropertyID = archiveValuesRanges[0].PropertyID, StatusID = archiveValuesRanges[0].StatusID, UnitID = archiveValuesRanges[0].UnitID, StringValues = ohv_str, Values = ohv }, noGranularityCutting = (sd.AvoidGranularityCutting), IsSpecificPeriod = isSpecificPeriod });
                            }


                        }


                    }
                    else
                    {
                        foreach (int targetInstance in contextObjectIdKeyPair.Value)
                        {
                            if (valueRanges == null || valueRanges.Count == 0)
                            {
                                evaluatedSeries.Add(new Welrevio.BO.CustomDataSources.EvaluatedValues() { FullPathParentsIds = contextObjectIdKeyPair.Key, ArchivedValues = BLLManager.GetManager().GetAggregatedValues(userGuid, targetInstance, sd.Quantity, timezone, -1, startDate, endDate, dayFilter, 0, sd.AggregationMethod, granularity, true), noGranularityCutting = (sd.AvoidGranularityCutting), IsSpecificPeriod = isSpecificPeriod });
                            }
                            else
                            {
                                List<ArchivedValues> archiveValuesRanges = new List<ArchivedValues>();

                                foreach (ValueRange valueRange in valueRanges)
                                {
                                    archiveValuesRanges.Add(BLLManager.GetManager().GetAggregatedValues(userGuid, targetInstance, sd.Quantity, timezone, -1, startDate, endDate, dayFilter, 0, sd.AggregationMethod, granularity, true, (double)valueRange.LowThreshold, (double)valueRange.HighThreshold));
                                }

                                List<ObjectHistoryValue> ohv = new List<Welrevio.BO.Objects.ObjectHistoryValue>();
                                List<ObjectHistoryValue> ohv_str = new List<Welrevio.BO.Objects.ObjectHistoryValue>();

                                foreach (ArchivedValues av in archiveValuesRanges)
                                {
                                    ohv.AddRange(av.Values);
                                    ohv_str.AddRange(av.StringValues);
                                }

                                ohv = ohv.OrderBy(x => x.Timestamp).ToList<ObjectHistoryValue>();
                                ohv_str = ohv_str.OrderBy(x => x.Timestamp).ToList<ObjectHistoryValue>();

                                evaluatedSeries.Add(new Welrevio.BO.CustomDataSources.EvaluatedValues() { FullPathParentsIds = contextObjectIdKeyPair.Key, ArchivedValues = new ArchivedValues() { ObjectID = archiveValuesRanges[0].ObjectID, ObjectPropertyID = archiveValuesRanges[0].ObjectPropertyID, PropertyID = archiveValuesRanges[0].PropertyID, StatusID = archiveValuesRanges[0].StatusID, UnitID = archiveValuesRanges[0].UnitID, StringValues = ohv_str, Values = ohv }, noGranularityCutting = (sd.AvoidGranularityCutting), IsSpecificPeriod = isSpecificPeriod });
                            }
                        }


                    }
                }
            }

            return evaluatedSeries;
        }

        public List<Welrevio.BO.CustomDataSources.EvaluatedValues> EvaluateComputedData(int computedDataID, int contextObjectID, int? granularity, DateTime startDate, DateTime endDate, Period dayFilter, bool evaluateFormulaWithMissingData, Guid userGuid, int timezoneID)
        {
            try
            {
                int defaultLanguageID = -1;
                ComputedData cd = (ComputedData)(BLLManager.GetManager().GetObjectInstanceBase(computedDataID, defaultLanguageID));

                if (cd == null)
                {
                    return null;
                }

                // remove the formula macros#...# as they do not have the same evaluation engine names.

                Regex rMacros = new Regex("#(?<key>.+)#");

                // NUMBER_OF_DAYS becomes the fractional day span of the window, so 60 hours gives
                // 2.5; other macro names are logged and left in the formula.
                MatchCollection matchesMacros = rMacros.Matches(cd.Formula);

                foreach (Match match in matchesMacros)
                {
                    GroupCollection groups = match.Groups;

                    switch (groups["key"].Value)
                    {
                        case ("NUMBER_OF_DAYS"):
                            {
                                // max(Sum(Items.Sum(Entries.Usage)),1)/Anchors.Number_of_Days
                                double daysSpanning = (endDate - startDate).TotalDays;
                                cd.Formula = cd.Formula.Replace("#" + groups["key"].Value + "#", daysSpanning.ToString());
                            }
                            break;
                        default:
                            logger.Warn("Macro '" + groups["key"].Value + "' is not supported in the computed formula.");
                            break;
                    }
                }

                // We need to get all the series, to see what is the size of the smallest series.


                CalcEngine.CalcEngine ce = new CalcEngine.CalcEngine();

                // Tokens are numeric source-data ids, so '@12@/@15@' loads source data 12 and 15.
                Regex r = new Regex("@(?<id>[0-9]+)@");
                MatchCollection matches = r.Matches(cd.Formula);
                Dictionary<string, Dictionary<string, Welrevio.BO.CustomDataSources.EvaluatedValues>> dataSourceForFormula = new Dictionary<string, Dictionary<string, Welrevio.BO.CustomDataSources.EvaluatedValues>>();

                // Load all datasources
                List<DateTime> allTimeStamps = new List<DateTime>();
                List<string> contextObjectsIds = new List<string>();
                List<Welrevio.BO.CustomDataSources.EvaluatedValues> evaluatedSeries = new List<Welrevio.BO.CustomDataSources.EvaluatedValues>();

                foreach (Match match in matches)
                {
                    GroupCollection groups = match.Groups;

                    // Load all series
                    if (!dataSourceForFormula.ContainsKey("@" + groups["id"].Value + "@"))
                    {
                        List<Welrevio.BO.CustomDataSources.EvaluatedValues> series = this.EvaluateSourceData(Convert.ToInt32(groups["id"].Value), contextObjectID, granularity, startDate, endDate, dayFilter, userGuid, timezoneID);

                        if (series != null && series.Count > 0 && series[0] != null)
                        {
                            Dictionary<string, Welrevio.BO.CustomDataSources.EvaluatedValues> equivalentContextObjectIdsDictionary = new Dictionary<string, Welrevio.BO.CustomDataSources.EvaluatedValues>();

                            foreach (Welrevio.BO.CustomDataSources.EvaluatedValues serie in series)
                            {
                                equivalentContextObjectIdsDictionary.Add(serie.FullPathParentsIds, serie);

                                if (!contextObjectsIds.Contains(serie.FullPathParentsIds))
                                {
                                    contextObjectsIds.Add(serie.FullPathParentsIds);
                                }

                                // Series with a specific period add no timestamps to the
                                // evaluation timeline.
                                if (!serie.IsSpecificPeriod)
                                {
                                    foreach (Welrevio.BO.Objects.ObjectHistoryValue v in serie.ArchivedValues.Values)
                                    {
                                        if (!allTimeStamps.Contains(v.Timestamp))
                                        {
                                            allTimeStamps.Add(v.Timestamp);
                                        }
                                    }
                                }

                                string key = "@" + groups["id"].Value + "@";

                                if (!dataSourceForFormula.ContainsKey(key))
                                {
                                    dataSourceForFormula.Add(key, equivalentContextObjectIdsDictionary);
                                }
                                else
                                {
                                    dataSourceForFormula[key] = equivalentContextObjectIdsDictionary;
                                }
                            }
                        }

                    }
                }

                //
                // Consider perfoming on the fly evaluation
                //
                if (contextObjectsIds.Count == 0)
                {
                    // With no series found at all, the formula is evaluated once at startDate for
                    // the context object, as for a formula of constants only.
                    Welrevio.BO.Archiving.ArchivedValues resultValues = new Welrevio.BO.Archiving.ArchivedValues();

                    resultValues.Values.Add(EvaluateFormula(startDate, cd.Formula, ce));

                    evaluatedSeries.Add(new Welrevio.BO.CustomDataSources.EvaluatedValues() { FullPathParentsIds = contextObjectID.ToString(), ArchivedValues = resultValues });

                    return evaluatedSeries;
                }

                // Evaluate the formula at each timestamp
                allTimeStamps = allTimeStamps.OrderBy(e => e.Ticks).ToList<DateTime>();


                // For each path, the i-th timestamp reads the i-th value of every series, or value
                // 0 for series flagged noGranularityCutting; the match is by position, not by
                // timestamp. Example: '@12@/@15@' with series [4,6] and [2,3] yields 2 at both
                // timestamps.
                foreach (string parentChildrenID in contextObjectsIds)
                {
                    Welrevio.BO.Archiving.ArchivedValues resultValues = new Welrevio.BO.Archiving.ArchivedValues();

                    int evaluatedFormulaIndex = 0;

                    foreach (DateTime avTimestampe in allTimeStamps)
                    {
                        string formulaEvaluated = cd.Formula;

                        foreach (KeyValuePair<string, Dictionary<string, Welrevio.BO.CustomDataSources.EvaluatedValues>> dataSources in dataSourceForFormula)
                        {
                            // populate the macros

                            int datasourceTimeStampIndex = evaluatedFormulaIndex;

                            if (dataSources.Value.ContainsKey(parentChildrenID) && dataSources.Value[parentChildrenID].noGranularityCutting)
                            {
                                datasourceTimeStampIndex = 0;
                            }

                            string timestampValue = null;

                            // Numeric values are preferred over string values, reading Values when
                            // present and StringValues otherwise; a null result leaves the token
                            // in place.
                            if (dataSources.Value.ContainsKey(parentChildrenID) && dataSources.Value[parentChildrenID].ArchivedValues.Values != null && dataSources.Value[parentChildrenID].ArchivedValues.Values.Count > 0)
                            {
                                if (dataSources.Value[parentChildrenID].ArchivedValues.Values[datasourceTimeStampIndex].Value != null && dataSources.Value[parentChildrenID].ArchivedValues.Values[datasourceTimeStampIndex].Value[0].HasValue)
                                {
                                    timestampValue = dataSources.Value[parentChildrenID].ArchivedValues.Values[datasourceTimeStampIndex].Value[0].ToString();
                                }
                                else if (dataSources.Value[parentChildrenID].ArchivedValues.Values[datasourceTimeStampIndex].StringValue != null && dataSources.Value[parentChildrenID].ArchivedValues.Values[datasourceTimeStampIndex].StringValue[0] != null)
                                {
                                    timestampValue = dataSources.Value[parentChildrenID].ArchivedValues.Values[datasourceTimeStampIndex].StringValue[0].ToString();
                                }
                            }
                            else if (dataSources.Value.ContainsKey(parentChildrenID) && dataSources.Value[parentChildrenID].ArchivedValues.StringValues != null && dataSources.Value[parentChildrenID].ArchivedValues.StringValues.Count > 0)
                            {
                                if (dataSources.Value[parentChildrenID].ArchivedValues.StringValues[datasourceTimeStampIndex].Value != null && dataSources.Value[parentChildrenID].ArchivedValues.StringValues[datasourceTimeStampIndex].Value[0].HasValue)
                                {
                                    timestampValue = dataSources.Value[parentChildrenID].ArchivedValues.StringValues[datasourceTimeStampIndex].Value[0].ToString();
                                }
                                else if (dataSources.Value[parentChildrenID].ArchivedValues.StringValues[datasourceTimeStampIndex].StringValue != null && dataSources.Value[parentChildrenID].ArchivedValues.StringValues[datasourceTimeStampIndex].StringValue[0] != null)
                                {
                                    timestampValue = dataSources.Value[parentChildrenID].ArchivedValues.StringValues[datasourceTimeStampIndex].StringValue[0];
                                }
                            }

                            if (timestampValue != null)
                            {
                                formulaEvaluated = formulaEvaluated.Replace(dataSources.Key, timestampValue);
                            }
                        }
                        // pass 2
                        matches = r.Matches(formulaEvaluated);

                        // Tokens still present had no data; each is logged, and replaced by 0 only
                        // when evaluateFormulaWithMissingData is set, otherwise it stays and
                        // EvaluateFormula records null if evaluation throws.
                        foreach (Match match in matches)
                        {
                            logger.Warn("DataHistoryCoreService->EvaluateComputedData: no data found for datasource " + match.Groups["id"] + " at timestamp " + avTimestampe + ".");

                            if (evaluateFormulaWithMissingData)
                            {
                                formulaEvaluated = formulaEvaluated.Replace("@" + match.Groups["id"].Value + "@", "0");
                            }
                        }

                        resultValues.Values.Add(EvaluateFormula(avTimestampe, formulaEvaluated, ce));

                        evaluatedFormulaIndex++;
                    }

                    evaluatedSeries.Add(new Welrevio.BO.CustomDataSources.EvaluatedValues() { FullPathParentsIds = parentChildrenID, ArchivedValues = resultValues });
                }

                return evaluatedSeries;
            }
            catch (Exception ex)
            {
                logger.ErrorException(ex.Message, ex);
                return null;
            }
        }

        /// <summary>
        /// Evaluates a formula with the given engine and stamps the result with the given time; NaN
        /// or infinite results become 0, and a failed evaluation or a non-double result is logged
        /// and returns null, which the caller still adds to its series.
        /// </summary>
        private static Welrevio.BO.Objects.ObjectHistoryValue EvaluateFormula(DateTime startDate, string formula, CalcEngine.CalcEngine calcEngine)
        {
            Welrevio.BO.Objects.ObjectHistoryValue result = null;

            try
            {
                double r = (double)calcEngine.Evaluate(formula);
                result = new Welrevio.BO.Objects.ObjectHistoryValue() { StatusID = 0, StringValue = new string[] { string.Empty }, Value = new double?[] { double.IsNaN(r) || double.IsInfinity(r) ? 0 : r }, Timestamp = startDate };
            }
            catch (Exception e)
            {
                logger.ErrorException("EvaluateFormula: could not evaluate formula " + formula, e);
            }
            return result;
        }




        #endregion

        #endregion Exposed methods
    }
}
