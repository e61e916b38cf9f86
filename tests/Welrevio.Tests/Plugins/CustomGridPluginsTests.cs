/*
 * Checks that the custom-grid catalog resolves its three function plugins, and follows the event
 * viewer's alarm callback through to published live events. The callback tests host
 * PublishedEvents as the IPublisher service and put a grid into MemoryCache.Default under the key
 * that the serialized filter leads back to. They then feed alarm messages to
 * CMAlarmServiceCallback and poll the recorder. Each publication is reduced to a sortable
 * "instance event grid rows" string. The second test also hosts LantaRelAlarmService, starts and
 * ends real alarms, and expects one insert and one delete. Both finally blocks clear the Singleton
 * instances and close the hosts.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Caching;
using System.ServiceModel;
using System.Threading;
using Newtonsoft.Json.Linq;
using Welrevio.BLLCustomGrid;
using Welrevio.BO;
using Welrevio.BO.Apps.EventSummary;
using Welrevio.BO.CMDefinitions;
using Welrevio.BO.CustomGrids;
using Welrevio.BO.Interfaces;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Util;
using Welrevio.CGPlugins.EventViewer;
using Welrevio.LANTAREL;
using ZalmeTor;
using Xunit;

namespace Welrevio.Tests.Plugins
{
    public class CustomGridPluginsTests
    {
        [Fact]
        public void CustomGridCatalogFindsTheThreePluginsByName()
        {
            BLLCustomGridManager manager = BLLCustomGridManager.GetManager();

            // The null-conditional makes an unknown plugin name compare as null instead of
            // throwing.
            Assert.Equal("Welrevio.CGPlugins.Billing.Billing", manager.GetFunctionPlugin("CalculateBill")?.GetType().FullName);
            Assert.Equal("Welrevio.CGPlugins.EventLog.EventLog", manager.GetFunctionPlugin("EventLog")?.GetType().FullName);
            Assert.Equal("Welrevio.CGPlugins.EventViewer.EventViewer", manager.GetFunctionPlugin("EventViewer")?.GetType().FullName);
        }

        /// <summary>The Publisher service end the callback publishes live events to (what the grid's web client would receive).</summary>
        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
        private class PublishedEvents : IPublisher
        {
            /// <summary>
            /// Each publication is stored as (arrival time, type ID, instance ID, event type,
            /// JSON). The queue is concurrent because the service runs with
            /// ConcurrencyMode.Multiple.
            /// </summary>
            public readonly ConcurrentQueue<Tuple<DateTime, int?, int?, EventType, string>> Received = new ConcurrentQueue<Tuple<DateTime, int?, int?, EventType, string>>();

            public void Publish(int? objectTypeID, int? objectInstanceID, int? propertyDefinitionID, EventType eventType, string jsonData = "")
            {
                // The arrival time is what the delay assertion compares with the send time.
                Received.Enqueue(Tuple.Create(DateTime.UtcNow, objectTypeID, objectInstanceID, eventType, jsonData));
            }

            public void PublishFromCM(string objectType, uint? id, string timeZoneName, EventType eventType)
            {
            }
        }

        /// <summary>
        /// Polls every 50 ms, for at most 20 s, until count publications have arrived, then waits
        /// 300 ms more so that extra publications also get counted.
        /// </summary>
        private static List<string> WaitForPublications(PublishedEvents published, int count)
        {
            DateTime until = DateTime.UtcNow.AddSeconds(20);
            while (published.Received.Count < count && DateTime.UtcNow < until)
            {
                Thread.Sleep(50);
            }
            Thread.Sleep(300);
            // For example, a delete for instance 11 whose RawData holds RowId 5 marked Deleted
            // becomes "11 delete grid11 5 deleted". Sorting makes the result independent of
            // arrival order.
            return published.Received.Select(p => p.Item3 + " " + (p.Item4 == EventType.Inserted ? "insert" : p.Item4 == EventType.Deleted ? "delete" : p.Item4.ToString()) + " " + (string)JObject.Parse(p.Item5)["GridId"] + " "
                + string.Join(",", JObject.Parse(p.Item5)["RawData"].Select(r => (string)r["RowId"] + ((bool)r["Deleted"] ? " deleted" : string.Empty)))).OrderBy(x => x).ToList();
        }

        /// <summary>The parameters the event viewer requests its alarm messages with.</summary>
        private static Dictionary<string, string> RequestParameters(FilterCustomGrid grid, EventSummaryAlarmFilter filter)
        {
            // The grid and the filter are serialized under the names the callback reads them back
            // by.
            return new Dictionary<string, string>
            {
                { "filterCustomGrid", BOUtil.Serialize(grid) },
                { "EventSummaryAlarmFilter", BOUtil.Serialize(filter) },
            };
        }

        private static CmMsgAlert AlarmMessage(CmMsgType type, uint alertId, FilterCustomGrid grid)
        {
            return new CmMsgAlert { type = type, AlertId = alertId, CustomsParameters = RequestParameters(grid, new EventSummaryAlarmFilter()) };
        }

        /// <summary>An event summary grid as EvaluateCustomGrid leaves it in the custom-grid cache, showing the given alerts.</summary>
        private static FilterCustomGrid CachedEventGrid(int customGridInstanceID, params uint[] alertIds)
        {
            // A fresh ControlID per call gives each cached grid its own cache key.
            FilterCustomGrid filter = new FilterCustomGrid
            {
                CustomGridInstanceID = customGridInstanceID,
                ControlID = Guid.NewGuid(),
                GridID = "grid" + customGridInstanceID,
                LanguageId = 1,
            };

            // A single "Text" column, with one row per alert ID; each row's RawValue holds an
            // empty string and then the ID twice.
            CustomGrid grid = new CustomGrid
            {
                Columns = new List<CustomGridColumn> { new CustomGridColumn { ID = 1, Name = "Text" } },
                CustomGridRowsModel = new List<CustomGridRowsModel>
                {
                    new CustomGridRowsModel { CustomGridCellsData = new List<CustomGridCellsData> { new CustomGridCellsData { ColumnModel = 1, PropertyFromReturnedType = "Text" } } },
                },
                CustomGridCustomizableParameters = new CustomGridCustomizableParameters(),
                Rows = alertIds.Select(id => new CustomGridRow { RawValue = new List<object> { string.Empty, id.ToString(), id.ToString() } }).ToList(),
            };

            // The key is built from the same instance ID, language, ControlID and GridID that the
            // filter carries, so the callback can reach this grid from the serialized filter.
            CacheKey key = new CacheKey(CommonSystemTypesID.CustomGrid, customGridInstanceID, filter.LanguageId, false, new List<string> { filter.ControlID.ToString(), filter.GridID });
            // The policy sets no expiry, so the grid stays in the process-wide cache after the
            // test.
            MemoryCache.Default.Set(key.Key, grid, new CacheItemPolicy());
            return filter;
        }

        [Fact]
        public void EventViewerCallbackBuffersAlertIdsPerGridAndPublishesThemAfterTheDelay()
        {
            PublishedEvents published = new PublishedEvents();
            ServiceHost host = HttpHost.Serve<IPublisher>(published);
            try
            {
                FilterCustomGrid gridA = CachedEventGrid(11, 5, 6);
                FilterCustomGrid gridB = CachedEventGrid(22, 7);

                CMAlarmServiceCallback callback = new CMAlarmServiceCallback();
                DateTime sent = DateTime.UtcNow;
                // Five messages: alert 5 twice on grid A, alert 7 on grid B, alert 6 on grid A,
                // and one acknowledgement.
                callback.GetMessage(AlarmMessage(CmMsgType.ALM_DELETED, 5, gridA));
                callback.GetMessage(AlarmMessage(CmMsgType.ALM_DELETED, 7, gridB));
                callback.GetMessage(AlarmMessage(CmMsgType.ALM_DELETED, 5, gridA));
                callback.GetMessage(AlarmMessage(CmMsgType.ALM_DELETED, 6, gridA));
                // alarm acknowledgements are not live-event rows
                callback.GetMessage(AlarmMessage(CmMsgType.ALM_ACK, 6, gridA));

                // Nothing is published while GetMessage runs; the IDs are only buffered.
                Assert.Empty(published.Received);
                List<string> rows = WaitForPublications(published, 3);

                // one publication per alert id, the repeated id 5 once, each on its own grid
                Assert.Equal(new[] { "11 delete grid11 5 deleted", "11 delete grid11 6 deleted", "22 delete grid22 7 deleted" }, rows);
                // Every publication carries -830 as its object type ID.
                Assert.All(published.Received, p => Assert.Equal(-830, p.Item2));
                // the batch is flushed after LiveEventBufferDelay (1000 ms), not as each message comes
                Assert.All(published.Received, p => Assert.True((p.Item1 - sent).TotalMilliseconds >= 900, "published after " + (p.Item1 - sent).TotalMilliseconds + " ms"));
            }
            finally
            {
                // Cleared together with closing the host.
                Singleton<IPublisher>.Instance = default(IPublisher);
                host.Close();
            }
        }

        [Fact]
        public void EventViewerCallbackRereadsBufferedAlarmsAndDropsTheOnesNoLongerMatchingTheFilter()
        {
            PublishedEvents published = new PublishedEvents();
            ServiceHost publisher = HttpHost.Serve<IPublisher>(published);
            ServiceHost cmAlarms = HttpHost.Serve<ILantaRelAlarmService>(typeof(LantaRelAlarmService));
            uint handle = 0;
            try
            {
                LantaRelAlarmService alarms = new LantaRelAlarmService();
                uint shown, started;
                // shown receives the ID the service gives the new alarm.
                alarms.CMStartAlarm(new CmStartAlarm { Family = "EventViewerPump", Text = "Pump overload" }, out shown);
                FilterCustomGrid grid = CachedEventGrid(33, shown);
                // the event summary shows the alarms that have not ended
                EventSummaryAlarmFilter filter = EventSummaryAlarmFilter.CreateNewWithDefaultValues(33);
                filter.Status.EndedEvents = EventSummaryAlarmFilterStatusType.EXCLUDE;

                List<uint> current = new List<uint>();
                // The callback is registered for the family's alarms. current is filled with the
                // IDs that match now, and handle receives the request, which the finally block
                // releases.
                Assert.True(Alarm.CMRequestAlarmMessageByFilters(new CMAlarmServiceCallback(), new List<AlarmSvrFilter> { new AlarmSvrFilter { m_szFamily = "EventViewerPump" } },
                    100, ref handle, current, RequestParameters(grid, filter), 5).IsSuccessful);
                Assert.Equal(new[] { shown }, current);

                // A second alarm starts and the first is stamped CM_END_ALERT. The ended one
                // leaves the filter as a delete, and the new one arrives as an insert, without "
                // deleted" on its row.
                alarms.CMStartAlarm(new CmStartAlarm { Family = "EventViewerPump", Text = "Pump dry run" }, out started);
                alarms.CMStampAlarm(new List<uint> { shown }, (ushort)CmMsgAlert.AlarmCauseFlags.CM_END_ALERT, 0, 0, "operator1");

                Assert.Equal(new[] { "33 delete grid33 " + shown + " deleted", "33 insert grid33 " + started }, WaitForPublications(published, 2));
                string insertedRow = published.Received.Single(p => p.Item4 == EventType.Inserted).Item5;
                // The inserted row is read again from the alarm service, so its value contains the
                // new alarm's text.
                Assert.Contains("Pump dry run", JObject.Parse(insertedRow)["RawData"][0]["Value"].ToString());
            }
            finally
            {
                // If the request never got a handle, this is called with 0.
                Alarm.CMUnrequestAlarmMessageByFilters(handle);
                Singleton<IPublisher>.Instance = default(IPublisher);
                Singleton<ILantaRelAlarmService>.Instance = default(ILantaRelAlarmService);
                publisher.Close();
                cmAlarms.Close();
            }
        }
    }
}
