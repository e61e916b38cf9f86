/*
 * Defines tag filters. TagFilterName adds nothing to TagFilter, while TagFilterDefinition adds a
 * description, a name pattern, an address, a VPI range, tag-type flags and a station list. It also
 * exposes a shared DefaultFilter that the static constructor builds once.
 */
using System;
using System.Collections.Generic;
using Welrevio.BO;
using System.ComponentModel.DataAnnotations;

namespace Welrevio.BO.Tags.TagFilter
{
    public class TagFilterName : TagFilter
    {
    }
    
    public class TagFilterDefinition : TagFilterName
    {

        static TagFilterDefinition()
        {
            // The default filter matches every name via "*", spans VPI 0 to 31 and combines the
            // seven listed FilterTagType values with |.
            DefaultFilter = new TagFilterDefinition()
            {
                Name = "",
                Description = "",
                TagNameExpression = "*",
                VpiFrom = 0,
                VpiTo = 31,

                Address = "",
                TagType = FilterTagType.Analog | FilterTagType.Digital | FilterTagType.String | FilterTagType.Dummy | FilterTagType.Plc | FilterTagType.Compound | FilterTagType.System,

                StationList = new List<String>(),
            };

        }

        /// <summary>
        /// DefaultFilter is one shared instance whose properties have public setters, so any change
        /// made through it is seen by every user of DefaultFilter.
        /// </summary>
        public static TagFilterDefinition DefaultFilter { get; private set; }

        // cann't be private: deserialization
        public TagFilterDefinition()
        {
            StationList = new List<String>();
        }


        [Display(Name = "Description")]
        public String Description { get; set; }

        [Display(Name = "Tag Name")]
        public String TagNameExpression { get; set; }

        [Display(Name = "Tag Address")]
        public String Address { get; set; }

        public UInt16 VpiFrom { get; set; }
        public UInt16 VpiTo { get; set; }

        public FilterTagType TagType { get; set; }

        public List<String> StationList { get; private set; }
    }
}
