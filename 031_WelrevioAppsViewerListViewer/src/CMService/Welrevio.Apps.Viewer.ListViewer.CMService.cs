namespace Welrevio.Apps.Viewer.ListViewer.CMService {
    using System.Runtime.Serialization;
    using System;
    

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserSetting", Namespace="http://schemas.datacontract.org/2004/07/Welrevio.BO.Session")]
    public partial class UserSetting : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AutoRefreshField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Tab1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Tab10Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Tab2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Tab3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Tab4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Tab5Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Tab6Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Tab7Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Tab8Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Tab9Field;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AutoRefresh {
            get {
                return this.AutoRefreshField;
            }
            set {
                if ((this.AutoRefreshField.Equals(value) != true)) {
                    this.AutoRefreshField = value;
                    this.RaisePropertyChanged("AutoRefresh");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Tab1 {
            get {
                return this.Tab1Field;
            }
            set {
                if ((object.ReferenceEquals(this.Tab1Field, value) != true)) {
                    this.Tab1Field = value;
                    this.RaisePropertyChanged("Tab1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Tab10 {
            get {
                return this.Tab10Field;
            }
            set {
                if ((object.ReferenceEquals(this.Tab10Field, value) != true)) {
                    this.Tab10Field = value;
                    this.RaisePropertyChanged("Tab10");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Tab2 {
            get {
                return this.Tab2Field;
            }
            set {
                if ((object.ReferenceEquals(this.Tab2Field, value) != true)) {
                    this.Tab2Field = value;
                    this.RaisePropertyChanged("Tab2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Tab3 {
            get {
                return this.Tab3Field;
            }
            set {
                if ((object.ReferenceEquals(this.Tab3Field, value) != true)) {
                    this.Tab3Field = value;
                    this.RaisePropertyChanged("Tab3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Tab4 {
            get {
                return this.Tab4Field;
            }
            set {
                if ((object.ReferenceEquals(this.Tab4Field, value) != true)) {
                    this.Tab4Field = value;
                    this.RaisePropertyChanged("Tab4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Tab5 {
            get {
                return this.Tab5Field;
            }
            set {
                if ((object.ReferenceEquals(this.Tab5Field, value) != true)) {
                    this.Tab5Field = value;
                    this.RaisePropertyChanged("Tab5");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Tab6 {
            get {
                return this.Tab6Field;
            }
            set {
                if ((object.ReferenceEquals(this.Tab6Field, value) != true)) {
                    this.Tab6Field = value;
                    this.RaisePropertyChanged("Tab6");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Tab7 {
            get {
                return this.Tab7Field;
            }
            set {
                if ((object.ReferenceEquals(this.Tab7Field, value) != true)) {
                    this.Tab7Field = value;
                    this.RaisePropertyChanged("Tab7");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Tab8 {
            get {
                return this.Tab8Field;
            }
            set {
                if ((object.ReferenceEquals(this.Tab8Field, value) != true)) {
                    this.Tab8Field = value;
                    this.RaisePropertyChanged("Tab8");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Tab9 {
            get {
                return this.Tab9Field;
            }
            set {
                if ((object.ReferenceEquals(this.Tab9Field, value) != true)) {
                    this.Tab9Field = value;
                    this.RaisePropertyChanged("Tab9");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
