using System;

namespace Welrevio.BO.Favorite
{
    public class FavoriteName
    {
        public String Name { get; set; }
    }

    public class TagFavoriteName
    {
        public String Name { get; set; }

        // if TagFavorite then FilterType is used to filter correct favorite
        public Welrevio.BO.Tags.TagFilter.TagFilterType FilterType { get; set; }
    }
}
