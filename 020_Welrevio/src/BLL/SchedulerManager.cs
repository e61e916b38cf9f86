/*
 * Picks a time scheduler for a tag from its driver name. Dummy, BACnet, ZP2400 and ZP3600 drivers
 * each have their own branch, and any other name gets an error scheduler. BACnet schedules come
 * from the Schedule objects that refer to the tag. ZP3600 schedules come from an in-memory map of
 * address strings to GUIDs that RefreshZ3600GuidCache loads from the ZP3600 database. The refresh
 * must run before lookups, and the map is shared under a single lock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Reflection;
using Welrevio.BO.Driver;
using Welrevio.BO.PlcObject;
using Welrevio.BO.Session;
using Welrevio.BO.Tag;
using Welrevio.CMAbstractionLayer;

namespace Welrevio.BLL
{
    public partial class SchedulerManager
    {
        private static string MODULE = "BLL.SchedulerManager";
        private static readonly SchedulerManager _instance = new SchedulerManager();

        /// <summary>
        /// The shortest time between two reloads of the ZP3600 cache: 15 seconds.
        /// </summary>
        private readonly TimeSpan _zp3600RefreshDelay = new TimeSpan(0, 0, 15);
        /// <summary>
        /// Starts at MinValue so the first refresh call always loads.
        /// </summary>
        private DateTime _zp3600LastRefresh = DateTime.MinValue;
        /// <summary>
        /// Stays null until the first refresh. The refresh replaces it with a new dictionary each
        /// time.
        /// </summary>
        private Dictionary<string, Guid> _zp3600GuidList = null;
        private static object _zp3600LockObject = new object();

        public static SchedulerManager GetManager()
        {
            return _instance;
        }

        public TimeScheduler GetTimeScheduler(Session session, string driverName, TagName tagName, TagAddress address, DeviceObject tagStatus)
        {
            Log.GetInstance().LogTrace(session, MODULE, MethodInfo.GetCurrentMethod().Name);

            var ts = TimeScheduler.Empty;
            // Driver names are matched without regard to case by upper-casing them first.
            switch (driverName.ToUpper())
            {
                case "VPIWNDUM":
                    {
                        ts = new DummyTimeScheduler();
                        break;
                    }
                case "VPIWNBCN":
                    {
                        ts = PopulateBacNetTimeScheduler(session, tagStatus);
                        break;
                    }
                case "VPIWNS24":
                    {
                        PopulateZp2400TimeScheduler(session, ref ts, tagName, address);
                        break;
                    }
                case "VPIWNS36":
                    {
                        PopulateZp3600TimeScheduler(session, ref ts, tagName);
                        break;
                    }
                default:
                    {
                        ts = new ErrorTimeScheduler("Driver not recognised");
                        break;
                    }
            }
            return ts;
        }

        public TimeScheduler PopulateBacNetTimeScheduler(Session session, DeviceObject tagStatus)
        {
            Log.GetInstance().LogTrace(session, MODULE, MethodInfo.GetCurrentMethod().Name);

            // A tag with no referring objects has no schedule.
            if (tagStatus.referers.Length == 0)
            {
                return TimeScheduler.Empty;
            }

            // Only referers whose type is a BACnet Schedule object count. The first one is used,
            // and any others are ignored.
            var enumerableBacNetObjId = from objId in tagStatus.referers
                                        where (objId.Type == (int)BacstacObjectType.OBJ_SCHEDULE)
                                        select objId;
            if (enumerableBacNetObjId.Count() == 0)
            {
                return TimeScheduler.Empty;
            }
            var timeScheduler = new BacNetTimeScheduler()
            {
                Device = tagStatus.DeviceInstance,
                Schedule = enumerableBacNetObjId.First().Instance
            };
            return timeScheduler;
        }

        public void RefreshZ3600GuidCache(Session session)
        {
            Log.GetInstance().LogTrace(session, MODULE, MethodInfo.GetCurrentMethod().Name);

            // This throttle check runs before taking the lock, so calls within 15 seconds of the
            // last load return at once.
            if (DateTime.Now - _zp3600LastRefresh < _zp3600RefreshDelay)
                return;

            lock (_zp3600LockObject)
            {
                // A fresh dictionary is built on every reload, so entries removed from the
                // database also disappear from the cache.
                _zp3600GuidList = new Dictionary<string, Guid>();
                try
                {
                    string zp3600ConnectionString = Config.GetConnectionStringZp3600DbAddress(session, CMAPI.Instance.Hook);
                    using (var cn = new OleDbConnection(zp3600ConnectionString))
                    using (var cmd = cn.CreateCommand())
                    {
                        cmd.CommandText = string.Format("SELECT guidID, strHAAdd FROM AddressList;");
                        cn.Open();
                        var reader = cmd.ExecuteReader(CommandBehavior.SingleResult);
                        using (reader)
                        {
                            while (reader.Read())
                            {
                                // Maps the address text (column 1, strHAAdd) to its GUID (column
                                // 0, guidID). A duplicate address makes Add throw, which sends
                                // control to the catch block.
                                _zp3600GuidList.Add(reader.GetString(1), reader.GetGuid(0));
                            }
                        }
                    }
                    _zp3600LastRefresh = DateTime.Now;
                }
                catch (Exception ex)
                {
                    Log.GetInstance().LogException(session, MODULE, ex);
                    _zp3600GuidList.Clear();
                    // After a failure, the cache is left empty and the timestamp is still set. The
                    // load is therefore not retried for another 15 seconds, and ZP3600 tags get no
                    // schedule until then.
                    _zp3600LastRefresh = DateTime.Now;
                }
            }
        }

        private void PopulateZp3600TimeScheduler(Session session, ref TimeScheduler ts, TagName tagName)
        {
            Log.GetInstance().LogTrace(session, MODULE, MethodInfo.GetCurrentMethod().Name);

            lock (_zp3600LockObject)
            {
                var ts36 = new Zp3600TimeScheduler();
                try
                {
                    // Lookup is by tag name. If RefreshZ3600GuidCache has never run, the
                    // dictionary is null, and the exception is logged and turned into Empty.
                    if (!_zp3600GuidList.ContainsKey(tagName.Name))
                    {
                        /// because the guids in the DB can be valid for a lot more tags than there are currently in the database 
                        //// this should not generate an error.
                        ts = TimeScheduler.Empty;
                        return;
                    }
                    ts36.Guid = this._zp3600GuidList[tagName.Name];
                    ts = ts36;
                }
                catch (Exception ex)
                {
                    Log.GetInstance().LogException(session, MODULE, ex);
                    ts = TimeScheduler.Empty;
                }
            }
        }


    }
}
