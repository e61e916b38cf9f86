/*
 * Names a saved favorite and holds its tag filters. The constructor starts Filters as an empty
 * list, so a new instance has a usable collection.
 */
using System;
using System.Collections.Generic;

namespace Welrevio.BO.Tags
{
    using Welrevio.BO.Tags.TagFilter;
    using Welrevio.BO;

    public class PlcObjectFavorite
    {
        public PlcObjectFavorite()
        {
            Filters = new List<TagFilter.TagFilter>();
        }

        public String FavoriteName { get; set; }

        public List<TagFilter.TagFilter> Filters { get; set; }
    }

}
