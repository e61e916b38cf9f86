/*
 * Holds the configuration of one tag-list tab: its tab id, event summary name, module name,
 * filters and columns. The constructor gives both lists and both strings non-null starting values.
 */
using System;
using System.Collections.Generic;

namespace Welrevio.BO.Tags
{
    public class TagListConfiguration
    {
        public TagListConfiguration()
        {
            Filters = new List<TagFilter.TagFilter>();
            Columns = new List<ListColumn>();

            EventSummaryName = String.Empty;

            ModuleName = String.Empty;
        }

        public Int32 TabID { get; set; }

        private String _EventSummaryName;

        public String EventSummaryName 
        {
            get
            {
                return _EventSummaryName;
            }
            // A null assignment is stored as an empty string, so the getter never returns null.
            set
            {
                if (value == null)
                {
                    _EventSummaryName = String.Empty;
                    return;
                }
                _EventSummaryName = value;
            }
        }


        public List<TagFilter.TagFilter> Filters { get; set; }

        public String ModuleName { get; set; }

        public List<ListColumn> Columns { get; set; }
    }
}
