/*
 * Extends TagFilterName with the criteria of a tag filter: a description, a tag name expression, a
 * VPI range, an address, a FilterTagType combination and a list of stations.
 */
using System;
using System.Collections.Generic;

namespace Welrevio.BO.Tag
{
    public class TagFilterDefinition : TagFilterName
    {
        /// <summary>
        /// Builds DefaultFilter once, with expression '*', VPI range 0 to 31, seven FilterTagType
        /// values joined by bitwise OR, empty strings and an empty station list. It is one shared
        /// instance with settable properties, so any change to it is seen by every reader.
        /// </summary>
        static TagFilterDefinition()
        {
            DefaultFilter = new TagFilterDefinition() { Name = "", Description = "", TagNameExpression="*", VpiFrom=0, VpiTo=31, Address="", TagType = FilterTagType.Analog| FilterTagType.Digital| FilterTagType.String
                | FilterTagType.Dummy| FilterTagType.Plc| FilterTagType.Compound| FilterTagType.System, StationList = new List<string>()};
        }

        /// <summary>
        /// StationList starts empty. The strings start null and the VPI bounds start at 0.
        /// </summary>
        public TagFilterDefinition()
        {
            StationList = new List<string>();
        }

        public string Description
        {
            get;
            set;
        }

        public string TagNameExpression
        {
            get;
            set;
        }

        public ushort VpiFrom
        {
            get;
            set;
        }

        public ushort VpiTo
        {
            get;
            set;
        }

        public string Address
        {
            get;
            set;
        }

        public FilterTagType TagType
        {
            get;
            set;
        }

        public List<string> StationList
        {
            get;
            set;
        }

        public static TagFilterDefinition DefaultFilter
        {
            get;
            private set;
        }
    }
}
