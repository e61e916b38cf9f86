/*
 * Describes an icon entity. It adds an image file name and an optional application ID to the
 * common entity fields, and reports the Icon system type as its object type.
 */
using System;
using System.Runtime.Serialization;

using Welrevio.BO.SystemTypes;

namespace Welrevio.BO.Objects
{
    /// <summary>
    /// An icon: a name and the image file it shows.
    /// </summary>
    [DataContract]
    public class Icon : EntityBase
    {
        public const string ClassName = "Welrevio.BO.Objects.Icon";

        public Icon()
        {
            // A new icon starts with ID -1, an empty name and file name, the current UTC time as
            // its last change, and no application.
            ID = -1;
            Name = String.Empty;
            FileName = String.Empty;
            LastChange = DateTime.UtcNow;
            Deleted = false;
            ApplicationID = null;
        }

        public override int ObjectTypeID
        {
            get
            {
                return (int)CommonSystemTypesID.Icon;
            }
        }

        [DataMember]
        public string FileName { get; set; }

        [DataMember]
        public int? ApplicationID { get; set; }
    }
}
