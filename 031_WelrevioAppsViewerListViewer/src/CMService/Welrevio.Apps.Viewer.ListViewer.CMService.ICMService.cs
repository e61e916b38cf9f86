namespace Welrevio.Apps.Viewer.ListViewer.CMService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CMService.ICMService")]
    public interface ICMService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICMService/Shutdown", ReplyAction="http://tempuri.org/ICMService/ShutdownResponse")]
        void Shutdown();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICMService/GetLogFlag", ReplyAction="http://tempuri.org/ICMService/GetLogFlagResponse")]
        Welrevio.Apps.Viewer.ListViewer.CMService.LogFlag GetLogFlag();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICMService/LogMessage", ReplyAction="http://tempuri.org/ICMService/LogMessageResponse")]
        void LogMessage(string module, string type, string message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICMService/Logon", ReplyAction="http://tempuri.org/ICMService/LogonResponse")]
        Session Logon(string userName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICMService/Logoff", ReplyAction="http://tempuri.org/ICMService/LogoffResponse")]
        void Logoff();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICMService/GetPublicRsaKeys", ReplyAction="http://tempuri.org/ICMService/GetPublicRsaKeysResponse")]
        PublicRsaKey GetPublicRsaKeys();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICMService/DemandPermission", ReplyAction="http://tempuri.org/ICMService/DemandPermissionResponse")]
        void DemandPermission(Welrevio.Apps.Viewer.ListViewer.CMService.Permission perm);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICMService/GetGridColumnList", ReplyAction="http://tempuri.org/ICMService/GetGridColumnListResponse")]
        Welrevio.Apps.Viewer.ListViewer.CMService.GridColumn[] GetGridColumnList(int tabId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICMService/UpdateGridColumnList", ReplyAction="http://tempuri.org/ICMService/UpdateGridColumnListResponse")]
        void UpdateGridColumnList(int tabId, Welrevio.Apps.Viewer.ListViewer.CMService.GridColumn[] gridColumns);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICMService/GetEventList", ReplyAction="http://tempuri.org/ICMService/GetEventListResponse")]
        Event[] GetEventList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICMService/GetWebRoot", ReplyAction="http://tempuri.org/ICMService/GetWebRootResponse")]
        string GetWebRoot();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICMService/GetProjectName", ReplyAction="http://tempuri.org/ICMService/GetProjectNameResponse")]
        string GetProjectName();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICMService/GetUserSettings", ReplyAction="http://tempuri.org/ICMService/GetUserSettingsResponse")]
        UserSetting GetUserSettings();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICMService/SetUserSettings", ReplyAction="http://tempuri.org/ICMService/SetUserSettingsResponse")]
        void SetUserSettings(UserSetting userSetting);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICMService/GetImageListForTag", ReplyAction="http://tempuri.org/ICMService/GetImageListForTagResponse")]
        ImageName[] GetImageListForTag(uint tagId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICMService/GetAvailableFilters", ReplyAction="http://tempuri.org/ICMService/GetAvailableFiltersResponse")]
        PlcObjectFilter[] GetAvailableFilters(int tabId, bool bIncludeFilter, bool bIncludeContext, bool bIncludeTag, bool bIncludeFavorite, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICMService/GetFavoritesFilters", ReplyAction="http://tempuri.org/ICMService/GetFavoritesFiltersResponse")]
        PlcObjectFilter[] GetFavoritesFilters(string favoriteName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICMService/GetConfiguration", ReplyAction="http://tempuri.org/ICMService/GetConfigurationResponse")]
        PlcObjectConfiguration GetConfiguration(int tabId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICMService/SaveConfiguration", ReplyAction="http://tempuri.org/ICMService/SaveConfigurationResponse")]
        void SaveConfiguration(PlcObjectConfiguration config);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICMService/SaveFavoriteConfiguration", ReplyAction="http://tempuri.org/ICMService/SaveFavoriteConfigurationResponse")]
        void SaveFavoriteConfiguration(PlcObjectFavorite favorite);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICMService/GetLocalStation", ReplyAction="http://tempuri.org/ICMService/GetLocalStationResponse")]
        Station GetLocalStation();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICMService/GetStation", ReplyAction="http://tempuri.org/ICMService/GetStationResponse")]
        Station GetStation(int stationId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICMService/CheckFavoriteName", ReplyAction="http://tempuri.org/ICMService/CheckFavoriteNameResponse")]
        bool CheckFavoriteName(string favoritename);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICMService/GetTagValueAsString", ReplyAction="http://tempuri.org/ICMService/GetTagValueAsStringResponse")]
        string GetTagValueAsString(uint tagId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICMService/GetObjectsList", ReplyAction="http://tempuri.org/ICMService/GetObjectsListResponse")]
        PlcObject[] GetObjectsList(int tabId, TagFilterDefinition[] tagFilterDefinitions, uint batchStart, uint tagCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICMService/GetBACnetProperties", ReplyAction="http://tempuri.org/ICMService/GetBACnetPropertiesResponse")]
        PlcObject[] GetBACnetProperties(uint[] tagIdList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICMService/GetObjectsListFiltered", ReplyAction="http://tempuri.org/ICMService/GetObjectsListFilteredResponse")]
        PlcObject[] GetObjectsListFiltered(int tabId, string filterQuery);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICMService/ShowWindow", ReplyAction="http://tempuri.org/ICMService/ShowWindowResponse")]
        void ShowWindow(WindowType window, string path);
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="LogFlag", Namespace="http://schemas.datacontract.org/2004/07/Welrevio")]
    [System.FlagsAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum LogFlag : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Nothing = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Trace = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Debug = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Info = 4,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="Permission", Namespace="http://schemas.datacontract.org/2004/07/Welrevio.BO.Security")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum Permission : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PlcObjectView = 40002,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PlcObjectPrint = 40003,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PlcObjectExport = 40004,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PlcObjectConfigurationUpdate = 40005,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PlcObjectConfigurationView = 40011,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TagValueUpdate = 40006,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TagValueView = 400126,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TagFiltersView = 400127,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AddInCmTod = 40007,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ShowBACnetUI = 40008,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ShowEventViewer = 40009,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ShowImage = 40010,
    }
}
