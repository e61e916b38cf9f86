/*
 * Holds one localized text for an object property in one language. It carries the system type,
 * object, property definition, language and index IDs that it applies to. Both constructors set
 * Index to 0, and the parameterless one fills every ID with -1 and the name with an empty string.
 */
using System;
using System.Runtime.Serialization;
using Welrevio.BO.SystemTypes;

namespace Welrevio.BO.Localization
{    
    /// <summary>
    /// Helper class for keeping language-dependent localization about localized objects
    /// <para>For internal use only</para>
    /// </summary>
    [DataContract]
    public class ObjectLocalization:EntityBase
    {
        public const string ClassName = "Welrevio.BO.Localization.ObjectLocalization";

        /// <summary>
        /// ObjectLocalization Constructor
        /// </summary>
        public ObjectLocalization() 
            : this(-1, -1, -1, -1, string.Empty)
        {
        }

        /// <summary>
        /// ObjectLocalization Constructor
        /// </summary>
        /// <param name="systemtypeid"></param>
        /// <param name="objectid"></param>
        /// <param name="propertydefinitionid"></param>
        /// <param name="languageid"></param>
        /// <param name="name"></param>
        public ObjectLocalization(int systemtypeid, int objectid, int propertydefinitionid, int languageid, string name)
            : base()
        {
            this.SystemTypeID = systemtypeid;
            this.ObjectID = objectid;
            this.PropertyDefinitionID = propertydefinitionid;
            // Index is not a constructor parameter, so every constructed instance starts at 0 and
            // only a later assignment changes it.
            this.Index = 0;
            this.LanguageID = languageid;
            // The name argument goes to the inherited Name; neither constructor sets LocalName, so
            // it stays null.
            this.Name = name;
        }

        public override int ObjectTypeID
        {
            get
            {
                return -52;
            }
        }

        [DataMember]
        public int LanguageID { get; set; }

        [DataMember]
        public int SystemTypeID { get; set; }

        [DataMember]
        public int ObjectID { get; set; }

        [DataMember]
        public int PropertyDefinitionID { get; set; }

        [DataMember]
        public int Index { get; set; }

        [DataMember]
        public string LocalName { get; set; }
    }
}
