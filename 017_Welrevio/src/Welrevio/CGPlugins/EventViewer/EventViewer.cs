/*
 * Supplies an event-viewer grid with alarm and event rows, merging live alarms from the alarm
 * service with historical records read from the history service. GetResults loads the grid's saved
 * alarm filter and configuration (or defaults), then fetches online events, offline events or both
 * according to flag bits in the filter. Online fetching registers a cleanup action per grid
 * control that unrequests the alarm subscription later, and StopEvents or the next request for the
 * same control runs it. The merged rows are trimmed to the configured maximum and serialized per
 * row, and threshold-based background, text-colour and blink formulas are appended to the grid's
 * conditional styles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using NLog;
using NLog.Targets;
using System.Runtime.CompilerServices;
using System.ComponentModel.Composition;

using Welrevio.BO;
using Welrevio.BO.Util;
using Welrevio.BO.UI.Grid;

using Welrevio.Utilities;
using Welrevio.Utilities.Lifetime;
using Welrevio.Utilities.Service;

using Welrevio.BO.Interfaces;
using Welrevio.BO.CustomGrids;
using Welrevio.BO.CMDefinitions;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Apps.EventSummary;

using Welrevio.BLLCore;
using Welrevio.BLLCustomGrid;

namespace Welrevio.CGPlugins.EventViewer
{
    [Export(typeof(IBLLCustomGridFunctionsDatasource))]
    [ExportMetadata("Name", "EventViewer")]

    public class EventViewer : IBLLCustomGridFunctionsDatasource
    {
        /// <summary>
        /// Static, so it is shared by every instance and call; it becomes true only after the Alarm
        /// In SQL check succeeds, so a failed check is repeated on the next call.
        /// </summary>
        private static bool _bLoadableChecked = false;

        public Dictionary<string, string> GetProperties()
        {
            // Column names come from VfiLrmFlat, the same type whose serialized instances
            // GetResults returns.
            return BOUtil.GetProperties(typeof(VfiLrmFlat));
        }

        /// <summary>
        /// The returned dictionary maps each row's InternalIdentifier to its serialized VfiLrmFlat;
        /// totalRecords and totalPages are taken from the grid result, and customGrid is changed in
        /// place by adding conditional cell styles.
        /// </summary>
        public Dictionary<string, string> GetResults(FilterCustomGrid p, ref uint totalRecords, ref uint totalPages, ref CustomGrid customGrid)
        {
            #region "Sanity checks"
            // Skipped once a previous call has confirmed Alarm In SQL, saving one service round
            // trip per request.
            if (!_bLoadableChecked)
            {
                // Check if Alarm In SQL is running and if not return an error.
                bool bIsCmAlarmInSql = ServiceConnection<ILantaRelGeneralService>.Use(fn =>
                {
                    return fn.CMIsUsingAlarmInSql();
                });
                if (!bIsCmAlarmInSql)
                {
                    // Thrown before the flag is set, so every request keeps failing here until the
                    // service reports Alarm In SQL as in use.
                    throw new MaestroException("To use the Event Viewer you must install 'Alarm In SQL' and restart the application.");
                }

                // only performs the check once, to save calling the service again.
                _bLoadableChecked = true;
            }
            #endregion

            #region "Register CM Event Service Callback"
            // CMEventService callback
            ServiceDuplexConnection<ILantaRelAlarmService, CMAlarmServiceCallback>.SetCallback(new CMAlarmServiceCallback());
            #endregion

            // first get the specific filter for this grid
            FilterBase f = new FilterBase()
            {
				ApplicationId = p.ApplicationID,
                CommonSystemTypesID = CommonSystemTypesID.EventSummaryAlarmFilter,
                ParentEntityBaseId = p.CustomGridInstanceID,
                GridSettings = null,
                ReferenceId = SystemObjectTypeReferenceID.CM_AlarmFilter_sEventSummary_04

            };
            // The saved alarm filter for this grid instance is the first result; when none is
            // stored, a default one is built for the instance and application.
            GridResultInfo<EntityBase> rf = BLLManager.GetManager().GetByFilters(p.UserGuid, f);
            EventSummaryAlarmFilter evanFilter = (rf.ResultArray != null && rf.ResultArray.Count > 0) ?
                (EventSummaryAlarmFilter)rf.ResultArray[0] : EventSummaryAlarmFilter.CreateNewWithDefaultValues(p.CustomGridInstanceID, p.ApplicationID);

            // now get the configure settings
            FilterBase c = new FilterBase()
            {
                ApplicationId = p.ApplicationID,
                CommonSystemTypesID = CommonSystemTypesID.EventSummaryConfigure,
                ParentEntityBaseId = p.CustomGridInstanceID,
                GridSettings = null,
                ReferenceId = SystemObjectTypeReferenceID.CM_Alarm_Configure_sEvent_Summary_03
            };
            // Same lookup pattern as the filter: first stored configuration, or defaults when
            // nothing is saved.
            GridResultInfo<EntityBase> rc = BLLManager.GetManager().GetByFilters(p.UserGuid, c);
            EventSummaryConfigure configure = (rc.ResultArray != null && rc.ResultArray.Count > 0) ?
                (EventSummaryConfigure)rc.ResultArray[0] : EventSummaryConfigure.CreateNewWithDefaultValues(p.CustomGridInstanceID, p.ApplicationID);

            #region "Get Station Details"
            // Only the historical query uses the station id, but it is fetched on every call and
            // throws if the network service fails.
            ushort stationId = GetLocalStationID();
            #endregion

            #region "Retrieve Alarm And Event Information"
            // flag specifies which events we need [online and/or offline]
            List<VfiLrmFlat> onlineEvents = new List<VfiLrmFlat>();
            // IsOnlineOrOffline is a bit set, so a filter with both bits set runs both this query
            // and the offline one below.
            if (((int)evanFilter.IsOnlineOrOffline & (int)EventSummaryAlarmFilterOnline.Online) == (int)EventSummaryAlarmFilterOnline.Online)
            {
                onlineEvents = GetCMEventsOnline(p, evanFilter, customGrid, configure.NumberOfAlarmsInEventSummary);
            }

            // Both helpers return null instead of an empty list when nothing matched, which is why
            // the merge below checks each list for null.
            List<VfiLrmFlat> offlineEvents = new List<VfiLrmFlat>();
            if (((int)evanFilter.IsOnlineOrOffline & (int)EventSummaryAlarmFilterOnline.Offline) == (int)EventSummaryAlarmFilterOnline.Offline)
            {
                offlineEvents = GetCMHistoricalEvents(p, evanFilter, configure.NumberOfAlarmsInEventSummary, stationId);
            }

            // combine events together.
            List<VfiLrmFlat> vfiEvents = new List<VfiLrmFlat>();
            // Online rows are added before offline rows, so the combined list passed to the grid
            // result starts with live events.
            if (onlineEvents != null)
            {   // Add Online Event List to Output List.
                vfiEvents.AddRange(onlineEvents);
            }
            if (offlineEvents != null)
            {   // Add Offline Event List to Output List.
                vfiEvents.AddRange(offlineEvents);
            }
            #endregion

            #region "method 1 - Create entire output list sort it , cut it down and then pass it into Uber Grid to be paged"
            // now we run this through the GridResultInfo
            // to produce readable reasults to match parameters.
            p.GridSettings.MaxNumberRecords = configure.NumberOfAlarmsInEventSummary;
            // MaxNumberRecords is set on the caller's GridSettings just before this, so the grid
            // result is built with the configured alarm limit.
            GridResultInfo<VfiLrmFlat> grif = GridResultInfo<VfiLrmFlat>.CreateGridResultInfo(vfiEvents, p.GridSettings);

            // limit the returned results as TotalCount might be more than what we want.
            // as the identifier starts from 0, count needs to match this.
            vfiEvents.Clear();
            // Caps the rows to NumberOfAlarmsInEventSummary; with 250 results and a limit of 100,
            // indexes 0 to 99 are kept while totalRecords still reports the grid result's total.
            vfiEvents.AddRange(grif.ResultArray.GetRange(0, Math.Min(grif.ResultArray.Count, configure.NumberOfAlarmsInEventSummary)));

            // copy 'total records' into the out variable.
            totalRecords = grif.TotalRecords;

            // copy 'total pages' to out variable.
            // Bug - 126.
            totalPages = grif.TotalPages;

            // gather the results and turn them into JSON
            Dictionary<string, string> results = new Dictionary<string, string>();
            // Dictionary.Add throws on a repeated key; online keys are event ids with duplicates
            // removed, and offline keys are "Offline_" plus a counter, so the two sets cannot
            // collide.
            vfiEvents.ForEach(e => results.Add(e.InternalIdentifier, BOUtil.Serialize(e)));
            #endregion

            #region "Build Conditional Cell Style"

            // get the object identifiers
            List<int> allIds = customGrid.CustomGridColumns.Select(e => e.ID).ToList();

            // Build Background Color.
            string formulaFormatM_ID = @"IF(Condition,True,False)";
            // m_Id to be replaced by:column name.
            StringBuilder formulatString1M_ID = null;

            // Lower bound of the current band; each threshold's value becomes the lower bound of
            // the next band.
            int thresholdValue = 0;
            // Builds nested IF formulas, one band per threshold; with thresholds 10 red and 20
            // yellow on field Priority, the result is
            // IF(AND(@Priority@>=0,@Priority@<=10),"background-color:red;",IF(AND(@Priority@>10,@Priority@<=20),"background-color:yellow;",False)).
            for (int i = 0; i < configure.BackgroundColor.Thresholds.Count; i++)
            {
                // Thresholds must ascend; the first value lower than the previous one ends the
                // loop, keeping only the bands built so far, and a negative first value produces
                // no formula at all.
                if (configure.BackgroundColor.Thresholds[i].ThresholdValue < thresholdValue)
                {
                    break;
                }

                if (i == 0)
                {
                    formulatString1M_ID = new StringBuilder(formulaFormatM_ID);
                }
                else
                {
                    // Replacing the remaining False placeholder with a fresh IF template nests the
                    // next band in the else branch of the previous one.
                    formulatString1M_ID.Replace("False", formulaFormatM_ID);
                }

                // The lower bound is inclusive only when it is 0, so the first band covers 0 up to
                // its threshold and later bands start just above the previous threshold.
                formulatString1M_ID.Replace("Condition", $"AND(@{configure.BackgroundColor.Field}@>{(thresholdValue == 0 ? "=" : string.Empty)}{thresholdValue},@{configure.BackgroundColor.Field}@<={configure.BackgroundColor.Thresholds[i].ThresholdValue})");

                formulatString1M_ID.Replace("True", $"\"background-color:{configure.BackgroundColor.Thresholds[i].Color};\"");
                thresholdValue = configure.BackgroundColor.Thresholds[i].ThresholdValue;
            }

            // Null here means no band was built, either because there are no thresholds or because
            // the first one was negative, so no style is added.
            if (formulatString1M_ID != null)
            {
                List<CustomGridConditionalCellStyle> cc1 = customGrid.CustomGridCustomizableParameters.CustomGridConditionalCellStyle;
                cc1.Add(new CustomGridConditionalCellStyle()
                {
                    Name = "BackGround_ConditionalCellStyle",
                    ColumnsModel = allIds,
                    Condition = formulatString1M_ID.ToString(),
                    SpecificStyleParams = "formulaResult"
                });
                // Resetting to null matters for the text-colour block below: if it has no
                // thresholds, its null check would otherwise add the background formula a second
                // time.
                formulatString1M_ID.Clear();
                formulatString1M_ID = null;
            }

            // Build Foreground Color

            thresholdValue = 0;
            // Same band-building as the background loop, but the True branch produces a text
            // colour instead of a background colour.
            for (int i = 0; i < configure.TextColor.Thresholds.Count; i++)
            {
                // A descending threshold stops the text-colour bands in the same way as the
                // background ones.
                if (configure.TextColor.Thresholds[i].ThresholdValue < thresholdValue)
                {
                    break;
                }

                if (i == 0)
                {
                    formulatString1M_ID = new StringBuilder(formulaFormatM_ID);
                }
                else
                {
                    formulatString1M_ID.Replace("False", formulaFormatM_ID);
                }

                formulatString1M_ID.Replace("Condition", $"AND(@{configure.TextColor.Field}@>{(thresholdValue == 0 ? "=" : string.Empty)}{thresholdValue},@{configure.TextColor.Field}@<={configure.TextColor.Thresholds[i].ThresholdValue})");

                formulatString1M_ID.Replace("True", $"\"color:{configure.TextColor.Thresholds[i].Color};\"");

                thresholdValue = configure.TextColor.Thresholds[i].ThresholdValue;
            }

            // Added only when at least one text-colour band was built.
            if (formulatString1M_ID != null)
            {
                List<CustomGridConditionalCellStyle> cc1 = customGrid.CustomGridCustomizableParameters.CustomGridConditionalCellStyle;
                cc1.Add(new CustomGridConditionalCellStyle()
                {
                    Name = "Foreground_ConditionalCellStyle",
                    ColumnsModel = allIds,
                    Condition = formulatString1M_ID.ToString(),
                    SpecificStyleParams = "formulaResult"
                });
            }


            // The blink style applies to all columns and gives a row's cells the blinkSlow class
            // while its Ack Time is empty.
            if (configure.NewAlarmBlinking)
            {
                List<CustomGridConditionalCellStyle> cc1 = customGrid.CustomGridCustomizableParameters.CustomGridConditionalCellStyle;
                cc1.Add(new CustomGridConditionalCellStyle()
                {
                    Name = "Blink_ConditionalCellStyle",
                    ColumnsModel = customGrid.CustomGridColumns.Select(e => e.ID).ToList(),  // selecte ALL columns.
                    Condition = "IF(\"@Ack Time@\"=\"\",\"class=blinkSlow\",\"\")",
                    SpecificStyleParams = "formulaResult"
                });
            }

            #endregion

            // The conditional styles are returned through customGrid, not through this dictionary.
            return results;
        }

        /// <summary>
        /// Get the station id of the local station
        /// </summary>
        private static ushort GetLocalStationID()
        {
            // The out variables other than stnId are required by the service signature and are
            // discarded.
            string stnName = string.Empty;
            string ipAddress = string.Empty;
            ushort stnId = 0;
            ushort reserved = 0;
            uint attr = 0;
            string serverName = string.Empty;
            uint backupTime = 0;

            // Only the local station's id is returned; any failure result from the network service
            // is turned into an exception.
            ResultInfo ri = ServiceConnection<ILantaRelNetworkService>.Use(fn =>
                fn.CMNetworkGetLocalStationCfg(out stnName, out stnId, out ipAddress, out reserved, out attr, out serverName, out backupTime));
            if (ri.IsFailure)
            {
                throw new Exception("CMNetworkGetLocalStationCfg failed");
            }

            return stnId;
        }

        /// <summary>
        /// Get Events From Alarm in SQL
        /// </summary>
        private static List<VfiLrmFlat> GetCMEventsOnline(FilterCustomGrid p, EventSummaryAlarmFilter f, CustomGrid customGrid, int maxNumberOfEvents)
        {
            // Accumulates the milliseconds spent in the per-event alert lookups across the loop.
            double total = 0;
            #region Alarm/Event Start (CMRequestAlarmMessageByFilters)
            // invoke the event request
            List<uint> eventIds = RequestAlarmMessageByFilters(p, f, customGrid);

            // sanity check
            if (eventIds == null)
            {
                // Null is returned when the filter has no alarm filter names, because the request
                // helper returns null in that case.
                return null;
            }
            #endregion

            #region Get Individual Results for each EventId
            // Sized to the configured maximum as an initial capacity only; more matched events can
            // still be added.
            List<VfiLrmFlat> el = new List<VfiLrmFlat>(maxNumberOfEvents);

            // add the eventIds to a hashset to happily dodge the occasional duplication we get from the Alarm CM Service
            // bug 3755.
            HashSet<uint> hs = new HashSet<uint>();

            // Counts only the time spent on the hash-set check for ids that are not duplicates,
            // together with the number of skipped duplicates, for the debug log after the loop.
            double timeHashSet = 0;
            long dupRecordCount = 0;
            // Each unique id costs one CMGetAlertShort call, so the service load grows with the
            // number of ids returned by the request.
            foreach (var id in eventIds)
            {
                DateTime preStartLookup = DateTime.Now;

                // A repeated id is counted and skipped, so each event appears at most once and its
                // InternalIdentifier stays unique for the results dictionary.
                if (hs.Contains(id))  // stop dups, bug 3755
                {
                    dupRecordCount++;
                    continue;
                }
                hs.Add(id);

                DateTime postStartLookup = DateTime.Now;
                timeHashSet += (postStartLookup - preStartLookup).TotalMilliseconds;

                CmAlertShort m = new CmAlertShort();

                DateTime preLookup = DateTime.UtcNow;
                var stopEvent = ServiceConnection<ILantaRelAlarmService>.Use(fn => fn.CMGetAlertShort(id, out m));
                // A failed lookup is logged both locally and through the general service, and only
                // that event is skipped; the rest of the ids are still processed.
                if (stopEvent.IsSuccessful == false)
                {
                    logger.Error("Announciator: CMGetAlertShort failed. (Event Viewer, Initial Load)");
                    ServiceConnection<ILantaRelGeneralService>.Use(fn => fn.LogInCM("Announciator: CMGetAlertShort failed. (Event Viewer, Initial Load)", false));
                    continue;
                }

                total += (DateTime.UtcNow - preLookup).TotalMilliseconds;


                // Alerts that do not match the filter's status rules are dropped after being
                // fetched.
                if (f.Status.IsMatch(m, f))
                {
                    var r = VfiLrmFlat.ConvertFrom(m, p.TimeZoneName);
                    r.EventId = id;
                    r.State = m.StateIcon();
                    r.IsOnlineOrOffline = EventSummaryAlarmFilterOnline.Online;
                    r.InternalIdentifier = id.ToString();
                    r.RequiresSignIn = m.RequiresSignIn();
                    r.RequiresComment = m.RequiresComment();
                    // the stored class is not exactly correct -expected class - TS 6.1 take the class type from alert short.
                    // this field is override to be the filter class, should just state so on the field and set it blank on the UI.
                    r.RequiresClass = m.m_Attr.AckClass;
                    r.ResponseClassIsSet = false; // unknown as not stored anywhere from current configuration
                    // Masking with 0x0000FFFF keeps only the low 16 bits of the alert's class
                    // value.
                    r.ResponseClass = m.m_ulClass & 0x0000FFFF;

                    el.Add(r);
                }
            }
            #endregion
            logger.Debug($"Total time for timeHashSet '{timeHashSet}' ms; Count of dups '{dupRecordCount}'; Count of Records '{eventIds.Count()}'");

            // Returns null rather than an empty list when nothing matched, which GetResults checks
            // before merging.
            return el != null && el.Count > 0 ? el : null;
        }

        /// <summary>
        /// Resolves each named alarm filter into a service filter definition, starts a subscription
        /// through the duplex event service and registers a cleanup action that unrequests it
        /// later; returns the event ids reported by the request.
        /// </summary>
        private static List<uint> RequestAlarmMessageByFilters(FilterCustomGrid p, EventSummaryAlarmFilter f, CustomGrid customGrid)
        {
            // Null is returned when there are no filter names or the first one is null, and in
            // that case no subscription or cleanup is set up.
            if (f.AlarmFilters == null || f.AlarmFilters.Count == 0 || f.AlarmFilters[0] == null)
            {
                return null;
            }

            ResultInfo ri = Results.SUCCESS;
            uint requestHandle = 0;
            List<uint> alarmIds = null;

            // specific message for the event viewer
            Dictionary<string, string> customParameters = new Dictionary<string, string>();

            // bug 3596
            customParameters.Add("filterCustomGrid", BOUtil.Serialize(p));

            // bug 3601
            customParameters.Add("EventSummaryAlarmFilter", BOUtil.Serialize(f));

            // 50 is only the initial capacity; one filter is added per configured name.
            List<AlarmSvrFilter> filtersList = new List<AlarmSvrFilter>(50);
            foreach (var filtername in f.AlarmFilters)
            {
                CmAlarmFilterDef g = new CmAlarmFilterDef
                {
                    m_szFilterName = filtername
                };

                // create the filter string from the filter name.  Pass the filter name over and CM return this in a format the it can parse'!
                var resultFilter = ServiceConnection<ILantaRelAlarmService>.Use(fn => fn.CMGetAlarmFilterDef(ref g));
                // One unresolvable filter name aborts the whole request with an exception, after
                // logging the service message and the name.
                if (resultFilter.IsFailure)
                {
                    logger.Debug(resultFilter.Message);
                    logger.Debug(filtername);
                    throw new MaestroException("FAIL_RETRIEVE_ALARM_FILTER", new MaestroException(resultFilter));
                }

                // convert filter from marshalled class to .Net class
                AlarmSvrFilter filter = ConvertStructure.ConvertFrom(g);

                filtersList.Add(filter);
            }

            // The stale timeout is read in seconds from the plugin settings.
            TimeoutResourceManager.GetManager.SetTimeout(new TimeSpan(0, 0, EventViewerPlugin.Properties.Settings.Default.EventMembershipStaleTimeout));
            // Releases any earlier subscription for this control before the new request is made,
            // so one control does not keep several open requests.
            TimeoutResourceManager.GetManager.Cleanup(p.ControlID, false);

            // Bug 2706: Not a bug ;) , but need not to kill CM.  So set a large enough cmEventTimeout
            uint cmEventTimeout = 12;
            try
            {   // only do this if there is a custom grid refresh period, and its larger than x seconds.
                // Only refresh periods above 120 seconds change the timeout; for example 300 gives
                // 300/60 = 5 minutes plus the configured safety margin, and any smaller value
                // keeps the default of 12.
                if (customGrid.CustomGridCustomizableParameters.AutoRefresh.DefaultValue > 120)
                {   // divide it by 60 to get it in minutes
                    cmEventTimeout = (uint)customGrid.CustomGridCustomizableParameters.AutoRefresh.DefaultValue / 60;
                    if (cmEventTimeout < 2) { cmEventTimeout = 2; }
                    cmEventTimeout += EventViewerPlugin.Properties.Settings.Default.RequestAlarmsTimeoutSafteyMargin;
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading the refresh setting, such as missing parameters, falls
                // back to the default timeout of 12.
                logger.LogException(LogLevel.Error, "Could not set cmEventTimeout, defaulting to 12", ex);
                cmEventTimeout = 12;
            }
            logger.Debug("Setting cmEventTimeout: " + cmEventTimeout);

            // request alarm and event messages by filter
            ri = ServiceDuplexConnection<ILantaRelEventService, CMAlarmServiceCallback>.Use(fn =>
                fn.CMRequestAlarmMessageByFilters(filtersList, 5000, out requestHandle, out alarmIds, customParameters, cmEventTimeout));
            // On failure this throws before the cleanup action is registered, so no unrequest is
            // scheduled for a request that did not start.
            if (ri.IsFailure)
            {
                throw new Exception("CMRequestAlarmMessageByFilters failed", new Exception(ri.Message));
            }

            // The action captures requestHandle and is run by the timeout manager with a flag
            // telling whether the application is shutting down.
            TimeoutResourceManager.GetManager.Add(p.ControlID,
                (bShuttingDown) =>
                {

                    logger.Trace($"Unrequest Alarm Messages cleanup action for '{p.ControlID}', '{requestHandle}'");
                    try
                    {
                        // bug 3937
                        if (bShuttingDown)
                        {
                            // allow for a quicker timeout value when shutting down the application
                            logger.Info($"Shutting down, so set timeout for unrequest alarm message actions to '{EventViewerPlugin.Properties.Settings.Default.UnrequestAlarmMessageTimeout}'.");
                            // timeOutInSeconds is set on the connection type, not on this call, so
                            // the shorter shutdown timeout applies to every later use of that
                            // duplex connection.
                            ServiceDuplexConnection<ILantaRelEventService, CMAlarmServiceCallback>.timeOutInSeconds = EventViewerPlugin.Properties.Settings.Default.UnrequestAlarmMessageTimeout;
                        }

                        // Errors from the unrequest call are only logged; exceptions are rethrown
                        // only during shutdown.
                        ResultInfo r = ServiceDuplexConnection<ILantaRelEventService, CMAlarmServiceCallback>.Use(fn => fn.CMUnrequestAlarmMessageByFilters(requestHandle));

                        if (r.IsFailure)
                        {
                            logger.Error("CMUnrequestAlarmMessageByFilters failed: for '{0}' with message '{1}'", p.ControlID.ToString(), r.Message);
                        }
                    }
                    catch (Exception e)
                    {
                        logger.Error("Unrequest Alarm Messages. If you receive this error whilst the 'Studio' application is running you may need to restart it to release resources. Error returned was '{0}'", e.Message);

                        if (bShuttingDown)
                        {
                            throw new MaestroException("UNEXPECTED_ERROR", e);
                        }
                    }
                }
            );

            return alarmIds;
        }

        /// <summary>
        /// Reads historical alarm records for the local station over the range taken from the
        /// filter, converts each one and keeps those that match the filter's status rules.
        /// </summary>
        private static List<VfiLrmFlat> GetCMHistoricalEvents(FilterCustomGrid p, EventSummaryAlarmFilter f, int maxNumberOfEvents, ushort stationId)
        {
            LrmFilter his_filter = new LrmFilter();
            his_filter.ulOptions = 22;


            // The offline class is converted to a ulong and then cut to uint for both range ends.
            ulong uc = EventSummaryAlarmClass.ToULong(f.Offline_Serialized.Class);

            // The lower and higher bounds come from the filter and the grid parameters; the
            // station and class are then set on both ends.
            his_filter.lrmFrom = f.ExtractLower(p);
            his_filter.lrmFrom.usStationId = stationId;
            his_filter.lrmFrom.ulClass = (uint)uc;

            his_filter.lrmTo = f.ExtractHigher(p);
            his_filter.lrmTo.usStationId = stationId;
            his_filter.lrmTo.ulClass = (uint)uc;

            // open the historical alert
            List<VfiLrm> fl = new List<VfiLrm>(maxNumberOfEvents);

            // defect 15 fix of memory
            if (((int)f.IsOnlineOrOffline & (int)EventSummaryAlarmFilterOnline.Online) != (int)EventSummaryAlarmFilterOnline.Online)
            {
                // When the online bit is not set, no online request is made in this call, so any
                // subscription still held for this control is released here.
                TimeoutResourceManager.GetManager.Cleanup(p.ControlID, false);
            }

            // Handle for the opened history query; it is closed in the finally block once reading
            // starts.
            UInt32 hvfi = new UInt32();
            ResultInfo res = ServiceConnection<ILantaRelHistoryService>.Use(fn => fn.CMVfiOpenAlarm(VfiOpenFlag.Default, string.Empty, his_filter, out hvfi));
            if (res.IsSuccessful)
            {
                // recordsToRead is passed by ref, so after each batch of at most 1000 it is
                // updated by the service, and reading stops when it reaches 0.
                uint recordsToRead = 1000;
                List<VfiLrm> pl = new List<VfiLrm>((int)recordsToRead);

                try
                {
                    do
                    {
                        res = ServiceConnection<ILantaRelHistoryService>.Use(fn => fn.CMVfiReadAlarm(hvfi, ref recordsToRead, out pl));
                        // A failed read or a null batch ends the loop early, but the records read
                        // so far are kept.
                        if (res.IsFailure || pl == null)
                        {
                            break;
                        }

                        fl.AddRange(pl);

                    }
                    while (recordsToRead != 0);
                }
                finally
                {
                    // close
                    res = ServiceConnection<ILantaRelHistoryService>.Use(fn => fn.CMVfiClose(hvfi));
                }
            }

            // Only records that pass the filter are added, so the list can end up shorter than the
            // number of records read.
            List<VfiLrmFlat> list = new List<VfiLrmFlat>(fl.Count());
            if (fl != null && fl.Count() > 0)
            {
                #region convert CM codes to readable text
                var status = f.Status;
                // Counts matched records only, so offline identifiers run Offline_0, Offline_1 and
                // so on with no gaps.
                uint i = 0;
                // Dictionary is NOT thread safe, if multiple threads access do not use an update.
                Dictionary<int, string> cs = new Dictionary<int, string>();

                // convert CM codes to readable text
                foreach (var e in fl)
                {
                    #region "Read Station Names"
                    // station
                    if (!cs.ContainsKey(e.usStationId))
                    {
                        // The cache holds one name per station id for this call, so each id costs
                        // at most one network lookup.
                        string stationName1 = string.Empty;
                        ServiceConnection<ILantaRelNetworkService>.Use(fn => fn.CMNetworkGetStationNameById(e.usStationId, out stationName1));
                        cs.Add(e.usStationId, stationName1.TrimEnd());
                    }
                    string stationName = cs[e.usStationId];

                    // ack station
                    string ackStationName = string.Empty;
                    // Acknowledging station names share the same cache as event station names,
                    // since both are keyed by station id.
                    if (!cs.ContainsKey(e.m_usAckStnId))
                    {
                        ServiceConnection<ILantaRelNetworkService>.Use(fn => fn.CMNetworkGetStationNameById(e.m_usAckStnId, out ackStationName));
                        ackStationName = ackStationName.TrimEnd();
                        cs.Add(e.m_usAckStnId, ackStationName);
                    }
                    else
                    {
                        ackStationName = cs[e.m_usAckStnId];
                    }
                    #endregion

                    #region Check Against Filter
                    // Converting to an alert with station names filled in lets the same status
                    // match used for online events apply to historical records.
                    CmAlertShort alertShort = ConvertStructure.ConvertFrom(e);
                    alertShort.m_stnName = stationName;
                    alertShort.m_szAckStnName = ackStationName;

                    if (status.IsMatch(alertShort, f))
                    {

                        VfiLrmFlat h = VfiLrmFlat.ConvertFrom(e, p.TimeZoneName);
                        // Historical rows have no live event id, so 0 is used and the row is
                        // identified by InternalIdentifier instead.
                        h.EventId = 0;
                        h.CommentId = e.m_CommentId;
                        h.IsOnlineOrOffline = EventSummaryAlarmFilterOnline.Offline;
                        h.State = alertShort.StateIcon();
                        h.InternalIdentifier = "Offline_" + i;
                        h.Station = stationName;
                        h.AckStation = ackStationName;
                        // Sign-in, comment and class requirements are always false for historical
                        // rows.
                        h.RequiresSignIn = false;
                        h.RequiresComment = false;
                        h.RequiresClass = false;

                        list.Add(h);
                        i++;
                    }
                    #endregion
                }
                #endregion
            }

            // Like the online helper, returns null when no record matched.
            return list != null && list.Count>0 ? list : null;
        }

        /// <summary>
        /// Runs and removes the cleanup action registered for this control, which unrequests its
        /// online alarm subscription.
        /// </summary>
        public void StopEvents(Guid controlId)
        {
            logger.Trace("StopEvents: " + controlId.ToString());
            TimeoutResourceManager.GetManager.Cleanup(controlId, false);
        }

        /// <summary>
        /// Shared static logger used by the helpers and by the cleanup action closures.
        /// </summary>
        protected static Logger logger = LogManager.GetCurrentClassLogger();
    }
}
