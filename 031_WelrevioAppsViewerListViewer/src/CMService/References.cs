namespace Welrevio.Apps.Viewer.ListViewer.CMService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BacNetTimeScheduler", Namespace="http://schemas.datacontract.org/2004/07/Welrevio.BO.PlcObject")]
    [System.SerializableAttribute()]
    public class BacNetTimeScheduler : Welrevio.Apps.Viewer.ListViewer.CMService.TimeScheduler {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DeviceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ScheduleField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Device {
            get {
                return this.DeviceField;
            }
            set {
                if ((this.DeviceField.Equals(value) != true)) {
                    this.DeviceField = value;
                    this.RaisePropertyChanged("Device");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Schedule {
            get {
                return this.ScheduleField;
            }
            set {
                if ((this.ScheduleField.Equals(value) != true)) {
                    this.ScheduleField = value;
                    this.RaisePropertyChanged("Schedule");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Zp2400TimeScheduler", Namespace="http://schemas.datacontract.org/2004/07/Welrevio.BO.PlcObject")]
    [System.SerializableAttribute()]
    public class Zp2400TimeScheduler : Welrevio.Apps.Viewer.ListViewer.CMService.TimeScheduler {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ANSW0Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ANSW1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ANSW2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ANSW3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ANSW4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MFAField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ServerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TELField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string USField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VPIField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WRITEField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ANSW0 {
            get {
                return this.ANSW0Field;
            }
            set {
                if ((object.ReferenceEquals(this.ANSW0Field, value) != true)) {
                    this.ANSW0Field = value;
                    this.RaisePropertyChanged("ANSW0");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ANSW1 {
            get {
                return this.ANSW1Field;
            }
            set {
                if ((object.ReferenceEquals(this.ANSW1Field, value) != true)) {
                    this.ANSW1Field = value;
                    this.RaisePropertyChanged("ANSW1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ANSW2 {
            get {
                return this.ANSW2Field;
            }
            set {
                if ((object.ReferenceEquals(this.ANSW2Field, value) != true)) {
                    this.ANSW2Field = value;
                    this.RaisePropertyChanged("ANSW2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ANSW3 {
            get {
                return this.ANSW3Field;
            }
            set {
                if ((object.ReferenceEquals(this.ANSW3Field, value) != true)) {
                    this.ANSW3Field = value;
                    this.RaisePropertyChanged("ANSW3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ANSW4 {
            get {
                return this.ANSW4Field;
            }
            set {
                if ((object.ReferenceEquals(this.ANSW4Field, value) != true)) {
                    this.ANSW4Field = value;
                    this.RaisePropertyChanged("ANSW4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MFA {
            get {
                return this.MFAField;
            }
            set {
                if ((object.ReferenceEquals(this.MFAField, value) != true)) {
                    this.MFAField = value;
                    this.RaisePropertyChanged("MFA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Server {
            get {
                return this.ServerField;
            }
            set {
                if ((object.ReferenceEquals(this.ServerField, value) != true)) {
                    this.ServerField = value;
                    this.RaisePropertyChanged("Server");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TEL {
            get {
                return this.TELField;
            }
            set {
                if ((object.ReferenceEquals(this.TELField, value) != true)) {
                    this.TELField = value;
                    this.RaisePropertyChanged("TEL");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string US {
            get {
                return this.USField;
            }
            set {
                if ((object.ReferenceEquals(this.USField, value) != true)) {
                    this.USField = value;
                    this.RaisePropertyChanged("US");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VPI {
            get {
                return this.VPIField;
            }
            set {
                if ((object.ReferenceEquals(this.VPIField, value) != true)) {
                    this.VPIField = value;
                    this.RaisePropertyChanged("VPI");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WRITE {
            get {
                return this.WRITEField;
            }
            set {
                if ((object.ReferenceEquals(this.WRITEField, value) != true)) {
                    this.WRITEField = value;
                    this.RaisePropertyChanged("WRITE");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Zp3600TimeScheduler", Namespace="http://schemas.datacontract.org/2004/07/Welrevio.BO.PlcObject")]
    [System.SerializableAttribute()]
    public class Zp3600TimeScheduler : Welrevio.Apps.Viewer.ListViewer.CMService.TimeScheduler {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid GuidField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Guid {
            get {
                return this.GuidField;
            }
            set {
                if ((this.GuidField.Equals(value) != true)) {
                    this.GuidField = value;
                    this.RaisePropertyChanged("Guid");
                }
            }
        }
    }
}

namespace Welrevio.Apps.Viewer.ListViewer.CMService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CMServiceClient : System.ServiceModel.ClientBase<ICMService>, ICMService {
        
        public CMServiceClient() {
        }
        
        public CMServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CMServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CMServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CMServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void Shutdown() {
            base.Channel.Shutdown();
        }
        
        public LogFlag GetLogFlag() {
            return base.Channel.GetLogFlag();
        }
        
        public void LogMessage(string module, string type, string message) {
            base.Channel.LogMessage(module, type, message);
        }
        
        public Session Logon(string userName, string password) {
            return base.Channel.Logon(userName, password);
        }
        
        public void Logoff() {
            base.Channel.Logoff();
        }
        
        public PublicRsaKey GetPublicRsaKeys() {
            return base.Channel.GetPublicRsaKeys();
        }
        
        public void DemandPermission(Permission perm) {
            base.Channel.DemandPermission(perm);
        }
        
        public GridColumn[] GetGridColumnList(int tabId) {
            return base.Channel.GetGridColumnList(tabId);
        }
        
        public void UpdateGridColumnList(int tabId, GridColumn[] gridColumns) {
            base.Channel.UpdateGridColumnList(tabId, gridColumns);
        }
        
        public Event[] GetEventList() {
            return base.Channel.GetEventList();
        }
        
        public string GetWebRoot() {
            return base.Channel.GetWebRoot();
        }

        public string GetProjectName() {
            return base.Channel.GetProjectName();
        }
        
        public UserSetting GetUserSettings() {
            return base.Channel.GetUserSettings();
        }
        
        public void SetUserSettings(UserSetting userSetting) {
            base.Channel.SetUserSettings(userSetting);
        }
        
        public ImageName[] GetImageListForTag(uint tagId) {
            return base.Channel.GetImageListForTag(tagId);
        }
        
        public PlcObjectFilter[] GetAvailableFilters(int tabId, bool bIncludeFilter, bool bIncludeContext, bool bIncludeTag, bool bIncludeFavorite, int skip, int take) {
            return base.Channel.GetAvailableFilters(tabId, bIncludeFilter, bIncludeContext, bIncludeTag, bIncludeFavorite, skip, take);
        }
        
        public PlcObjectFilter[] GetFavoritesFilters(string favoriteName) {
            return base.Channel.GetFavoritesFilters(favoriteName);
        }
        
        public PlcObjectConfiguration GetConfiguration(int tabId) {
            return base.Channel.GetConfiguration(tabId);
        }
        
        public void SaveConfiguration(PlcObjectConfiguration config) {
            base.Channel.SaveConfiguration(config);
        }
        
        public void SaveFavoriteConfiguration(PlcObjectFavorite favorite) {
            base.Channel.SaveFavoriteConfiguration(favorite);
        }
        
        public Station GetLocalStation() {
            return base.Channel.GetLocalStation();
        }
        
        public Station GetStation(int stationId) {
            return base.Channel.GetStation(stationId);
        }
        
        public bool CheckFavoriteName(string favoritename) {
            return base.Channel.CheckFavoriteName(favoritename);
        }
        
        public string GetTagValueAsString(uint tagId) {
            return base.Channel.GetTagValueAsString(tagId);
        }
        
        public PlcObject[] GetObjectsList(int tabId, TagFilterDefinition[] tagFilterDefinitions, uint batchStart, uint tagCount) {
            return base.Channel.GetObjectsList(tabId, tagFilterDefinitions, batchStart, tagCount);
        }
        
        public PlcObject[] GetBACnetProperties(uint[] tagIdList) {
            return base.Channel.GetBACnetProperties(tagIdList);
        }

        public PlcObject[] GetObjectsListFiltered(int tabId, string filterQuery) {
            return base.Channel.GetObjectsListFiltered(tabId, filterQuery);
        }
        
        public void ShowWindow(Welrevio.Apps.Viewer.ListViewer.CMService.WindowType window, string path) {
            base.Channel.ShowWindow(window, path);
        }
    }
}
