/*
 * Splits "station:name" text into a station and a name, and packs or unpacks network tag ids,
 * where bits 16 to 31 hold the station id and bits 0 to 15 the local tag id.
 */
using System;
using Welrevio.BO.Tags.TagFilter;

namespace Welrevio.BO.Tags
{
    public class TagName
    {
        public TagName()
        {
            Name = string.Empty;
            Station = string.Empty;
        }

        public static TagName Empty { get { return _empty; } }

        public TagName(string tagName)
        {
            // Splits at the first colon only, so "S1:a:b" gives Station "S1" and Name "a:b"; with
            // no colon, Station is empty.
            var nIndex = tagName.IndexOf(':');
            if (nIndex < 0)
            {
                Name = tagName;
                Station = string.Empty;
            }
            else
            {
                Name = tagName.Substring(nIndex + 1);
                Station = tagName.Substring(0, nIndex);
            }
        }

        public uint Id { get; set; }
        public string Name { get; set; }
        public string Station { get; set; }
        public FilterTagType TagType { get; set; }

        /// <summary>
        /// Indicates is the given tag is located on a local or remote station
        /// </summary>
        /// <param name="stationId">The station id</param>
        /// <param name="tagId">The tag id</param>
        /// <returns>True if the tag is located on the local station</returns>
        public static bool IsLocalTag(long stationId, long tagId)
        {
            // Station 0 with an id below 0x10000 counts as local, since that id carries no station
            // bits.
            if (stationId == 0 && tagId < 0x010000)
                return true;

            // For example, tagId 0x00030005 yields station 3.
            var nStationId = (tagId & 0xffff0000) >> 16;
            return ((nStationId == stationId));
        }

        public static int GetStationIDFromNetworkTagID(long networkTagId)
        {
            return (int)((networkTagId & 0xffff0000) >> 16);
        }

        public static int GetLocalTagIDFromNetworkTagID(long networkTagId)
        {
            return (int)(networkTagId & 0x0000ffff);
        }

        public static long GetNetworkTagID(int stationId, int tagId)
        {
            // For example, station 3 and tag 5 give 0x00030005; the getters recover tagId only
            // when it is within 0 to 0xFFFF.
            return ((stationId << 16) | tagId);
        }

        private static TagName _empty = new TagName();
    }
}
