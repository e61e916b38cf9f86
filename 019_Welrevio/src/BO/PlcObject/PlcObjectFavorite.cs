/*
 * Names a favorite and lists its filters, as passed to SaveFavoriteConfiguration. The constructor
 * starts Filters as an empty list.
 */
using System.Collections.Generic;

namespace Welrevio.BO.PlcObject
{
    public class PlcObjectFavorite
    {
        public PlcObjectFavorite()
        {
            Filters = new List<PlcObjectFilter>();
        }

        public string FavoriteName
        { get; set; }

        public List<PlcObjectFilter> Filters
        {
            get;
            set;
        }

    }
}
