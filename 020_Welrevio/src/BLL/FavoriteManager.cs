/*
 * Entry points for favorites: each method logs a trace, demands a permission through
 * SessionManager, and hands the work to FavoriteDAL. The three read methods require the favorites
 * view permission and call FavoriteDAL.CheckDataBase before querying. Saving requires the file
 * save permission instead and goes straight to the DAL.
 */
using System;
using System.Collections.Generic;
using Welrevio.BO.Session;
using Welrevio.BO.Favorite;
using Welrevio.BO.Security;
using System.Data.OleDb;
using Welrevio.BO.Studio;
using Welrevio.CMAbstractionLayer;
using Welrevio.DAL;
using Welrevio.BO.Tag;
using Welrevio.BO.PlcObject;

namespace Welrevio.BLL
{
    internal class FavoriteManager
    {
        private static String MODULE = "BLL.FavoriteManager";

        public static List<FavoriteName> GetFavoriteNames(Session session)
        {
            Log.GetInstance().LogTrace(session, MODULE, "GetFavorites");

            SessionManager.GetManager().DemandPermission(session, Permission.WELREVIO_FAVORITEMODULE_VIEWSFAVORITES);
            FavoriteDAL.CheckDataBase(session);

            return FavoriteDAL.GetFavoriteNames(session);
        }

        /// <summary>
        /// Returns the tag filters stored for the named favorite exactly as FavoriteDAL reads them.
        /// </summary>
        public static List<TagFavoriteName> GetFavoritesFilters(Session session, String favoriteName)
        {
            Log.GetInstance().LogTrace(session, MODULE, "GetFavoritesFilters");

            SessionManager.GetManager().DemandPermission(session, Permission.WELREVIO_FAVORITEMODULE_VIEWSFAVORITES);
            FavoriteDAL.CheckDataBase(session);

            return FavoriteDAL.GetFavoritesFilters(session, favoriteName);
        }

        /// <summary>
        /// The answer comes straight from FavoriteDAL.CheckFavoriteName for the given name; nothing
        /// is changed here.
        /// </summary>
        public static Boolean CheckFavoriteName(Session session, String favoritename)
        {
            Log.GetInstance().LogTrace(session, MODULE, "CheckFavoriteName");

            SessionManager.GetManager().DemandPermission(session, Permission.WELREVIO_FAVORITEMODULE_VIEWSFAVORITES);
            FavoriteDAL.CheckDataBase(session);

            return FavoriteDAL.CheckFavoriteName(session, favoritename);
        }

        public static void SaveFavoriteConfiguration(Session session, PlcObjectFavorite favorite)
        {
            Log.GetInstance().LogTrace(session, MODULE, "SaveFavoriteConfiguration");

            SessionManager.GetManager().DemandPermission(session, Permission.WELREVIO_FILE_SAVE);

            FavoriteDAL.SaveFavoriteConfiguration(session, favorite);
            return;
        }
    }
}
