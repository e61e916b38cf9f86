/*
 * Builds the list of PLC objects shown in the object interface and reads live BACnet status for a
 * set of tags. GetObjectList pages through tag IDs that match the filters and turns each ID into a
 * PlcObjectInfo with its driver name. A second pass over the gathered objects sets each object's
 * type and time scheduler through SchedulerManager, then logs timing totals and per-object
 * averages. GetBACnetProperties works from given network tag IDs instead: it reads their status
 * through DriverManager and maps status flags and schedule references onto new PlcObject
 * instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Welrevio.BO.Tag;
using Welrevio.CMAbstractionLayer;
using Welrevio.BO.PlcObject;
using Welrevio.BO.Session;
using Welrevio.BO.Security;
using Welrevio.BO.Driver;
using Welrevio.BO.Network;

namespace Welrevio.BLL
{
    class PlcObjectManager
    {
        private static string MODULE = "BLL.PlcObjectManager";
        /// <summary>
        /// The one shared instance that GetManager returns. The class keeps no per-call state, so
        /// every caller can use it.
        /// </summary>
        private static readonly PlcObjectManager _instance = new PlcObjectManager();

        public static PlcObjectManager GetManager()
        {
            return PlcObjectManager._instance;
        }

        public void DiagLogProfile(string message, TimeSpan dateTime)
        {
        }

        /// <summary>
        /// Retrieves a list of plcobjects from the database and enhances with with information from the drivers.
        /// </summary>
        /// <param name="session">A valid session for retrieving the tags from the database.</param>
        /// <param name="tagFilterDefinitions">A list containing the definitions of the filters to pass to the drivers.</param>
        /// <returns>
        /// A list of <see cref="Welrevio.BO.PlcObject.PlcObject"/> taken from the database.</returns>
        public List<PlcObject> GetObjectList(Session session, int tabId, List<TagFilterDefinition> tagFilterDefinitions, uint batchStart = 0, uint tagCount = 1000)
        {
            Log.GetInstance().LogTrace(session, MODULE, MethodInfo.GetCurrentMethod().Name);
            SessionManager.GetManager().DemandPermission(session, Permission.ViewObjectInterface);
            
            var dateTime = DateTime.Now;
            // Only the first page of a paged request (batchStart 0) refreshes the ZP3600 GUID
            // cache. Later pages reuse it, and the cache throttles itself anyway.
            if (batchStart == 0)
            {
                SchedulerManager.GetManager().RefreshZ3600GuidCache(session);
            }
            TimeSpan differenceDateTime = DateTime.Now - dateTime;
            DiagLogProfile("RefreshZ3600GuidCache. ", differenceDateTime);

            var differenceTime = DateTime.Now;
            var user = SessionManager.GetManager().GetUser(session);

            //Default filter for getting non system tags
            var tagFilterDefinitionList = new List<TagFilterDefinition>
                                          	{
                                          		TagFilterDefinition.DefaultFilter
                                          	};
            DiagLogProfile("A1. ", DateTime.Now - dateTime);
            // Maps a Vpi to its driver. Both passes below look up each object's TagSource.Vpi in
            // this map.
            var driverList = DriverAL.GetDrivers(session, CMAPI.Instance.Hook);
            var stationsList = NetworkAL.GetStationList(session, CMAPI.Instance.Hook);
            DiagLogProfile("A2. ", DateTime.Now - dateTime);

            // The object configuration for tabId is passed to every PlcObjectAL.GetObject call in
            // the loop.
            var cfg = PlcObjectConfigurationManager.GetManager().GetObjectInstance(session, tabId);
            DiagLogProfile("A3. ", DateTime.Now - dateTime);

            // The tag query gets the default non-system filter followed by the caller's filters.
            // The per-object GetObject call below gets only the caller's own list.
            tagFilterDefinitionList.AddRange(tagFilterDefinitions);
            var plcObjectInfoList = new List<PlcObjectInfo>();

            DateTime plcObjectInfoListStopWatch = DateTime.Now;

            DiagLogProfile("A4. ", DateTime.Now - dateTime);


            // Caps the number of non-empty batches so a query that never ends cannot spin forever.
            // Once the counter falls below zero, a CMException aborts the whole call.
            int watchdog = 0xFF38;
            while (true)
            {
                // Asks for up to tagCount IDs starting at batchStart. An empty batch means the
                // filters have no more matches.
                var bacNetTagIds = TagAL.GetTagIdByNetFilter(session, CMAPI.Instance.Hook, tagFilterDefinitionList, batchStart, tagCount);
                if (bacNetTagIds.Count == 0)
                    break;
                DiagLogProfile(" B1. ", DateTime.Now - dateTime);

                if (watchdog-- < 0)
                    throw new CMException("Too many loops");

                // The next page resumes one past the last ID returned. For example, a batch of 5,
                // 9, 12 makes the next query start at 13.
                batchStart = bacNetTagIds.Last() + 1;
                foreach (var tagId in bacNetTagIds)
                {
                    DiagLogProfile(" B2. ", DateTime.Now - dateTime);

                    var plcObjectInfo = PlcObjectAL.GetObject(session, CMAPI.Instance.Hook, tagId, cfg, tagFilterDefinitions);
                    DiagLogProfile(" B3. ", DateTime.Now - dateTime);

                    // Tags for which GetObject returns Empty are skipped and do not count toward
                    // tagCount.
                    if (plcObjectInfo != PlcObjectInfo.Empty)
                    {
                        plcObjectInfoList.Add(plcObjectInfo);
                        // A Vpi of -1, or one not in the driver map, leaves DriverName empty
                        // instead of throwing on the lookup.
                        if (plcObjectInfo.TagSource.Vpi > -1 && driverList.ContainsKey(plcObjectInfo.TagSource.Vpi))
                        {
                            plcObjectInfo.PlcObject.DriverName = driverList[plcObjectInfo.TagSource.Vpi].DriverName;
                        }
                        else
                        {
                            plcObjectInfo.PlcObject.DriverName = string.Empty;
                        }
                    }
                }
                DiagLogProfile(" B3. ", DateTime.Now - dateTime);

                // tagCount is both the page size and the target. The whole batch is added before
                // this check, so the result can go past it: with tagCount 1000, keeping 600 and
                // then 700 returns 1300 objects.
                if (plcObjectInfoList.Count >= tagCount)
                    break;
            }
            DiagLogProfile("A5. ", DateTime.Now - dateTime);
            var getNetIdFilterFinish = DateTime.Now - plcObjectInfoListStopWatch;

            Log.GetInstance().LogDebug(session, MODULE, string.Format("bacNetTagIds"));

            var localStation = NetworkAL.GetLocalStationId(session, CMAPI.Instance.Hook);
            var plcObjectManagerTotalStopWatch = DateTime.Now;
            var schedulerTotalTimeSpan = new TimeSpan();


            for (int i = 0; i < plcObjectInfoList.Count; i++)
            {
                var plcObjectInfo = plcObjectInfoList[i];
                // Objects whose Vpi has no driver get an error scheduler. Their alarm flags and
                // Type are not set in this pass.
                if (driverList.ContainsKey(plcObjectInfo.TagSource.Vpi))
                {
                    var driverName = driverList[plcObjectInfo.TagSource.Vpi].DriverName;
                    // No live device status is read here. DeviceObject.Empty is passed to both
                    // address parsing and scheduler lookup.
                    var tagStatus = DeviceObject.Empty;
                    {
                        // The alarm, fault, override and out-of-service flags are reset to false
                        // here. This list path does not read them from the device.
                        plcObjectInfo.PlcObject.InAlarm = false;
                        plcObjectInfo.PlcObject.InFault = false;
                        plcObjectInfo.PlcObject.Overridden = false;
                        plcObjectInfo.PlcObject.OOS = false;

                        var address = TagAddress.GetTagAddress(driverName, plcObjectInfo.TagSource.Address, tagStatus);
                        plcObjectInfo.PlcObject.Type = address.PlcObjectType;

                        // Scheduler time is summed over all objects so that an average per object
                        // can be logged below.
                        var timeSchedulerStartDateTime = DateTime.Now;
                        plcObjectInfo.PlcObject.Schedule = SchedulerManager.GetManager().GetTimeScheduler(session, driverName, plcObjectInfo.TagName, address, tagStatus);
                        schedulerTotalTimeSpan += DateTime.Now - timeSchedulerStartDateTime;
                    }
                }
                else
                {
                    plcObjectInfo.PlcObject.Schedule = new ErrorTimeScheduler("Could not find driver");
                }
            }

            DiagLogProfile("A6. ", DateTime.Now - dateTime);

            var driversTotalDateTime = DateTime.Now - plcObjectManagerTotalStopWatch;

            var plcObjectList = plcObjectInfoList.Select(q => q.PlcObject).ToList();

            TimeSpan differenceTotalDateTime = DateTime.Now - differenceTime;


            Log.GetInstance().LogProfile("procEnd", differenceTotalDateTime);
            Log.GetInstance().LogProfile(" getNetIdFilterEnd", getNetIdFilterFinish);
            Log.GetInstance().LogProfile(" driversTotal", driversTotalDateTime);

            var driversAvgDateTime = driversTotalDateTime;
            // Guards against dividing by zero when no objects were found. Integer tick division
            // means, for example, 10 ms over 4 objects logs 2.5 ms.
            if (plcObjectInfoList.Count > 0)
            {
                driversAvgDateTime = new TimeSpan(driversTotalDateTime.Ticks / plcObjectInfoList.Count);
            }
            Log.GetInstance().LogProfile(" driversAvg", driversAvgDateTime);


            Log.GetInstance().LogProfile("  schedulerTotal", schedulerTotalTimeSpan);
            var shedulerAvgTimeSpan = schedulerTotalTimeSpan;
            if (plcObjectInfoList.Count > 0)
            {
                shedulerAvgTimeSpan = new TimeSpan(schedulerTotalTimeSpan.Ticks / plcObjectInfoList.Count);
            }
            Log.GetInstance().LogProfile("  schedulerAvg", shedulerAvgTimeSpan);


            Log.GetInstance().LogDebug(session, MODULE, " Total Objects: ", plcObjectInfoList.Count);
            return plcObjectList;
        }

        /// <summary>
        /// Returns one PlcObject per status entry that the driver layer returns, not per requested
        /// ID. An ID with no status entry produces no object, and the order follows the returned
        /// dictionary.
        /// </summary>
        public List<PlcObject> GetBACnetProperties(Session session, List<uint> tagIdList)
        {
            Log.GetInstance().LogTrace(session, MODULE, MethodInfo.GetCurrentMethod().Name);
            DateTime stopWatch = DateTime.Now;

            List<Station> stationsList = NetworkAL.GetStationList(session, CMAPI.Instance.Hook);
            DateTime stopWatchGetStationList = DateTime.Now;

            List<KeyValuePair<int, int>> bacNetTagIds = new List<KeyValuePair<int, int>>();

            foreach(uint taId in tagIdList)
            {
                // Each network tag ID is split into its station ID and local tag ID, which is the
                // pair form ReadTagStatus takes.
                var bacNetTagId = (int)taId;
                var stationId = TagName.GetStationIDFromNetworkTagID(bacNetTagId);
                var localTagId = TagName.GetLocalTagIDFromNetworkTagID(bacNetTagId);
                bacNetTagIds.Add(new KeyValuePair<int, int>(stationId, localTagId));
            }

            Dictionary<long, DeviceObject> tagStatusList = new Dictionary<long, DeviceObject>();
            tagStatusList = DriverManager.GetManager().ReadTagStatus(session, stationsList, bacNetTagIds);
            var getBACnetTagStatusDifTime = DateTime.Now - stopWatchGetStationList;

            List<PlcObject> plcObjectList = new List<PlcObject>();
            foreach (KeyValuePair<long, DeviceObject> tagStatusEntry in tagStatusList)
            {
                var tagStatus = tagStatusEntry.Value;
                var plcObject = new PlcObject();
                // The dictionary key is cast back to the uint object ID. Name, station,
                // description and value stay empty, because only status is read here.
                plcObject.Id = (uint)tagStatusEntry.Key;
                plcObject.Station = string.Empty;
                plcObject.Name = string.Empty;
                plcObject.Description = string.Empty;
                plcObject.Value = string.Empty;
                plcObject.DriverName = string.Empty;
                plcObject.Offline = !tagStatus.online;
                // Without status flags, every flag is false and the schedule is an "offline" error
                // scheduler. Offline itself still follows the online field.
                if (tagStatus.StatusFlags == null)
                {
                    plcObject.InAlarm = false;
                    plcObject.InFault = false;
                    plcObject.Overridden = false;
                    plcObject.OOS = false;
                    plcObject.Trend = false;

                    plcObject.Schedule = new ErrorTimeScheduler("offline");
                }
                else
                {
                    // The flags are read in BACnet StatusFlags order: in-alarm, fault, overridden,
                    // out-of-service.
                    plcObject.InAlarm = tagStatus.StatusFlags[0];
                    plcObject.InFault = tagStatus.StatusFlags[1];
                    plcObject.Overridden = tagStatus.StatusFlags[2];
                    plcObject.OOS = tagStatus.StatusFlags[3];
                    plcObject.Trend = tagStatusEntry.Value.IsTrend();

                    var btAddress = new BacNetTagAddress();
                    btAddress.UpdateAddress(tagStatus);
                    plcObject.Type = btAddress.PlcObjectType;

                    DateTime stopWatchPopBacNetTS = DateTime.Now;
                    // The schedule comes from the first Schedule-type object that refers to this
                    // tag, if there is one.
                    plcObject.Schedule = SchedulerManager.GetManager().PopulateBacNetTimeScheduler(session, tagStatus);

                }
                plcObjectList.Add(plcObject);
            }
            TimeSpan differenceDateTime = DateTime.Now - stopWatch;

            Log.GetInstance().LogProfile("procEnd. GetBACnetProperties. ", differenceDateTime);

            return plcObjectList;
        }

    }
}
