using System;
using System.Runtime.Serialization;

namespace Welrevio.BO.Services {
    /// <summary>
    /// A service and the address it was found at. Two of them are equal when they stand for the same
    /// service (the same service GUID), so the address can be refreshed while it is a dictionary key.
    /// </summary>
    [DataContract]
    public class DorreLioUri {

        public DorreLioUri(Uri uri, DorreLio svc) {
            Uri = uri;
            Svc = svc;
        }

        [DataMember]
        public Uri Uri { get; set; }

        [DataMember]
        public DorreLio Svc { get; set; }

        public override bool Equals(object obj) {
            DorreLioUri other = obj as DorreLioUri;
            if (other == null)
                return false;
            if (Svc == null || other.Svc == null)
                return Svc == null && other.Svc == null;
            return Svc.Guid == other.Svc.Guid;
        }

        public override int GetHashCode() {
            return Svc == null ? 0 : Svc.Guid.GetHashCode();
        }
    }
}
