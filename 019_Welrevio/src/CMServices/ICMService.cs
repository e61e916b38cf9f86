/*
 * Declares the WCF service contract that clients call. It covers logging, logon and logoff, and
 * permission checks. It also covers list-viewer operations for grid columns, events, user
 * settings, images, filters, favorites, tab configurations, stations, tag values and object lists,
 * and opening a window.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

using Welrevio;
using Welrevio.BO.Session;
using Welrevio.BO.Security;
using Welrevio.BO.Studio;
using Welrevio.BO.Network;
using Welrevio.BO.Tag;
using Welrevio.BO.Event;

namespace CMServices
{
    /// <summary>WCF Service Contract.</summary>
    [ServiceContract]
    public interface ICMService
    {
        /// <summary>Shutdown the server.</summary>
        [OperationContract]
        void Shutdown();

        /// <summary>Get log flag.</summary>
        /// <returns>Flags.</returns>
        [OperationContract]
        LogFlag GetLogFlag();

        /// <summary>Log message.</summary>
        /// <param name="module">Module.</param>
        /// <param name="type">Message type.</param>
        /// <param name="message">Message.</param>
        [OperationContract]
        void LogMessage(string module, string type, string message);

        /// <summary>Logon thr Session.</summary>
        /// <param name="userName">User name.</param>
        /// <param name="password">Password.</param>
        /// <returns>Session.</returns>
        [OperationContract]
        Session Logon(string userName, string password);

        /// <summary>Log off the current session.</summary>
        [OperationContract]
        void Logoff();

        /// <summary>Obtain public RSA keys.</summary>
        /// <returns>RSA keys.</returns>
        [OperationContract]
        PublicRsaKey GetPublicRsaKeys();

        /// <summary>Demand a security permission.</summary>
        /// <param name="perm">Permission.</param>
        [OperationContract]
        void DemandPermission(Permission perm);

        [OperationContract]
        List<GridColumn> GetGridColumnList(int tabId);

        /// <summary>
        /// Accepts any IList, while GetGridColumnList returns a List for the same tab id.
        /// </summary>
        [OperationContract]
        void UpdateGridColumnList(int tabId, IList<GridColumn> gridColumns);

        [OperationContract]
        List<Welrevio.BO.Event.Event> GetEventList();

        [OperationContract]
        string GetWebRoot();

        [OperationContract]
        string GetProjectName();

        /// <summary>
        /// Returns a UserSetting whose AutoRefresh defaults to 30 when built by its constructor.
        /// SetUserSettings sends the same type back.
        /// </summary>
        [OperationContract]
        UserSetting GetUserSettings();

        [OperationContract]
        void SetUserSettings(UserSetting userSetting);

        [OperationContract]
        List<Welrevio.BO.Image.ImageName> GetImageListForTag(uint tagId);

        /// <summary>
        /// When a C# caller omits skip and take, they default to 0 and int.MaxValue. The four bool
        /// flags pick which kinds of filter to include.
        /// </summary>
        [OperationContract]
        List<Welrevio.BO.PlcObject.PlcObjectFilter> GetAvailableFilters(int tabId, bool bIncludeFilter, bool bIncludeContext, bool bIncludeTag, bool bIncludeFavorite, int skip = 0, int take = int.MaxValue);
        
        /// <summary>
        /// Takes the favorite's name as plain text. CheckFavoriteName uses the same string form.
        /// </summary>
        [OperationContract]
        List<Welrevio.BO.PlcObject.PlcObjectFilter> GetFavoritesFilters(string favoriteName);

        [OperationContract]
        Welrevio.BO.PlcObject.PlcObjectConfiguration GetConfiguration(int tabId);

        /// <summary>
        /// Takes no tab id argument, so the tab is carried in the configuration's own TabID.
        /// </summary>
        [OperationContract]
        void SaveConfiguration(Welrevio.BO.PlcObject.PlcObjectConfiguration config);

        /// <summary>
        /// The favorite carries its name in FavoriteName together with its filter list.
        /// </summary>
        [OperationContract]
        void SaveFavoriteConfiguration(Welrevio.BO.PlcObject.PlcObjectFavorite favorite);

        [OperationContract]
        Station GetLocalStation();

        /// <summary>
        /// Station numbers are passed as int, and Station.Empty exists as a shared default
        /// instance.
        /// </summary>
        [OperationContract]
        Station GetStation(int stationId);

        [OperationContract]
        bool CheckFavoriteName(string favoritename);

		/// <summary>
		/// Tag ids are uint, the same type as PlcObject.Id and TagName.Id, and the value comes back
		/// as text.
		/// </summary>
		[OperationContract]
		string GetTagValueAsString(uint tagId);

        /// <summary>
        /// batchStart and tagCount are unsigned, so a negative position cannot be passed. Each
        /// filter is a TagFilterDefinition, for which DefaultFilter is a ready preset.
        /// </summary>
        [OperationContract]
        List<Welrevio.BO.PlcObject.PlcObject> GetObjectsList(int tabId, List<TagFilterDefinition> tagFilterDefinitions, uint batchStart, uint tagCount);

        /// <summary>
        /// Takes a list of tag ids and returns PlcObject rows.
        /// </summary>
        [OperationContract]
        List<Welrevio.BO.PlcObject.PlcObject> GetBACnetProperties(List<uint> tagIdList);

        /// <summary>
        /// The filter arrives as a single query string instead of TagFilterDefinition objects.
        /// </summary>
        [OperationContract]
        List<Welrevio.BO.PlcObject.PlcObject> GetObjectsListFiltered(int tabId, string filterQuery);

        /// <summary>
        /// WindowType is Annunciator or Image, and path is passed as plain text.
        /// </summary>
        [OperationContract]
        void ShowWindow(WindowType window, string path);
    }
}
