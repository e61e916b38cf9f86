/*
 * Exposes a WCF service, exported through MEF as an IServiceWelrevio, that keeps alarms, images,
 * zones and alarm-zone links through the shared BLLManager, passing one fixed user GUID to each
 * Set and GetByFilters call. Inserts build an entity with ID -1 and hand it to Set, returning the
 * entity or its name on success and null otherwise. Lookups fetch entity sets with FilterBase
 * queries, sometimes narrowed by one property value, and join them in memory with LINQ. Because
 * RemoveAlarmZone finds links through the image's zones, it has to run before RemoveImageZone
 * deletes those zones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Welrevio.BO;
using Welrevio.BO.CMDefinitions;
using Welrevio.BO.Property;
using Welrevio.BO.Interfaces;
using Welrevio.BO.SystemTypes;
using System.ComponentModel.Composition;
using Welrevio.BLLCore;
using Welrevio.BO.Util;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Text.RegularExpressions;


namespace Welrevio.CmRensanixService
{
    /// <summary>
    /// MaxItemsInObjectGraph at Int32.MaxValue lifts the serializer's per-message object limit, so
    /// large list results are not rejected by it.
    /// </summary>
    [Export(typeof(IServiceWelrevio))]
    [ServiceBehavior(
       Namespace = "http://welrevio.com/services/",
       MaxItemsInObjectGraph = Int32.MaxValue
   )
   ]

    public class Cm2RensanixService : ICm2RensanixService, IServiceWelrevio
    {
        /// <summary>
        /// Static, so every service instance shares one manager obtained once when the type is
        /// initialised.
        /// </summary>
        internal static BLLManager BLLManager = BLLManager.GetManager();
        /// <summary>
        /// Passed as the user identity to every Set and GetByFilters call below.
        /// </summary>
        private Guid superUserGUID = new Guid("3C0CCFE9-844D-4D8C-81CE-CB22FAFDAFDD");

        public int Order { get { return 2; } }

        #region insert methods

        public string InsertAlarm(string alarmName)
        {
            CMAlarm alarm = new CMAlarm();
            // Every insert method sets ID to -1 before calling Set.
            alarm.ID = -1;
            alarm.Name = alarmName;
            var result = BLLManager.Set(alarm, superUserGUID);
            // Name is only the input echoed back, so the caller learns success or failure, with
            // null meaning Set reported failure.
            if (result.IsSuccessful)
                return alarm.Name;
            else
                return null;
        }

        public CMAlarmZone InsertAlarmZone(int alarmId, int zoneId)
        {
            CMAlarmZone alarmZone = new CMAlarmZone();
            alarmZone.ID = -1;
            alarmZone.AlarmId = alarmId;
            alarmZone.ZoneId = zoneId;
            // On success the same object handed to Set is returned.
            var result = BLLManager.Set(alarmZone, superUserGUID);
            if (result.IsSuccessful)
                return alarmZone;
            else
                return null;
        }

        public string InsertImage(string imageName)
        {
            CMImage image = new CMImage();
            image.ID = -1;
            image.Name = imageName;
            var result = BLLManager.Set(image, superUserGUID);
            if (result.IsSuccessful)
                return image.Name;
            else
                return null;
        }

        public CMZone InsertZone(int imageId, string zoneName)
        { 
            CMZone zone = new CMZone();
            zone.ID = -1;
            zone.ImageId = imageId;
            zone.Name = zoneName;

            var result = BLLManager.Set(zone, superUserGUID);
            if (result.IsSuccessful)
                return zone;
            else
                return null;
        }

        #endregion insert methods

        #region remove methods

        /// <summary>
        /// The argument is an image id: every alarm-zone link whose zone belongs to that image is
        /// deleted, found by first querying zones with Image equal to imageId and then filtering
        /// all links in memory.
        /// </summary>
        public void RemoveAlarmZone(int imageId)
        {
            // The same dictionary is passed by ref to each Delete, so it accumulates across the
            // loop and is discarded when the method returns.
            Dictionary<int, int> deletedObjects = new Dictionary<int, int>();

            FilterBase filter = new FilterBase
            {
                CommonSystemTypesID = (CommonSystemTypesID)(int)(CommonSystemTypesID.CMZone),
                PropertyId = (int)CMSystemPropertyDefinitionsID.Image,
                PropertyValue = imageId.ToString()
            };

            var result = BLLManager.GetByFilters(superUserGUID, filter);
            // If the image has no zones this list is empty and nothing is deleted.
            var zoneIds = result.ResultArray.Select(e => e.ID).ToList();

            FilterBase filter2 = new FilterBase
            {
                CommonSystemTypesID = (CommonSystemTypesID)(int)(CommonSystemTypesID.CMAlarmZone)
            };

            var result2 = BLLManager.GetByFilters(superUserGUID, filter2);
            // zoneIds is a List, so each Contains is a linear scan over the image's zones.
            var r = result2.ResultArray.Select(e => (CMAlarmZone)e).Where(g => zoneIds.Contains(g.ZoneId)).ToList();

            foreach (var z in r)
            {
                BLLManager.Delete(z.ID, (CommonSystemTypesID)(int)CommonSystemTypesID.CMAlarmZone, false, null, ref deletedObjects);
            }
        }

        public void RemoveImage(int imageId)
        {
            Dictionary<int, int> deletedObjects = new Dictionary<int, int>();

            // Only the image entity itself is passed to Delete here.
            BLLManager.Delete(imageId, (CommonSystemTypesID)(int)CommonSystemTypesID.CMImage, false, null, ref deletedObjects);

        }

        public void RemoveImageZone(int imageId)
        {
            Dictionary<int, int> deletedObjects = new Dictionary<int, int>();

            FilterBase filter = new FilterBase
            {
                CommonSystemTypesID = (CommonSystemTypesID)(int)(CommonSystemTypesID.CMZone),
                PropertyId = (int)CMSystemPropertyDefinitionsID.Image,
                PropertyValue = imageId.ToString()
            };

            var result = BLLManager.GetByFilters(superUserGUID, filter);
            // Each result is cast to CMZone, so an entity of another type would throw
            // InvalidCastException.
            var imageZones = result.ResultArray.Select(e => (CMZone)e).ToList();

            foreach (var z in imageZones)
            {
                BLLManager.Delete(z.ID, (CommonSystemTypesID)(int)CommonSystemTypesID.CMZone, false, null, ref deletedObjects);
            }
        }

        #endregion remove methods

        #region select methods

        /// <summary>
        /// Reads the links whose Zone property equals zoneId, then keeps the names of alarms
        /// referenced by those links.
        /// </summary>
        public IList<string> GetAlarmList(int zoneId)
        {
            FilterBase filter = new FilterBase
            {
                CommonSystemTypesID = (CommonSystemTypesID)(int)(CommonSystemTypesID.CMAlarmZone),
                PropertyId = (int)CMSystemPropertyDefinitionsID.Zone,
                PropertyValue = zoneId.ToString()
            };

            var result = BLLManager.GetByFilters(superUserGUID, filter);
            // This query is deferred, so Contains on the line below re-enumerates it once per
            // alarm tested.
            var alarmIds = result.ResultArray.Select(a => (CMAlarmZone)a).Select(c => c.AlarmId);


            FilterBase filter2 = new FilterBase
            {
                CommonSystemTypesID = (CommonSystemTypesID)(int)(CommonSystemTypesID.CMAlarm)
            };

            var result2 = BLLManager.GetByFilters(superUserGUID, filter2);
            var alarms = result2.ResultArray.Where(g => alarmIds.Contains(g.ID)).Select(a => ((CMAlarm)(a)).Name).ToList();
            return alarms;
        }

        public int GetImageId(string imageName)
        {
            EntityBase result = BLLManager.Get(-1, -1, (CommonSystemTypesID)(int)CommonSystemTypesID.CMImage, (int)CommonSystemPropertyDefinitionsID.Name, imageName);
            return result.ID;
        }

        public IList<string> GetImageList(int zoneId)
        {
            FilterBase filter2 = new FilterBase
            {
                CommonSystemTypesID = (CommonSystemTypesID)(int)(CommonSystemTypesID.CMImage)
            };

            var result2 = BLLManager.GetByFilters(superUserGUID, filter2);
            var names = result2.ResultArray.Select(a => ((CMImage)(a)).Name).ToList();
            return names;
        }

        public IDictionary<string, string> GetImageZoneForAlarm(string alarmName)
        {
            FilterBase filter = new FilterBase
            {
                CommonSystemTypesID = (CommonSystemTypesID)(int)(CommonSystemTypesID.CMAlarm)
            };

            var result = BLLManager.GetByFilters(superUserGUID, filter);
            // Stored alarm names act as wildcard patterns matched against the incoming name; for
            // example a stored "PUMP%" becomes "^PUMP(.)*$" and matches "PUMP7". Matching is
            // case-sensitive and a new Regex is built per alarm on each call.
            var alarms = result.ResultArray.Select(a => (CMAlarm)a).Where(g => new Regex(UnWildCard((g.Name))).IsMatch(alarmName)).ToList();

            FilterBase filter2 = new FilterBase
            {
                CommonSystemTypesID = (CommonSystemTypesID)(int)(CommonSystemTypesID.CMAlarmZone)
            };

            var result2 = BLLManager.GetByFilters(superUserGUID, filter2);
            // alarms.Select runs again for every link, giving alarms × links comparisons.
            var alarmzones = result2.ResultArray.Select(a => (CMAlarmZone)a).Where(g => alarms.Select(a => a.ID).Contains(g.AlarmId)).ToList();


            FilterBase filter3 = new FilterBase
            {
                CommonSystemTypesID = (CommonSystemTypesID)(int)(CommonSystemTypesID.CMZone)
            };

            var result3 = BLLManager.GetByFilters(superUserGUID, filter3);
            var alarmZone = result3.ResultArray.Select(a => (CMZone)a).Where(g => alarmzones.Select(a => a.ZoneId).Contains(g.ID)).ToList();


            FilterBase filter4 = new FilterBase
            {
                CommonSystemTypesID = (CommonSystemTypesID)(int)(CommonSystemTypesID.CMImage)
            };

            var result4 = BLLManager.GetByFilters(superUserGUID, filter4);
            var image = result4.ResultArray.Select(a => (CMImage)a).ToList();

            // Inner join, so a zone whose ImageId matches no loaded image drops out.
            var zoneImage = from z in alarmZone
                            join i in image on z.ImageId equals i.ID
                            select new { ImageName = i.Name, ZoneName = z.Name };

            // One entry per image name: if zones "Z1" and "Z2" of image "Hall" both match, only
            // the first in join order, "Z1", is kept.
            var zonesDict = zoneImage.GroupBy(r => r.ImageName).ToDictionary(g => g.Key, g => g.First().ZoneName);
            return zonesDict;
        }

        /// <summary>
        /// Converts a LIKE-style pattern into an anchored regular expression: '%' matches any run,
        /// '_' one character, '[x]' the literal x, and everything else is escaped; "A[_]B%" becomes
        /// "^A_B(.)*$".
        /// </summary>
        private string UnWildCard(string pattern)
        {
            StringBuilder result = new StringBuilder();
            char[] schars = pattern.ToCharArray();

            // Anchoring at both ends forces a whole-name match rather than a substring hit.
            result.Append('^');	// Start of string

            for (int i = 0; i < schars.Length; ++i)
            {
                switch (schars[i])
                {
                    case '%':
                        result.Append("(.)*");
                        break;

                    case '_':
                        result.Append('.');
                        break;

                    case '[':
                        // Takes exactly one character after '[' and then skips the next character,
                        // assumed to be ']'; with "[ab]" only 'a' is used, 'b' is skipped and ']'
                        // is then read as a literal.
                        ++i;
                        // A '[' at the end of the pattern adds nothing.
                        if (i >= schars.Length)
                            break;
                        result.Append(Regex.Escape(schars[i].ToString()));
                        ++i;
                        break;

                    default:
                        result.Append(Regex.Escape(schars[i].ToString()));
                        break;
                }
            }

            result.Append('$');	// End of string

            return result.ToString();
        }

        public int GetZoneId(int imageId, string zoneName)
        {
            FilterBase filter = new FilterBase
            {
                CommonSystemTypesID = (CommonSystemTypesID)(int)(CommonSystemTypesID.CMZone),
                PropertyId = (int)CMSystemPropertyDefinitionsID.Image,
                PropertyValue = imageId.ToString(),

            };

            var result = BLLManager.GetByFilters(superUserGUID, filter);
            var zones = result.ResultArray.Select(e => (CMZone)e).ToList();

            // Names compare with invariant culture ignoring case; among duplicates the first in
            // result order wins, and -1 signals no match.
            var zone = zones.FirstOrDefault(z => z.Name.Equals(zoneName, StringComparison.InvariantCultureIgnoreCase));
            if (zone != null)
                return zone.ID;
            else
                return -1;
        }

        public IList<CMZone> GetZoneList(int imageId)
        {
            FilterBase filter = new FilterBase
            {
                CommonSystemTypesID = (CommonSystemTypesID)(int)(CommonSystemTypesID.CMZone),
                PropertyId = (int)CMSystemPropertyDefinitionsID.Image,
                PropertyValue = imageId.ToString()
            };

            var result = BLLManager.GetByFilters(superUserGUID, filter);
            // Full zone objects are returned, an empty list when the image has none.
            var imageZones = result.ResultArray.Select(e => (CMZone)e).ToList();
            return imageZones;
        }

        #endregion select methods

        public int GetAlarmId(string alarmName)
        {
            // Exact lookup by Name, unlike GetImageZoneForAlarm, which treats stored names as
            // patterns; this Get call takes no user GUID.
            EntityBase result = BLLManager.Get(-1, -1, (CommonSystemTypesID)(int)CommonSystemTypesID.CMAlarm, (int)CommonSystemPropertyDefinitionsID.Name, alarmName);
            return result.ID;
        }

    }
}
