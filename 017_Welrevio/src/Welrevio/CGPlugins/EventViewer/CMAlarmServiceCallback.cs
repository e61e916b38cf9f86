/*
 * Receives alarm-service callback messages, batches the alert IDs they carry per grid, and after a
 * configured delay pushes formatted rows for those alerts to subscribers. GetMessage reads the
 * grid filter from the message parameters and sorts the alert id into that grid's inserted,
 * updated or deleted list. It then arms a single background flush. FlushAlarms waits, then takes
 * the same lock, walks every grid's batch and clears all batches. Each alert is re-fetched,
 * checked against the grid's alarm filter, formatted and published one by one. The dictionary,
 * lock and flag are static, so every instance shares one set of batches and one pending flush.
 */
using Welrevio.BLLCustomGrid;
using Welrevio.BO;
using Welrevio.BO.Apps.EventSummary;
using Welrevio.BO.CMDefinitions;
using Welrevio.BO.Interfaces;
using Welrevio.BO.Util;
using EventViewerPlugin.Properties;
using Welrevio.Utilities.Service;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace Welrevio.CGPlugins.EventViewer
{
    public class CMAlarmServiceCallback : ICmCallback
    {
        private static Logger Logger = LogManager.GetCurrentClassLogger();
        
        /// <summary>
        /// True from the moment a flush task is started until that task takes the lock. Messages
        /// arriving in between add to the batches without starting another task.
        /// </summary>
        private static volatile bool _timerSet = false;

        /// <summary>
        /// Guards _eventIDs and the lists inside each EventIDList. GetMessage and FlushAlarms both
        /// hold it while touching them.
        /// </summary>
        private static object _eventIDLock = new object();
        /// <summary>
        /// Keyed by FilterCustomGrid.GridID; emptied completely after every flush.
        /// </summary>
        private static Dictionary<string, EventIDList> _eventIDs = new Dictionary<string, EventIDList>();
        /// <summary>
        /// One grid's pending batch. The filters are taken from the first message that created the
        /// batch. Later messages for the same grid in that batch do not replace them.
        /// </summary>
        public class EventIDList
        {
            public FilterCustomGrid FilterCustomGrid;
            public EventSummaryAlarmFilter EventSummaryAlarmFilter;
            public List<uint> Inserted;
            public List<uint> Updated;
            public List<uint> Deleted;

            /// <summary>
            /// Creates the lists here so the object initializer in GetMessage only needs to set the
            /// two filters.
            /// </summary>
            public EventIDList()
            {
                Inserted = new List<uint>();
                Updated = new List<uint>();
                Deleted = new List<uint>();
            }
        }

        public void GetMessage(CmMsg message)
        {
            string filterCustomGridStr = string.Empty;
            FilterCustomGrid filterCustomGrid = null;
            // Stays null when the parameter is absent. The alarm branch below reads its GridID, so
            // alarm messages must carry it.
            if (message.CustomsParameters.TryGetValue("filterCustomGrid", out filterCustomGridStr))
            {
                filterCustomGrid = (FilterCustomGrid)BOUtil.Deserialize<FilterCustomGrid>(filterCustomGridStr);
            }

            // Computed for every message type. Sync, summary, unhide, hide-asset and parent-change
            // messages fall to the default mapping, so they are batched as updates.
            var eventType = GetEventType(message.type);

            switch (message.type)
            {
                case CmMsgType.ALM_SYNC_START:
                case CmMsgType.ALM_SYNC_DONE:
                case CmMsgType.ALM_INSERTED:
                case CmMsgType.ALM_SUMMARY:
                case CmMsgType.ALM_MODIFIED:
                case CmMsgType.ALM_DELETED:
                case CmMsgType.ALM_UNHIDE:
                case CmMsgType.ALM_HIDE_ASSET:
                case CmMsgType.ALM_CHANGE_PRIMARY_PARENT:
                    // Assumes every message type in this group is a CmMsgAlert.
                    var cmMsgAlert = (CmMsgAlert)message;

                    bool lockTaken = false;
                    object lockObj = null;    
                    try
                    {
                        // The ref lockTaken form lets the finally block release the lock only if
                        // it was actually entered.
                        System.Threading.Monitor.Enter(lockObj = _eventIDLock, ref lockTaken);

                        Logger.Debug("Message: Begin.");


                        // Get batch id list for this grid
                        if (!_eventIDs.ContainsKey(filterCustomGrid.GridID))
                        {
                            Logger.Debug("Message:  Adding batch for " + filterCustomGrid.GridID);
                            string eventSummaryAlarmFilterStr = string.Empty;
                            // Needed only when a grid's batch is first created. If it is missing,
                            // the exception leaves through the finally, which releases the lock,
                            // and the alert is not batched.
                            if (!message.CustomsParameters.TryGetValue("EventSummaryAlarmFilter", out eventSummaryAlarmFilterStr))
                            {
                                throw new InvalidOperationException("Could not retreive 'EventSummaryAlarmFilter'");
                            }
                            var eventSummaryAlarmFilter = (EventSummaryAlarmFilter)BOUtil.Deserialize<EventSummaryAlarmFilter>(eventSummaryAlarmFilterStr);
                            _eventIDs.Add(filterCustomGrid.GridID, 
                                new EventIDList
                                {
                                    FilterCustomGrid = filterCustomGrid,
                                    EventSummaryAlarmFilter = eventSummaryAlarmFilter,
                                });
                        }
                        EventIDList eventIDList = _eventIDs[filterCustomGrid.GridID];


                        // Add alert id to the matching list
                        switch (eventType)
                        {
                            case EventType.Inserted:
                                // A linear Contains scan collapses repeats of one id within a
                                // batch. The same id can still sit in more than one list, e.g.
                                // inserted then modified, and is then flushed once per list.
                                if (eventIDList.Inserted.Contains(cmMsgAlert.AlertId))
                                {
                                    Logger.Debug(" ** already inserted: " + filterCustomGrid.GridID + " " + cmMsgAlert.AlertId);
                                }
                                else
                                {
                                    eventIDList.Inserted.Add(cmMsgAlert.AlertId);
                                }
                                break;
                            case EventType.Updated:
                                if (eventIDList.Updated.Contains(cmMsgAlert.AlertId))
                                {
                                    Logger.Debug("   already updated: " + filterCustomGrid.GridID + " " + cmMsgAlert.AlertId);
                                }
                                else
                                {
                                    eventIDList.Updated.Add(cmMsgAlert.AlertId);
                                }
                                break;
                            case EventType.Deleted:
                                if (eventIDList.Deleted.Contains(cmMsgAlert.AlertId))
                                {
                                    Logger.Debug(" ** already deleted: " + filterCustomGrid.GridID + " " + cmMsgAlert.AlertId);
                                }
                                else
                                {
                                    eventIDList.Deleted.Add(cmMsgAlert.AlertId);
                                }
                                break;
                        }

                        Logger.Debug(" We have : " + filterCustomGrid.GridID + ": " +
                            eventIDList.Inserted.Count() + ", " + 
                            eventIDList.Updated.Count() + ", " + 
                            eventIDList.Deleted.Count() + ", " 
                            );


                        // Called while the lock is held, so checking and setting the flag cannot
                        // interleave with FlushAlarms resetting it.
                        SetFlushTimer();

                        Logger.Debug("Message: End.");
                    }
                    finally
                    {
                        if (lockTaken)
                            System.Threading.Monitor.Exit(lockObj);
                    }
                    break;

                case CmMsgType.ALM_ACK:
                case CmMsgType.ALM_UNACK:
                case CmMsgType.ALM_STATUS_UPDATE:
                    break;
            }

        }

        
        /// <summary>
        /// Starts at most one background flush while _timerSet is true. Any exception from
        /// FlushAlarms is logged inside the task rather than surfacing to the caller.
        /// </summary>
        private void SetFlushTimer()
        {
            if (!_timerSet)
            {
                _timerSet = true;
                Logger.Debug("Flush: SetFlushTimer.");
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    try
                    {
                        FlushAlarms();
                    }
                    catch (Exception ex)
                    {
                        Logger.Error("Announciator: CMGetAlertShort failed. (Event Viewer, SetFlushTimer)");
                        Logger.LogException(LogLevel.Error, "Announciator: CMGetAlertShort failed. (Event Viewer, SetFlushTimer)", ex);
                    }
                }
                );
            }
        }

        /// <summary>
        /// Sleeps before taking the lock so GetMessage can keep adding ids during the delay. Once
        /// the lock is held, incoming messages block until the flush and clear are done.
        /// </summary>
        private void FlushAlarms()
        {
                Logger.Debug("Flush: FlushAlarms. Waiting.");
                System.Threading.Thread.Sleep(Settings.Default.LiveEventBufferDelay);
                bool lockTaken = false;
                object lockObj = null;    
                try
                {
                    System.Threading.Monitor.Enter(lockObj = _eventIDLock, ref lockTaken);
                    Logger.Debug("Flush: Flushing.");
                    // Reset before flushing, not after. A message that waits on the lock during
                    // the flush then sees false and schedules the next flush for the ids it adds
                    // after the Clear.
                    _timerSet = false;
                
                
                    try
                    {
                        // Safe to iterate Keys here: the lock keeps GetMessage out, and the
                        // dictionary is only cleared afterwards in the finally.
                        foreach (var eventSummarizerView in _eventIDs.Keys)
                        {
                            FlushAlarmsGrid(eventSummarizerView, _eventIDs[eventSummarizerView]);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Error("Announciator: CMGetAlertShort failed. (Event Viewer, FlushAlarms)");
                        Logger.LogException(LogLevel.Error, "Announciator: CMGetAlertShort failed. (Event Viewer, FlushAlarms)", ex);
                    }
                    finally
                    {
                        Logger.Debug("Flush:  Clearning batches: count: " + _eventIDs.Count());
                        // Runs even if a grid flush throws, so the batched ids are dropped rather
                        // than retried on the next flush.
                        _eventIDs.Clear();
                    }

                    Logger.Debug("Flush: Flushed.");
                }
                finally
                {
                    if (lockTaken)
                        System.Threading.Monitor.Exit(lockObj);
                }
        }

        /// <summary>
        /// Per grid, all inserts go out first, then updates, then deletes.
        /// </summary>
        private void FlushAlarmsGrid(string gridId, EventIDList allEvents)
        {
            FlushAlarmsGridEventAll(gridId, allEvents, EventType.Inserted, allEvents.Inserted);
            FlushAlarmsGridEventAll(gridId, allEvents, EventType.Updated, allEvents.Updated);
            FlushAlarmsGridEventAll(gridId, allEvents, EventType.Deleted, allEvents.Deleted);
        }

        private void FlushAlarmsGridEventAll(string gridId, EventIDList allEvents, EventType eventType, List<uint> events)
        {
            // The try/catch sits per alert so one failing fetch or publish does not stop the
            // remaining ids of the list.
            foreach (uint alertId in events)
            {
                try
                {
                    FlushAlarmsGridEventSingle(gridId, allEvents, eventType, alertId);
                }
                catch (Exception ex)
                {
                    Logger.LogException(LogLevel.Error, "Event Viewer: flushing alert " + alertId + " for grid " + gridId + " failed. (FlushAlarmsGridEventAll)", ex);
                }
            }
        }

        /// <summary>
        /// Inserts and updates fetch the current alert. Deletes send only the id with the marker
        /// "Deleted" and do no fetch. Every outcome that reaches the publish step sends exactly one
        /// message for this alert.
        /// </summary>
        private void FlushAlarmsGridEventSingle(string gridId, EventIDList allEvents, EventType eventType, uint alertId)
        {
            var filterCustomGrid = allEvents.FilterCustomGrid;

            Dictionary<string, string> rowDict = new Dictionary<string, string>();

            switch (eventType)
            {
                case EventType.Inserted:
                    {
                        // Get Row
                        var getRow = GetRow(alertId, filterCustomGrid);
                        var getResult = getRow.Item1;
                        // A failed fetch ends this alert silently here; GetRow has already logged
                        // the failure.
                        if (getResult.IsSuccessful == false)
                            return;
                        CmAlertShort alert = getRow.Item2;
                        var vfiLrmFlat = getRow.Item3;

                        // Filter Alert
                        var eventSummaryAlarmFilter = allEvents.EventSummaryAlarmFilter;
                        // An inserted alert that does not match the grid's alarm filter is never
                        // shown, so nothing is published for it.
                        if (eventSummaryAlarmFilter.Status.IsMatch(alert, eventSummaryAlarmFilter) == false)
                        {
                            return;
                        }

                        // Add to Dict
                        rowDict.Add(vfiLrmFlat.InternalIdentifier, BOUtil.Serialize(vfiLrmFlat));

                    }
                    break;
                case EventType.Updated:
                    {
                        // Get Row
                        var getRow = GetRow(alertId, filterCustomGrid);
                        var getResult = getRow.Item1;
                        if (getResult.IsSuccessful == false)
                            return;
                        CmAlertShort alert = getRow.Item2;
                        var vfiLrmFlat = getRow.Item3;

                        // Filter Alert
                        var eventSummaryAlarmFilter = allEvents.EventSummaryAlarmFilter;
                        if (eventSummaryAlarmFilter.Status.IsMatch(alert, eventSummaryAlarmFilter) == false)
                        {
                            // A modified alert that no longer matches is sent as a delete. Its
                            // full row is still used, so the grid can remove the row keyed by the
                            // same id. For example, an alert that leaves the filter's status set
                            // is re-classified this way.
                            eventType = EventType.Deleted;
                        }

                        // Add to Dict
                        rowDict.Add(vfiLrmFlat.InternalIdentifier, BOUtil.Serialize(vfiLrmFlat));
                    }
                    break;
                case EventType.Deleted:
                    {
                        // Add to Dict
                        rowDict.Add(alertId.ToString(), "Deleted");
                    }
                    break;
                default:
                    Logger.Error("CMAlarmServiceCallBack->GetMessage: EventType " + eventType + " not supported.");
                    return;
            }


            #region format

            // Format
            DateTime dt = DateTime.Now;
            // Formats the single-entry dictionary for the grid and event type. The elapsed time is
            // only traced.
            string formattedRows = BLLCustomGridManager.GetManager().LiveEventsRowFormatting(filterCustomGrid, eventType, rowDict);
            TimeSpan diff = DateTime.Now - dt;
            Logger.Trace(string.Format("diff_LiveEventsRowFormatting: {0} ms", diff.TotalMilliseconds));

            #endregion

            #region publish

            // Count() here counts the characters of the string. A null or empty result sends a
            // LiveEventsError notice to the grid instance instead of rows.
            if (formattedRows != null && formattedRows.Count() > 0)
            {
                // Publish
                ServiceConnection<IPublisher>.Use(fn =>
                {
                    // Convert.ToInt32 throws if CustomGridInstanceID does not convert. The
                    // per-alert catch in FlushAlarmsGridEventAll then logs it.
                    fn.Publish(
                                -830,
                                Convert.ToInt32(filterCustomGrid.CustomGridInstanceID),
                                null,
                                eventType,
                                formattedRows
                            );
                });
            }
            else
            {
                // Error
                ServiceConnection<IPublisher>.Use(fn =>
                {
                    fn.Publish(
                                -830,    // Msg Type: -830
                                Convert.ToInt32(filterCustomGrid.CustomGridInstanceID),   // CustomGridInstanceID
                                null,
                                EventType.LiveEventsError,                   // EventType
                                "Live events error. You may not receive live events."   // Payload (i.e. error message)
                            );
                });
            }
            #endregion

        }

        /// <summary>
        /// Item1 reports the fetch result. On failure Item2 and Item3 are defaults, so callers must
        /// check Item1 before using them.
        /// </summary>
        private Tuple<ResultInfo, CmAlertShort, VfiLrmFlat> GetRow(uint alertId, FilterCustomGrid filterCustomGrid)
        {
            CmAlertShort alert = default(CmAlertShort);

            ResultInfo info = ServiceConnection<ILantaRelAlarmService>
                .Use(fn => fn.CMGetAlertShort(alertId, out alert));

            if (info.IsSuccessful == false)
            {
                Logger.Error("Announciator: CMGetAlertShort failed. (Event Viewer, Callback)");
                ServiceConnection<ILantaRelGeneralService>
                    .Use(fn => fn.LogInCM("GetMessage: Announciator: CMGetAlertShort failed. (Event Viewer, Callback)", false));
                return Tuple.Create<ResultInfo, CmAlertShort, VfiLrmFlat>(info, default(CmAlertShort), default(VfiLrmFlat));
            }

            // Times are converted using the grid's own time zone name.
            VfiLrmFlat row = VfiLrmFlat.ConvertFrom(alert, filterCustomGrid.TimeZoneName);
            row.EventId = alertId;
            row.State = alert.StateIcon();
            // Rows built here are always marked Online.
            row.IsOnlineOrOffline = EventSummaryAlarmFilterOnline.Online;
            // The key is the alert id as a string. This is the same key the delete path uses, so
            // inserts, updates and deletes for one alert address the same row.
            row.InternalIdentifier = alertId.ToString();

            row.RequiresSignIn = alert.RequiresSignIn();
            row.RequiresComment = alert.RequiresComment();
            row.RequiresClass = alert.m_Attr.AckClass;
            row.ResponseClassIsSet = false;
            // Keeps only the low 16 bits of the class. For example, 0x00030005 becomes 5.
            row.ResponseClass = alert.m_ulClass & 0xffff;

            return Tuple.Create<ResultInfo, CmAlertShort, VfiLrmFlat>(info, alert, row);
        }

        /// <summary>
        /// Only the insert, modify and delete message types map explicitly. Every other type
        /// becomes Updated.
        /// </summary>
        private EventType GetEventType(CmMsgType cmMsgType)
        {
            EventType eventType;

            switch (cmMsgType)
            {
                case CmMsgType.ALM_INSERTED:
                    eventType = EventType.Inserted;
                    break;
                case CmMsgType.ALM_MODIFIED:
                    eventType = EventType.Updated;
                    break;
                case CmMsgType.ALM_DELETED:
                    eventType = EventType.Deleted;
                    break;
                default:
                    eventType = EventType.Updated;
                    break;
            }

            return eventType;
        }
        
    }
}
