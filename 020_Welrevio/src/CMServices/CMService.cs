/*
 * Exposes the list viewer's service operations. Each one first resolves the caller's session from
 * an incoming message header, then forwards the work, with that session, to a business manager or
 * an abstraction layer. GetSession must run before any other work because it both validates the
 * caller and supplies the Session argument; Logon and GetPublicRsaKeys are the only operations
 * that skip it. Some operations add a permission demand or a cleanup step before delegating. Two
 * build their result here: GetAvailableFilters merges several filter sources into one paged list,
 * and GetObjectsListFiltered pages through a tab's objects and filters them by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using Welrevio;
using Welrevio.BLL;
using Welrevio.BO.Event;
using Welrevio.BO.Image;
using Welrevio.BO.Network;
using Welrevio.BO.PlcObject;
using Welrevio.BO.Security;
using Welrevio.BO.Session;
using Welrevio.BO.Studio;
using Welrevio.BO.Tag;
using Welrevio.CMAbstractionLayer;

namespace CMServices
{
    /// <summary>
    /// The CM service the list viewer calls. Each operation but Logon and GetPublicRsaKeys takes its
    /// session from the CMSessionID header ("&lt;session guid&gt;:&lt;user&gt;"), checks it with the
    /// SessionManager, and hands the call to the manager that holds its logic.
    /// </summary>
    public class CMService : ICMService
    {
        private static string MODULE = "CMServices.CMService";
        /// <summary>
        /// The session header is found only when it carries this namespace together with the
        /// Const.CMSessionID name.
        /// </summary>
        private const string HeaderNamespace = "ns";

        /// <summary>
        /// The header value is split at its first colon. The part before it must parse as a GUID
        /// other than Guid.Empty, and the rest is passed on as the user name, so that part may
        /// itself contain colons. Example: "&lt;guid&gt;:operator" checks session &lt;guid&gt; for
        /// user operator. A missing header, a value with no colon or an unparsable GUID throws
        /// NotLoggedOnException.
        /// </summary>
        private static Session GetSession()
        {
            var headers = OperationContext.Current.IncomingMessageHeaders;
            int index = headers.FindHeader(Const.CMSessionID, HeaderNamespace);
            if (index < 0)
            {
                throw new NotLoggedOnException();
            }
            // A null header value becomes empty, which then fails the colon test and throws
            // NotLoggedOnException.
            string value = headers.GetHeader<string>(index) ?? string.Empty;
            int separator = value.IndexOf(':');
            Guid guid;
            if (separator < 0 || !Guid.TryParse(value.Substring(0, separator), out guid) || guid == Guid.Empty)
            {
                throw new NotLoggedOnException();
            }
            // CheckSessionExists receives both the GUID and the user part before GetUserSession
            // looks up the session by the GUID alone.
            SessionManager.GetManager().CheckSessionExists(guid, value.Substring(separator + 1));
            return SessionManager.GetManager().GetUserSession(guid);
        }

        public void Shutdown()
        {
            var session = GetSession();
            // The shutdown request is logged under the requesting session before CMAPI is told to
            // shut down.
            Log.GetInstance().LogEvent(session, MODULE, "Shutdown requested.");
            CMAPI.Instance.Shutdown();
        }

        public Welrevio.LogFlag GetLogFlag()
        {
            // The session is fetched only to validate the caller; the returned flag comes from the
            // log and does not depend on it.
            GetSession();
            return Log.GetInstance().LogFlag;
        }

        public void LogMessage(string module, string type, string message)
        {
            ((Log)Log.GetInstance()).LogMessage(GetSession(), module, type, message);
        }

        public Session Logon(string userName, string password)
        {
            // No header is read here, because the session is only produced by this call.
            return SessionManager.GetManager().Logon(userName, password);
        }

        public void Logoff()
        {
            SessionManager.GetManager().Logoff(GetSession());
        }

        public PublicRsaKey GetPublicRsaKeys()
        {
            // The key request runs under Session.Empty, so it also works before logon.
            return SecurityAL.GetPublicRsaKeys(Session.Empty, CMAPI.Instance.Hook);
        }

        public void DemandPermission(Permission perm)
        {
            SessionManager.GetManager().DemandPermission(GetSession(), perm);
        }

        public List<GridColumn> GetGridColumnList(int tabId)
        {
            return PlcObjectConfigurationManager.GetManager().GetGridColumnList(GetSession(), tabId);
        }

        public void UpdateGridColumnList(int tabId, IList<GridColumn> gridColumns)
        {
            PlcObjectConfigurationManager.GetManager().UpdateGridColumnList(GetSession(), tabId, gridColumns);
        }

        public List<Event> GetEventList()
        {
            return EventManager.GetManager().GetEventList(GetSession());
        }

        /// <summary>The web folder of the runtime's pages (the runtime variable WEB_ROOT_DIRECTORY).</summary>
        public string GetWebRoot()
        {
            return Config.GetEnv(GetSession(), CMAPI.Instance.Hook, "WEB_ROOT_DIRECTORY");
        }

        public string GetProjectName()
        {
            return ProjectManager.GetManager().GetProjectName(GetSession());
        }

        public UserSetting GetUserSettings()
        {
            var session = GetSession();
            return UserManager.GetUserSettings(session, SessionManager.GetManager().GetUser(session).ID);
        }

        public void SetUserSettings(UserSetting userSetting)
        {
            var session = GetSession();
            UserManager.SetUserSettings(session, SessionManager.GetManager().GetUser(session).ID, userSetting);
        }

        public List<ImageName> GetImageListForTag(uint tagId)
        {
            return ImageManager.GetManager().GetListForTag(GetSession(), tagId);
        }

        /// <summary>The filters a tab can use: the runtime's tag filters, contexts, tags and favorites, in that order, paged.</summary>
        public List<PlcObjectFilter> GetAvailableFilters(int tabId, bool bIncludeFilter, bool bIncludeContext, bool bIncludeTag, bool bIncludeFavorite, int skip = 0, int take = int.MaxValue)
        {
            var session = GetSession();
            Log.GetInstance().LogTrace(session, MODULE, MethodInfo.GetCurrentMethod().Name);

            var filters = new List<PlcObjectFilter>();
            // Only the tag filters demand TagFiltersView; contexts, tags and favorites are added
            // without a permission check here.
            if (bIncludeFilter)
            {
                SessionManager.GetManager().DemandPermission(session, Permission.TagFiltersView);
                // Filter and favorite entries carry only a name, while contexts and tags also get
                // an ID; a tag's unsigned ID is cast to int.
                filters.AddRange(TagAL.GetTagFilterNames(session, CMAPI.Instance.Hook).Select(f => new PlcObjectFilter() { Name = f.Name, FilterType = PlcObjectFilterType.Filter }));
            }
            if (bIncludeContext)
            {
                filters.AddRange(TagManager.GetContexts(session).Select(c => new PlcObjectFilter() { ID = c.Id, Name = c.Name, FilterType = PlcObjectFilterType.Context }));
            }
            if (bIncludeTag)
            {
                filters.AddRange(TagManager.GetTagList(session).Select(t => new PlcObjectFilter() { ID = (int)t.Id, Name = t.Name, FilterType = PlcObjectFilterType.Tag }));
            }
            if (bIncludeFavorite)
            {
                filters.AddRange(FavoriteManager.GetFavoriteNames(session).Select(f => new PlcObjectFilter() { Name = f.Name, FilterType = PlcObjectFilterType.Favorite }));
            }
            // Paging applies to the merged list, not to each source. Example: 3 filters and 5
            // contexts with skip 2 and take 4 return the last filter followed by the first three
            // contexts.
            return filters.Skip(skip).Take(take).ToList();
        }

        public List<PlcObjectFilter> GetFavoritesFilters(string favoriteName)
        {
            var session = GetSession();
            // Orphaned tags are removed from the favorite before its filters are read, so the
            // result reflects the cleaned favorite.
            PlcObjectConfigurationManager.GetManager().DeleteOrphanedTagsFromFavorite(session, favoriteName);
            return FavoriteManager.GetFavoritesFilters(session, favoriteName).Select(f => new PlcObjectFilter() { Name = f.Name, FilterType = f.FilterType }).ToList();
        }

        public PlcObjectConfiguration GetConfiguration(int tabId)
        {
            var session = GetSession();
            // Same order as for favorites: the tab's orphaned tags are deleted first, then its
            // configuration is loaded.
            PlcObjectConfigurationManager.GetManager().DeleteOrphanedTagsFromTabConfiguration(session, tabId);
            return PlcObjectConfigurationManager.GetManager().GetObjectInstance(session, tabId);
        }

        public void SaveConfiguration(PlcObjectConfiguration config)
        {
            PlcObjectConfigurationManager.GetManager().Update(GetSession(), config);
        }

        public void SaveFavoriteConfiguration(PlcObjectFavorite favorite)
        {
            FavoriteManager.SaveFavoriteConfiguration(GetSession(), favorite);
        }

        public Station GetLocalStation()
        {
            var session = GetSession();
            // LINQ First throws InvalidOperationException when no station in the list is marked
            // local.
            return NetworkAL.GetStationList(session, CMAPI.Instance.Hook).First(s => s.IsLocal);
        }

        public Station GetStation(int stationId)
        {
            var session = GetSession();
            // An unknown station number yields Station.Empty instead of null.
            return NetworkAL.GetStationList(session, CMAPI.Instance.Hook).FirstOrDefault(s => s.Number == stationId) ?? Station.Empty;
        }

        public bool CheckFavoriteName(string favoritename)
        {
            return FavoriteManager.CheckFavoriteName(GetSession(), favoritename);
        }

        public string GetTagValueAsString(uint tagId)
        {
            var session = GetSession();
            // Reading a value needs TagValueView on top of a valid session.
            SessionManager.GetManager().DemandPermission(session, Permission.TagValueView);
            return TagAL.GetValueAsString(session, CMAPI.Instance.Hook, tagId);
        }

        public List<PlcObject> GetObjectsList(int tabId, List<TagFilterDefinition> tagFilterDefinitions, uint batchStart, uint tagCount)
        {
            return PlcObjectManager.GetManager().GetObjectList(GetSession(), tabId, tagFilterDefinitions, batchStart, tagCount);
        }

        public List<PlcObject> GetBACnetProperties(List<uint> tagIdList)
        {
            var session = GetSession();
            return PlcObjectManager.GetManager().GetBACnetProperties(session, tagIdList);
        }

        /// <summary>All objects of the tab whose name matches the wildcard expression.</summary>
        public List<PlcObject> GetObjectsListFiltered(int tabId, string filterQuery)
        {
            var session = GetSession();
            var result = new List<PlcObject>();
            uint batchStart = 0;
            while (true)
            {
                // Each call passes an empty filter list and no tag count. The next batch starts
                // one past the last object's Id: a batch ending at Id 149 makes the next request
                // start at 150. The loop stops at the first empty batch, and the wildcard match is
                // applied to each batch as it arrives.
                var batch = PlcObjectManager.GetManager().GetObjectList(session, tabId, new List<TagFilterDefinition>(), batchStart);
                if (batch.Count == 0)
                    break;
                batchStart = batch.Last().Id + 1;
                result.AddRange(batch.Where(o => WildCardExpression.IsMatch(o.Name, filterQuery)));
            }
            return result;
        }

        public void ShowWindow(WindowType window, string path)
        {
            var session = GetSession();
            // Image windows need ShowImage; every other window type needs ShowEventViewer.
            SessionManager.GetManager().DemandPermission(session, window == WindowType.Image ? Permission.ShowImage : Permission.ShowEventViewer);
            StudioAL.ShowWindow(session, CMAPI.Instance.Hook, window, path);
        }
    }
}
