/*
 * Names a tag as a station plus a name, parsed from 'station:name' text. It also packs and unpacks
 * network tag ids, in which bits 16 to 31 hold the station id and bits 0 to 15 hold the local tag
 * id.
 */
using System;

using Welrevio.BO.Session;

namespace Welrevio.BO.Tag
{
    public class TagName
    {
        #region public methods
        public TagName()
        {
            Name = string.Empty;
            Station = string.Empty;
        }

        /// <summary>
        /// Splits at the first colon, so 'S1:Pump' gives Station 'S1' and Name 'Pump', and 'A:B:C'
        /// gives Station 'A' and Name 'B:C'. Without a colon the whole text is the Name and Station
        /// is empty. A null argument throws.
        /// </summary>
        public TagName(string tagName)
        {
            int i = tagName.IndexOf(':');
            if (i < 0)
            {
                Name = tagName;
                Station = string.Empty;
            }
            else
            {
                Name = tagName.Substring(i + 1);
                Station = tagName.Substring(0, i);
            }
        }
        #endregion

        #region empty
        private static TagName _empty = new TagName();

        public static TagName Empty
        {
            get
            {
                return _empty;
            }
        }
        #endregion

        public uint Id
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string Station
        {
            get;
            set;
        }

        private FilterTagType _tagType;
        public FilterTagType TagType
        {
            get
            {
                return _tagType;
            }
            set
            {
                _tagType = value;
            }
        }

        #region local tag management
        /// <summary>
        /// Station 0 treats any id below 65536 as local. Otherwise the mask 0xFFFF0000 and the
        /// 16-bit shift extract the station part and compare it with stationId. For example, tag id
        /// 196613 gives station 3, so it is local for station 3.
        /// </summary>
        public static bool IsLocalTag(long stationId, long tagId)
        {
            if (stationId == 0 && tagId < 65536)
            {
                return true;
            }

            long id = (tagId & 4294901760) >> 16;
            return id == stationId;
        }

        /// <summary>
        /// Keeps bits 16 to 31, so 196613 gives 3.
        /// </summary>
        public static int GetStationIDFromNetworkTagID(long networkTagId)
        {
            return (int)((networkTagId & 4294901760) >> 16);
        }

        /// <summary>
        /// Keeps the low 16 bits, so 196613 gives 5.
        /// </summary>
        public static int GetLocalTagIDFromNetworkTagID(long networkTagId)
        {
            return (int)(networkTagId & (long)((ulong)(ushort.MaxValue)));
        }

        /// <summary>
        /// Station 3 with tag 5 gives 196613. The shift runs in int arithmetic and tagId is not
        /// masked, so a round trip through the two getters holds only for station ids below 32768
        /// and tag ids up to 65535.
        /// </summary>
        public static long GetNetworkTagID(int stationId, int tagId)
        {
            return (stationId << 16) | tagId;
        }
        #endregion
    }
}
