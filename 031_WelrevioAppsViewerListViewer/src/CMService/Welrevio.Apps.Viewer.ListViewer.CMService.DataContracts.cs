/*
 * The data contracts of the CM service (019's BO types on the wire) that the List Viewer's proxy
 * passes, with their members; members a newer service adds travel in ExtensionData.
 */
namespace Welrevio.Apps.Viewer.ListViewer.CMService {
    using System.ComponentModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// Holds only extension data. The KnownType attributes let the data contract serializer accept
    /// the three named derived contracts wherever a member is typed TimeScheduler, and without them
    /// such an element is rejected.
    /// </summary>
    [DataContract(Name="TimeScheduler", Namespace="http://schemas.datacontract.org/2004/07/Welrevio.BO.PlcObject")]
    [KnownType(typeof(BacNetTimeScheduler))]
    [KnownType(typeof(Zp2400TimeScheduler))]
    [KnownType(typeof(Zp3600TimeScheduler))]
    [System.Serializable]
    public class TimeScheduler : IExtensibleDataObject, INotifyPropertyChanged {
        /// <summary>
        /// [NonSerialized] keeps the field out of binary ([Serializable]) copies only. The data
        /// contract serializer ignores it and fills the field through ExtensionData, so elements
        /// this proxy does not know are sent back unchanged.
        /// </summary>
        [System.NonSerialized]
        private ExtensionDataObject extensionDataField;

        /// <summary>
        /// The serializer sets this on read and writes it back on send. A newly built instance
        /// starts with null, so nothing extra is sent.
        /// </summary>
        public ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        /// <summary>
        /// The field: target puts NonSerialized on the event's delegate field, so a binary copy of
        /// the object does not try to take its subscribers along.
        /// </summary>
        [field: System.NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Derived types call this to announce a changed property. The handler is copied to a local
        /// first, so a subscriber removed on another thread between the null check and the call
        /// cannot cause a NullReferenceException.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [DataContract(Name="Session", Namespace="http://schemas.datacontract.org/2004/07/Welrevio.BO.Session")]
    [System.Serializable]
    public partial class Session : IExtensibleDataObject {
        /// <summary>
        /// Same pattern as TimeScheduler. The declaration shown here adds no data member, so
        /// whatever a received Session carries is kept in this field and is returned as it arrived.
        /// </summary>
        [System.NonSerialized]
        private ExtensionDataObject extensionDataField;

        public ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
    }

    [DataContract(Name="PublicRsaKey", Namespace="http://schemas.datacontract.org/2004/07/Welrevio.BO.Security")]
    [System.Serializable]
    public partial class PublicRsaKey : IExtensibleDataObject {
        [System.NonSerialized]
        private ExtensionDataObject extensionDataField;

        public ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        /// <summary>
        /// No member sets Name or Order, so each wire element is named after its property and the
        /// serializer orders the elements alphabetically. Renaming a property breaks the match with
        /// the service.
        /// </summary>
        [DataMember]
        public string Exponent { get; set; }

        [DataMember]
        public string Modulus { get; set; }
    }

    [DataContract(Name="Event", Namespace="http://schemas.datacontract.org/2004/07/Welrevio.BO.Event")]
    [System.Serializable]
    public partial class Event : IExtensibleDataObject {
        [System.NonSerialized]
        private ExtensionDataObject extensionDataField;

        public ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        /// <summary>
        /// IsRequired is not set, so a missing element leaves the default value: 0 for Id and null
        /// for Name.
        /// </summary>
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }
    }

    [DataContract(Name="ImageName", Namespace="http://schemas.datacontract.org/2004/07/Welrevio.BO.Image")]
    [System.Serializable]
    public partial class ImageName : IExtensibleDataObject {
        [System.NonSerialized]
        private ExtensionDataObject extensionDataField;

        public ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        /// <summary>
        /// ImageName has the same shape as Event but its own contract name and namespace, so the
        /// two cannot stand in for each other on the wire.
        /// </summary>
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }
    }

    [DataContract(Name="Station", Namespace="http://schemas.datacontract.org/2004/07/Welrevio.BO.Network")]
    [System.Serializable]
    public partial class Station : IExtensibleDataObject {
        [System.NonSerialized]
        private ExtensionDataObject extensionDataField;

        public ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        /// <summary>
        /// Kept as the text the service sends; an absent element gives null, not an empty string.
        /// </summary>
        [DataMember]
        public string IPAddress { get; set; }

        [DataMember]
        public bool IsLocal { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int Number { get; set; }
    }

    [DataContract(Name="PlcObjectFilter", Namespace="http://schemas.datacontract.org/2004/07/Welrevio.BO.PlcObject")]
    [System.Serializable]
    public partial class PlcObjectFilter : IExtensibleDataObject {
        [System.NonSerialized]
        private ExtensionDataObject extensionDataField;

        public ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        /// <summary>
        /// The value on the wire must be one of the named members of PlcObjectFilterType, or
        /// reading the message fails.
        /// </summary>
        [DataMember]
        public PlcObjectFilterType FilterType { get; set; }

        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }
    }

    [DataContract(Name="PlcObjectFavorite", Namespace="http://schemas.datacontract.org/2004/07/Welrevio.BO.PlcObject")]
    [System.Serializable]
    public partial class PlcObjectFavorite : IExtensibleDataObject {
        [System.NonSerialized]
        private ExtensionDataObject extensionDataField;

        public ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [DataMember]
        public string FavoriteName { get; set; }

        /// <summary>
        /// Each read produces a new array. A null Filters (from an absent or nil element) is not
        /// the same as an empty one.
        /// </summary>
        [DataMember]
        public PlcObjectFilter[] Filters { get; set; }
    }

    [DataContract(Name="PlcObjectConfiguration", Namespace="http://schemas.datacontract.org/2004/07/Welrevio.BO.PlcObject")]
    [System.Serializable]
    public partial class PlcObjectConfiguration : IExtensibleDataObject {
        [System.NonSerialized]
        private ExtensionDataObject extensionDataField;

        public ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [DataMember]
        public string EventSummaryName { get; set; }

        /// <summary>
        /// Uses the same filter contract as PlcObjectFavorite, so a filter list has the same shape
        /// in a favorite and in a tab configuration.
        /// </summary>
        [DataMember]
        public PlcObjectFilter[] Filters { get; set; }

        [DataMember]
        public int TabID { get; set; }

        [DataMember]
        public int ValueDecimalPlaces { get; set; }
    }

    [DataContract(Name="PlcObject", Namespace="http://schemas.datacontract.org/2004/07/Welrevio.BO.PlcObject")]
    [System.Serializable]
    public partial class PlcObject : IExtensibleDataObject {
        [System.NonSerialized]
        private ExtensionDataObject extensionDataField;

        public ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string DriverName { get; set; }

        /// <summary>
        /// This Id is unsigned, unlike the int Id of Event and ImageName, so values above
        /// Int32.MaxValue fit here.
        /// </summary>
        [DataMember]
        public uint Id { get; set; }

        [DataMember]
        public bool InAlarm { get; set; }

        [DataMember]
        public bool InFault { get; set; }

        [DataMember]
        public bool IsProtected { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool OOS { get; set; }

        [DataMember]
        public bool Offline { get; set; }

        [DataMember]
        public bool Overridden { get; set; }

        /// <summary>
        /// Typed as the base contract. Because of TimeScheduler's KnownType list, the element may
        /// hold any of its three derived types.
        /// </summary>
        [DataMember]
        public TimeScheduler Schedule { get; set; }

        /// <summary>
        /// A plain string, not the Station contract declared above; it holds only the text the
        /// service writes.
        /// </summary>
        [DataMember]
        public string Station { get; set; }

        [DataMember]
        public bool Trend { get; set; }

        [DataMember]
        public PlcObjectType Type { get; set; }

        /// <summary>
        /// The value travels as text, and this contract does no conversion on it.
        /// </summary>
        [DataMember]
        public string Value { get; set; }
    }

    [DataContract(Name="TagFilterName", Namespace="http://schemas.datacontract.org/2004/07/Welrevio.BO.Tag")]
    [System.Serializable]
    public partial class TagFilterName : IExtensibleDataObject {
        /// <summary>
        /// The base of TagFilterDefinition and the only one of the pair that declares the
        /// ExtensionData field; the derived type inherits it.
        /// </summary>
        [System.NonSerialized]
        private ExtensionDataObject extensionDataField;

        public ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [DataMember]
        public string Name { get; set; }
    }

    [DataContract(Name="TagFilterDefinition", Namespace="http://schemas.datacontract.org/2004/07/Welrevio.BO.Tag")]
    [System.Serializable]
    public partial class TagFilterDefinition : TagFilterName {

        /// <summary>
        /// In the XML, derived members come after the base's Name and are sorted alphabetically
        /// among themselves.
        /// </summary>
        [DataMember]
        public string Address { get; set; }

        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// An absent list deserializes as null, not as an empty array.
        /// </summary>
        [DataMember]
        public string[] StationList { get; set; }

        [DataMember]
        public string TagNameExpression { get; set; }

        [DataMember]
        public FilterTagType TagType { get; set; }

        /// <summary>
        /// VpiFrom and VpiTo are taken as received; nothing here checks that VpiFrom is not above
        /// VpiTo.
        /// </summary>
        [DataMember]
        public uint VpiFrom { get; set; }

        [DataMember]
        public uint VpiTo { get; set; }
    }

    [DataContract(Name="GridColumn", Namespace="http://schemas.datacontract.org/2004/07/Welrevio.BO.Studio")]
    [System.Serializable]
    public partial class GridColumn : IExtensibleDataObject {
        [System.NonSerialized]
        private ExtensionDataObject extensionDataField;

        public ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        /// <summary>
        /// Filter and SortDirection are free strings that the contract does not constrain, so any
        /// text the service stores comes back unchanged.
        /// </summary>
        [DataMember]
        public string Filter { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string SortDirection { get; set; }
    }
}
