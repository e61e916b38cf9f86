/*
 * Reads the runtime's tags through native_functions and turns any status other than CM_OK into
 * CMException, except for value reads and the station-name lookup. GetTagIdByNetFilter turns
 * filter definitions into CmTagFilterDef records and returns one page of matching ids. GetName
 * builds the name, station and type, calling GetSource for the station id and type.
 * GetValueAsString gives the formatted value, and GetTagFilterNames lists the runtime's named
 * filters.
 */
using System.Collections.Generic;
using Welrevio.BO.CMDefinitions;
using Welrevio.BO.Session;
using Welrevio.BO.Tag;
using Welrevio.LANTAREL;

namespace Welrevio.CMAbstractionLayer
{
    /// <summary>Tags (gates) of the runtime.</summary>
    public class TagAL
    {
        /// <summary>
        /// Up to count tag ids, in ascending order from batchStart, of the tags that match every filter;
        /// the next batch starts after the last id returned.
        /// </summary>
        public static List<uint> GetTagIdByNetFilter(Session session, byte hook, List<TagFilterDefinition> tagFilterDefinitions, uint batchStart, uint count)
        {
            var filters = new List<CmTagFilterDef>();
            foreach (var definition in tagFilterDefinitions)
            {
                // One record is made per definition, in order. TagNameExpression fills both the
                // short and the long tag name field. A null StationList becomes an empty list and
                // any other is copied, so the native call cannot change the caller's list.
                filters.Add(new CmTagFilterDef()
                {
                    m_szName = definition.Name,
                    m_szDesc = definition.Description,
                    m_szTagName = definition.TagNameExpression,
                    m_szLongTagName = definition.TagNameExpression,
                    m_usVpiFrom = definition.VpiFrom,
                    m_usVpiTo = definition.VpiTo,
                    m_szAddress = definition.Address,
                    m_usTagType = (ushort)definition.TagType,
                    m_stnNameList = new List<string>(definition.StationList ?? new List<string>())
                });
            }

            var tagIds = new List<uint>();
            ushort status = native_functions.CMGetGateIdByNetFilter(hook, filters, batchStart, count, tagIds);
            // On a failed status, any ids already written to tagIds are dropped along with the
            // exception.
            if (status != native_functions.CM_OK)
            {
                throw new CMException(status);
            }
            return tagIds;
        }

        public static TagName GetName(Session session, byte hook, uint tagId)
        {
            string name = string.Empty;
            ushort status = native_functions.CMGetGateName(hook, tagId, ref name);
            if (status != native_functions.CM_OK)
            {
                throw new CMException(status);
            }
            TagSource source;
            ushort stationId, tagType;
            string description;
            // Only stationId and tagType are used here. GetSource throws on failure, so a tag
            // whose source cannot be read gets no name either.
            GetSource(hook, tagId, out stationId, out source, out description, out tagType);

            string station = string.Empty;
            // The status is not checked, so Station stays empty when the native call writes
            // nothing to it.
            native_functions.CMNetworkGetStationNameById(hook, stationId, ref station);
            return new TagName() { Id = tagId, Name = name, Station = station, TagType = (FilterTagType)tagType };
        }

        /// <summary>The value as the runtime formats it, or Const.CouldNotReadValue.</summary>
        public static string GetValueAsString(Session session, byte hook, uint tagId)
        {
            string value = string.Empty;
            uint seconds = 0;
            ushort mili = 0;
            // The timestamp in seconds and mili is dropped. A failed read returns the sentinel
            // instead of throwing, so callers must compare with Const.CouldNotReadValue to tell a
            // failure from a real value.
            if (native_functions.CMGetGateStr(hook, 0, tagId, ref value, ref seconds, ref mili) != native_functions.CM_OK)
            {
                return Const.CouldNotReadValue;
            }
            return value;
        }

        /// <summary>The names of the tag filters defined in the runtime.</summary>
        public static List<TagFilterName> GetTagFilterNames(Session session, byte hook)
        {
            var names = new List<string>();
            ushort status = native_functions.CMGetTagFilterNames(hook, ref names);
            if (status != native_functions.CM_OK)
            {
                throw new CMException(status);
            }
            return names.ConvertAll(n => new TagFilterName() { Name = n });
        }

        internal static void GetSource(byte hook, uint tagId, out ushort stationId, out TagSource source, out string description, out ushort tagType)
        {
            stationId = 0;
            ushort vpi = 0;
            string address = string.Empty;
            description = string.Empty;
            tagType = 0;
            ushort status = native_functions.CMGetGateSource(hook, tagId, ref stationId, ref vpi, ref address, ref description, ref tagType);
            if (status != native_functions.CM_OK)
            {
                throw new CMException(status);
            }
            // Raw numbers up to DriverAL.MaxVpi pass through; any larger one becomes -1.
            source = new TagSource() { Vpi = vpi > DriverAL.MaxVpi ? -1 : vpi, Address = address };
        }
    }
}
