/*
 * Maps an alarm level between two shapes: a typed, data-contract object, and a flat list of
 * property-value rows held by a generic object store. CastObjectInstanceToCMAlarmLevels reads that
 * store into an existing instance. It copies the common header fields from an ObjectInstanceBase,
 * then looks up each property by instance ID and property definition ID.
 * GetSimpleObjectPropertyValues goes the other way and emits one row per mapped property. Both
 * directions key each property by the same CMSystemPropertyDefinitionsID member, so a property
 * added to one method must be added to the other, or it will not round-trip.
 */
using System.Linq;
using Welrevio.BO.Util;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;

namespace Welrevio.BO.CMDefinitions
{
    /// <summary>
    /// Under the data contract only members marked DataMember are serialized, so ObjectTypeID and
    /// UNIQUE_NAME here are not part of the serialized shape.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class CMAlarmLevels : ObjectInstance
    {
        /// <summary>
        /// Holds the namespace-qualified name of this class as a literal, so moving or renaming the
        /// class leaves this text out of step unless it is edited by hand.
        /// </summary>
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMAlarmLevels";

        /// <summary>
        /// Every instance reports the same fixed type ID, -100002, from this getter, whatever value
        /// is assigned to the property elsewhere.
        /// </summary>
        public override int ObjectTypeID
        {
            get
            {
                return -100002;
            }
        }

        /// <summary>
        /// Returns the literal text "true", a string rather than a bool, and takes no input from
        /// the object's state.
        /// </summary>
        [SystemTypeSettingAttribute("", "", "1.0", true)]
        public string UNIQUE_NAME
        {
            get
            {
                return "true";
            }
        }

        /// <summary>
        /// Each mapped property pairs a DataMember with a SystemPropertyMapping naming the
        /// CMSystemPropertyDefinitionsID member of the same name; that ID is the key used to find
        /// and emit its row in the two conversion methods below.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.Path, "", true)]
        public string Path
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.LevelID, "", true)]
        public int LevelID
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.Family, "", true)]
        public string Family
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.Severity, "", true)]
        public int Severity
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.Class, "", true)]
        public int Class
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.Zone, "", true)]
        public int Zone
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.Attributes, "", true)]
        public int Attributes
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.InfoFile, "", true)]
        public string InfoFile
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.UserGroups, "", true)]
        public int UserGroups
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.DelayTime, "", true)]
        public int DelayTime
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.UserField1, "", true)]
        public string UserField1
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.UserField2, "", true)]
        public string UserField2
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.UserField3, "", true)]
        public string UserField3
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.UserField4, "", true)]
        public string UserField4
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.UserField5, "", true)]
        public string UserField5
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.InhibitTagID, "", true)]
        public int InhibitTagID
        {
            get;
            set;
        }

        /// <summary>
        /// The only double-typed property, so both conversion methods pass it through to the
        /// numeric slot without any conversion.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.InhibitTagValue, "", true)]
        public double InhibitTagValue
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.InhibitTimeout, "", true)]
        public uint InhibitTimeout
        {
            get;
            set;
        }

        /// <summary>
        /// Fills the caller's instance in place and replaces nothing, so the instance must not be
        /// null or the first assignment throws. A property with no matching row keeps whatever
        /// value it already had, such as a constructor default. Rows belonging to other instances
        /// in the array are ignored.
        /// </summary>
        public static void CastObjectInstanceToCMAlarmLevels(ObjectInstanceBase objectInstanceBase, SimpleObjectPropertyValue[] simpleObjectPropertyValues, ref CMAlarmLevels cmAlarmLevels)
        {
            // Header fields come straight from the base record and do not depend on any property
            // row.
            cmAlarmLevels.Name = objectInstanceBase.Name;
            cmAlarmLevels.ApplicationID = objectInstanceBase.ApplicationID;
            cmAlarmLevels.ID = objectInstanceBase.ID;
            cmAlarmLevels.IconID = objectInstanceBase.IconID;
            cmAlarmLevels.LastChange = objectInstanceBase.LastChange;
            cmAlarmLevels.ObjectTypeID = objectInstanceBase.ObjectTypeID;
            cmAlarmLevels.TimezoneID = objectInstanceBase.TimezoneID;
            cmAlarmLevels.Deleted = objectInstanceBase.Deleted;

            // Filters once by the base record's ID so each lookup below scans only this object's
            // rows. Example: with rows for objects 5 and 7, casting object 5 keeps only the rows
            // whose ObjectInstanceID is 5.
            SimpleObjectPropertyValue[] entries = (from e in simpleObjectPropertyValues
            where e.ObjectInstanceID == objectInstanceBase.ID
            select e).ToArray();

            SimpleObjectPropertyValue entry = null;
            // FirstOrDefault means that, if two rows share a definition ID, the first in array
            // order wins; if none matches, entry is null and Path is left unchanged.
            entry = (from e in entries where e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.Path select e).FirstOrDefault();
            if (entry != null) cmAlarmLevels.Path = entry.StringValue;

            entry = (from e in entries where e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.LevelID select e).FirstOrDefault();
            // Numeric rows keep their number in Value, so integer properties are read through
            // BOUtil.Convert<int> rather than from StringValue.
            if (entry != null) cmAlarmLevels.LevelID = BOUtil.Convert<int>(entry.Value.Value);

            entry = (from e in entries where e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.Family select e).FirstOrDefault();
            // String properties are taken from StringValue, the slot GetSimpleObjectPropertyValues
            // fills for text.
            if (entry != null) cmAlarmLevels.Family = entry.StringValue;

            entry = (from e in entries where e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.Severity select e).FirstOrDefault();
            if (entry != null) cmAlarmLevels.Severity = BOUtil.Convert<int>(entry.Value.Value);

            entry = (from e in entries where e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.Class select e).FirstOrDefault();
            if (entry != null) cmAlarmLevels.Class = BOUtil.Convert<int>(entry.Value.Value);

            entry = (from e in entries where e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.Zone select e).FirstOrDefault();
            if (entry != null) cmAlarmLevels.Zone = BOUtil.Convert<int>(entry.Value.Value);

            entry = (from e in entries where e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.Attributes select e).FirstOrDefault();
            // The remaining integer properties follow the same lookup and convert pattern, each
            // keyed by its own definition ID.
            if (entry != null) cmAlarmLevels.Attributes = BOUtil.Convert<int>(entry.Value.Value);

            entry = (from e in entries where e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.InfoFile select e).FirstOrDefault();
            // InfoFile and the UserField rows that follow are text and read from StringValue in
            // the same way as Path and Family.
            if (entry != null) cmAlarmLevels.InfoFile = entry.StringValue;

            entry = (from e in entries where e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.UserGroups select e).FirstOrDefault();
            if (entry != null) cmAlarmLevels.UserGroups = BOUtil.Convert<int>(entry.Value.Value);

            entry = (from e in entries where e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.DelayTime select e).FirstOrDefault();
            if (entry != null) cmAlarmLevels.DelayTime = BOUtil.Convert<int>(entry.Value.Value);

            entry = (from e in entries where e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.UserField1 select e).FirstOrDefault();
            if (entry != null) cmAlarmLevels.UserField1 = entry.StringValue;

            entry = (from e in entries where e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.UserField2 select e).FirstOrDefault();
            if (entry != null) cmAlarmLevels.UserField2 = entry.StringValue;

            entry = (from e in entries where e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.UserField3 select e).FirstOrDefault();
            if (entry != null) cmAlarmLevels.UserField3 = entry.StringValue;

            entry = (from e in entries where e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.UserField4 select e).FirstOrDefault();
            if (entry != null) cmAlarmLevels.UserField4 = entry.StringValue;

            entry = (from e in entries where e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.UserField5 select e).FirstOrDefault();
            if (entry != null) cmAlarmLevels.UserField5 = entry.StringValue;

            entry = (from e in entries where e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.InhibitTagID select e).FirstOrDefault();
            // InhibitTagID is an int like LevelID and goes through the same integer conversion.
            if (entry != null) cmAlarmLevels.InhibitTagID = BOUtil.Convert<int>(entry.Value.Value);

            entry = (from e in entries where e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.InhibitTagValue select e).FirstOrDefault();
            // Assigned directly because the property is already a double, matching how it is
            // written out below.
            if (entry != null) cmAlarmLevels.InhibitTagValue = entry.Value.Value;

            entry = (from e in entries where e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.InhibitTimeout select e).FirstOrDefault();
            // Converted to uint to match the property's unsigned type.
            if (entry != null) cmAlarmLevels.InhibitTimeout = BOUtil.Convert<uint>(entry.Value.Value);
        }

        /// <summary>
        /// Builds a new list with 18 rows, one per mapped property, each keyed by the object's ID
        /// and a definition ID. Text properties fill only the last argument and pass null as the
        /// number. Numeric ones fill only the number and pass null as the text. Every row passes 0
        /// as the third argument.
        /// </summary>
        public static System.Collections.Generic.List<SimpleObjectPropertyValue> GetSimpleObjectPropertyValues(CMAlarmLevels cmAlarmLevels)
        {
            // Integer and unsigned values widen to double exactly, so reading these rows back
            // through CastObjectInstanceToCMAlarmLevels restores the same numbers. For example, a
            // LevelID of 3 becomes 3.0 and returns as 3. Convert.ToString on a string returns it
            // unchanged, so a null text property is written as a null text value.
            return new System.Collections.Generic.List<SimpleObjectPropertyValue> {
                new SimpleObjectPropertyValue(cmAlarmLevels.ID, CMSystemPropertyDefinitionsID.Path, 0, null, System.Convert.ToString(cmAlarmLevels.Path)),
                new SimpleObjectPropertyValue(cmAlarmLevels.ID, CMSystemPropertyDefinitionsID.LevelID, 0, System.Convert.ToDouble(cmAlarmLevels.LevelID), null),
                new SimpleObjectPropertyValue(cmAlarmLevels.ID, CMSystemPropertyDefinitionsID.Family, 0, null, System.Convert.ToString(cmAlarmLevels.Family)),
                new SimpleObjectPropertyValue(cmAlarmLevels.ID, CMSystemPropertyDefinitionsID.Severity, 0, System.Convert.ToDouble(cmAlarmLevels.Severity), null),
                new SimpleObjectPropertyValue(cmAlarmLevels.ID, CMSystemPropertyDefinitionsID.Class, 0, System.Convert.ToDouble(cmAlarmLevels.Class), null),
                new SimpleObjectPropertyValue(cmAlarmLevels.ID, CMSystemPropertyDefinitionsID.Zone, 0, System.Convert.ToDouble(cmAlarmLevels.Zone), null),
                new SimpleObjectPropertyValue(cmAlarmLevels.ID, CMSystemPropertyDefinitionsID.Attributes, 0, System.Convert.ToDouble(cmAlarmLevels.Attributes), null),
                new SimpleObjectPropertyValue(cmAlarmLevels.ID, CMSystemPropertyDefinitionsID.InfoFile, 0, null, System.Convert.ToString(cmAlarmLevels.InfoFile)),
                new SimpleObjectPropertyValue(cmAlarmLevels.ID, CMSystemPropertyDefinitionsID.UserGroups, 0, System.Convert.ToDouble(cmAlarmLevels.UserGroups), null),
                new SimpleObjectPropertyValue(cmAlarmLevels.ID, CMSystemPropertyDefinitionsID.DelayTime, 0, System.Convert.ToDouble(cmAlarmLevels.DelayTime), null),
                new SimpleObjectPropertyValue(cmAlarmLevels.ID, CMSystemPropertyDefinitionsID.UserField1, 0, null, System.Convert.ToString(cmAlarmLevels.UserField1)),
                new SimpleObjectPropertyValue(cmAlarmLevels.ID, CMSystemPropertyDefinitionsID.UserField2, 0, null, System.Convert.ToString(cmAlarmLevels.UserField2)),
                new SimpleObjectPropertyValue(cmAlarmLevels.ID, CMSystemPropertyDefinitionsID.UserField3, 0, null, System.Convert.ToString(cmAlarmLevels.UserField3)),
                new SimpleObjectPropertyValue(cmAlarmLevels.ID, CMSystemPropertyDefinitionsID.UserField4, 0, null, System.Convert.ToString(cmAlarmLevels.UserField4)),
                new SimpleObjectPropertyValue(cmAlarmLevels.ID, CMSystemPropertyDefinitionsID.UserField5, 0, null, System.Convert.ToString(cmAlarmLevels.UserField5)),
                new SimpleObjectPropertyValue(cmAlarmLevels.ID, CMSystemPropertyDefinitionsID.InhibitTagID, 0, System.Convert.ToDouble(cmAlarmLevels.InhibitTagID), null),
                new SimpleObjectPropertyValue(cmAlarmLevels.ID, CMSystemPropertyDefinitionsID.InhibitTagValue, 0, cmAlarmLevels.InhibitTagValue, null),
                new SimpleObjectPropertyValue(cmAlarmLevels.ID, CMSystemPropertyDefinitionsID.InhibitTimeout, 0, System.Convert.ToDouble(cmAlarmLevels.InhibitTimeout), null) 
            };
        }
    }
}
