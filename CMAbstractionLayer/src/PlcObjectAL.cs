/*
 * Builds the list-viewer object for one runtime tag. If the gate-name read fails, or the name is
 * not among the tab's Tag filters, it returns PlcObjectInfo.Empty. Otherwise TagAL supplies the
 * name and station, the source and description, and the formatted value, and the result carries
 * the source and name beside the object.
 */
using System.Collections.Generic;
using System.Linq;
using Welrevio.BO.PlcObject;
using Welrevio.BO.Session;
using Welrevio.BO.Tag;
using Welrevio.LANTAREL;

namespace Welrevio.CMAbstractionLayer
{
    /// <summary>A tag as a list object, with where it comes from.</summary>
    public class PlcObjectInfo
    {
        /// <summary>
        /// One shared instance with public setters, so every caller of Empty gets the same object.
        /// </summary>
        private static PlcObjectInfo _empty = new PlcObjectInfo();

        public static PlcObjectInfo Empty
        {
            get
            {
                return _empty;
            }
        }

        public TagSource TagSource { get; set; }

        public PlcObject PlcObject { get; set; }

        public TagName TagName { get; set; }
    }

    public class PlcObjectAL
    {
        /// <summary>
        /// The tag as a list object; PlcObjectInfo.Empty when the tag is gone from the runtime, or when the
        /// tab names tags and this is not one of them.
        /// </summary>
        public static PlcObjectInfo GetObject(Session session, byte hook, uint tagId, PlcObjectConfiguration cfg, List<TagFilterDefinition> tagFilterDefinitions)
        {
            string name = string.Empty;
            if (native_functions.CMGetGateName(hook, tagId, ref name) != native_functions.CM_OK)
            {
                return PlcObjectInfo.Empty;
            }

            // Only filters of type Tag restrict the tab; with none, every tag passes.
            // List.Contains compares names exactly, case included.
            var tabTags = cfg.Filters.Where(f => f.FilterType == PlcObjectFilterType.Tag).Select(f => f.Name).ToList();
            if (tabTags.Count > 0 && !tabTags.Contains(name))
            {
                return PlcObjectInfo.Empty;
            }

            // Unlike the name check above, GetName and GetSource throw CMException when a read
            // fails.
            var tagName = TagAL.GetName(session, hook, tagId);
            TagSource source;
            ushort stationId, tagType;
            string description;
            TagAL.GetSource(hook, tagId, out stationId, out source, out description, out tagType);

            // Building Value never throws, because a failed read gives Const.CouldNotReadValue.
            var plcObject = new PlcObject()
            {
                Id = tagId,
                Name = tagName.Name,
                Station = tagName.Station,
                Description = description,
                Value = TagAL.GetValueAsString(session, hook, tagId),
                Schedule = TimeScheduler.Empty
            };
            return new PlcObjectInfo() { TagSource = source, PlcObject = plcObject, TagName = tagName };
        }
    }
}
