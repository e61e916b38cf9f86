/*
 * Defines a timetable profile object whose settings (profile number, time interval, day bounds,
 * week start, font, colours and display flags) move between typed properties and flat
 * property-value records. CastObjectInstanceToCMUM_TimetableProfil_T fills an existing instance
 * from a base object and a shared pool of records. GetSimpleObjectPropertyValues turns an instance
 * back into records. Both methods use the same literal definition IDs, with numbers in the numeric
 * slot and text in the string slot, so what one writes the other reads back. A new setting must be
 * added to both with the same ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

using System.ServiceModel;
using System.ComponentModel.DataAnnotations;

using Welrevio.BO.Objects;

using System.Globalization;

namespace Welrevio.BO.CMDefinitions
{
    /// <summary>
    /// Only members tagged DataMemberAttribute join the data contract, so ClassName, ObjectTypeID
    /// and UNIQUE_NAME are not serialized by this class.
    /// </summary>
    [DataContractAttribute]
    public class CMUM_TimetableProfil_T : ObjectInstance
    {
        /// <summary>
        /// Equals the namespace plus class name, so renaming or moving the class requires editing
        /// this string too.
        /// </summary>
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMUM_TimetableProfil_T";

        /// <summary>
        /// Only the getter is overridden, so a read through this type yields this constant even
        /// after the cast method assigns ObjectTypeID from the base object.
        /// </summary>
        public override int ObjectTypeID
        {
            get
            {
                return -100042;
            }
        }

        /// <summary>
        /// Returns the constant string "true" on every read and has no setter, so it holds no
        /// per-instance state.
        /// </summary>
        [SystemTypeSetting("", "", "1.0", true)]
        public string UNIQUE_NAME
        {
            get
            {
                return "true";
            }
        }
        /// <summary>
        /// Each property below has a mapping attribute and is also read and written under a literal
        /// ID in the two conversion methods, for example ProfilID under -100178 in both.
        /// </summary>
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.ProfilID, "", true)]
        [DataMemberAttribute]
        public int ProfilID { get; set; }

        [DataMemberAttribute]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.TimeInterval, "", true)]
        public int TimeInterval { get; set; }

       /// <summary>
       /// DayStarts and DayEnds are the only dates, and they are stored as invariant-culture text
       /// rather than as numbers.
       /// </summary>
       [SystemPropertyMapping(Property.CommonSystemPropertyDefinitionsID.StartDate, "", true)]
        [DataMemberAttribute]
        public DateTime DayStarts { get; set; }
        [DataMemberAttribute]
        [SystemPropertyMapping(Property.CommonSystemPropertyDefinitionsID.EndDate, "", true)]
        public DateTime DayEnds { get; set; }

        [DataMemberAttribute]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.WeekStart, "", true)]
        public int WeekStart { get; set; }


        /// <summary>
        /// FontName is copied as text in both directions with no conversion, so a null name stays
        /// null.
        /// </summary>
        [SystemPropertyMapping(Property.StylePropertyDefinitionsID.FontName, "", true)]
        [DataMemberAttribute]
        public string FontName { get; set; }
        [DataMemberAttribute]
        [SystemPropertyMapping(Property.StylePropertyDefinitionsID.FontSize, "", true)]
        public int FontSize { get; set; }
        [DataMemberAttribute]
        [SystemPropertyMapping(Property.StylePropertyDefinitionsID.FontStyle, "", true)]
        public int FontStyle { get; set; }
        /// <summary>
        /// Colours are uint values, and converting them to double for storage is exact because
        /// every uint fits in a double's 53-bit mantissa; for example, 4294967295 is stored
        /// unchanged.
        /// </summary>
        [SystemPropertyMapping(Property.StylePropertyDefinitionsID.HeaderBackGroundColor, "", true)]
        [DataMemberAttribute]
        public uint HeaderBackGroundColor { get; set; }
        [DataMemberAttribute]
        [SystemPropertyMapping(Property.StylePropertyDefinitionsID.HeaderTextColor, "", true)]
        public uint HeaderTextColor { get; set; }
        [DataMemberAttribute]
        [SystemPropertyMapping(Property.StylePropertyDefinitionsID.CellBackGroundColor, "", true)]
        public uint CellBackGroundColor { get; set; }
        [DataMemberAttribute]
        [SystemPropertyMapping(Property.StylePropertyDefinitionsID.CellTextColor, "", true)]
        public uint CellTextColor { get; set; }
        [DataMemberAttribute]
        [SystemPropertyMapping(Property.StylePropertyDefinitionsID.GridlinesColor, "", true)]
        public uint GridlinesColor { get; set; }
        [DataMemberAttribute]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.WeekDayBackGroundColor, "", true)]
        public uint WeekDayBackGroundColor { get; set; }
        [DataMemberAttribute]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.WeekDayTextColor, "", true)]
        public uint WeekDayTextColor { get; set; }
        [DataMemberAttribute]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.SpecialDayTextColor, "", true)]
        public uint SpecialDayTextColor { get; set; }
        [DataMemberAttribute]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.GridlinesOptions, "", true)]
        public int GridlinesOptions { get; set; }

        [DataMemberAttribute]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.TeamName, "", true)]
        public bool TeamName { get; set; }
        [DataMemberAttribute]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.WeekSeparator, "", true)]
        public bool WeekSeparator { get; set; }

        /// <summary>
        /// Fills the given instance in place by copying the base object's fields first and then
        /// looking up each of the 19 settings among that object's records. All three arguments must
        /// be non-null. A setting with no record keeps the value the instance already had, so a
        /// fresh instance gets 0, false, null or DateTime.MinValue for any missing setting.
        /// </summary>
        public static void CastObjectInstanceToCMUM_TimetableProfil_T(ObjectInstanceBase objectInstanceBase, SimpleObjectPropertyValue[] simpleObjectPropertyValues, ref CMUM_TimetableProfil_T cmTimetableProfil)
        {
            cmTimetableProfil.Name = objectInstanceBase.Name;
            cmTimetableProfil.ApplicationID = objectInstanceBase.ApplicationID;
            cmTimetableProfil.ID = objectInstanceBase.ID;
            cmTimetableProfil.IconID = objectInstanceBase.IconID;
            cmTimetableProfil.LastChange = objectInstanceBase.LastChange;
            cmTimetableProfil.ObjectTypeID = objectInstanceBase.ObjectTypeID;
            cmTimetableProfil.TimezoneID = objectInstanceBase.TimezoneID;
            cmTimetableProfil.Deleted = objectInstanceBase.Deleted;

            // The pool may hold records for many objects, so it is filtered to this ID once into
            // an array and the 19 lookups scan only that array; if no record matches, only the
            // base fields change.
            var queryResult = simpleObjectPropertyValues.Where(e => e.ObjectInstanceID == objectInstanceBase.ID).ToArray();

            // FirstOrDefault takes the first matching record, so when one object has duplicate
            // records for an ID the earlier record wins; this holds for every lookup below.
            var simpleObjectPropertyValue = queryResult.FirstOrDefault(e => e.PropertyDefinitionID == -100178);
            if (simpleObjectPropertyValue != null)
            {
                // Numeric settings come from the record's Value, which the write method fills with
                // the property's double form, and BOUtil.Convert turns that back into the
                // property's type.
                cmTimetableProfil.ProfilID = BO.Util.BOUtil.Convert<int>(simpleObjectPropertyValue.Value.Value);
            }

            simpleObjectPropertyValue = queryResult.FirstOrDefault(e => e.PropertyDefinitionID == -100177);
            if (simpleObjectPropertyValue != null)
            {
                cmTimetableProfil.TimeInterval = BO.Util.BOUtil.Convert<int>(simpleObjectPropertyValue.Value.Value);
            }

            simpleObjectPropertyValue = queryResult.FirstOrDefault(e => e.PropertyDefinitionID == -28);
            if (simpleObjectPropertyValue != null)
            {
                // The parse uses the invariant culture, as the write does, so the text round-trips
                // on any locale. The invariant general format is MM/dd/yyyy HH:mm:ss, which keeps
                // no fractions of a second. DateTime.Parse throws on unreadable text, which stops
                // the cast with the earlier fields already set.
                cmTimetableProfil.DayStarts = DateTime.Parse(BO.Util.BOUtil.Convert<String>(simpleObjectPropertyValue.StringValue), System.Globalization.CultureInfo.InvariantCulture);
            }

            simpleObjectPropertyValue = queryResult.FirstOrDefault(e => e.PropertyDefinitionID == -29);
            if (simpleObjectPropertyValue != null)
            {
                cmTimetableProfil.DayEnds = DateTime.Parse(BO.Util.BOUtil.Convert<String>(simpleObjectPropertyValue.StringValue), System.Globalization.CultureInfo.InvariantCulture);
            }

            simpleObjectPropertyValue = queryResult.FirstOrDefault(e => e.PropertyDefinitionID == -100180);
            if (simpleObjectPropertyValue != null)
            {
                cmTimetableProfil.WeekStart = BO.Util.BOUtil.Convert<int>(simpleObjectPropertyValue.Value.Value);
            }

            simpleObjectPropertyValue = queryResult.FirstOrDefault(e => e.PropertyDefinitionID == -9003);
            if (simpleObjectPropertyValue != null)
            {
                cmTimetableProfil.FontName = simpleObjectPropertyValue.StringValue;
            }

            simpleObjectPropertyValue = queryResult.FirstOrDefault(e => e.PropertyDefinitionID == -9004);
            if (simpleObjectPropertyValue != null)
            {
                cmTimetableProfil.FontSize = BO.Util.BOUtil.Convert<int>(simpleObjectPropertyValue.Value.Value);
            }

            simpleObjectPropertyValue = queryResult.FirstOrDefault(e => e.PropertyDefinitionID == -9008);
            if (simpleObjectPropertyValue != null)
            {
                cmTimetableProfil.FontStyle = BO.Util.BOUtil.Convert<int>(simpleObjectPropertyValue.Value.Value);
            }

            simpleObjectPropertyValue = queryResult.FirstOrDefault(e => e.PropertyDefinitionID == -9009);
            if (simpleObjectPropertyValue != null)
            {
                cmTimetableProfil.HeaderBackGroundColor =  BO.Util.BOUtil.Convert<uint>(simpleObjectPropertyValue.Value.Value);
            }

            simpleObjectPropertyValue = queryResult.FirstOrDefault(e => e.PropertyDefinitionID == -9010);
            if (simpleObjectPropertyValue != null)
            {
                cmTimetableProfil.HeaderTextColor =  BO.Util.BOUtil.Convert<uint>(simpleObjectPropertyValue.Value.Value);
            }

            simpleObjectPropertyValue = queryResult.FirstOrDefault(e => e.PropertyDefinitionID == -9011);
            if (simpleObjectPropertyValue != null)
            {
                cmTimetableProfil.CellBackGroundColor =  BO.Util.BOUtil.Convert<uint>(simpleObjectPropertyValue.Value.Value);
            }

            simpleObjectPropertyValue = queryResult.FirstOrDefault(e => e.PropertyDefinitionID == -9012);
            if (simpleObjectPropertyValue != null)
            {
                cmTimetableProfil.CellTextColor =  BO.Util.BOUtil.Convert<uint>(simpleObjectPropertyValue.Value.Value);
            }

            simpleObjectPropertyValue = queryResult.FirstOrDefault(e => e.PropertyDefinitionID == -9013);
            if (simpleObjectPropertyValue != null)
            {
                cmTimetableProfil.GridlinesColor =  BO.Util.BOUtil.Convert<uint>(simpleObjectPropertyValue.Value.Value);
            }

            simpleObjectPropertyValue = queryResult.FirstOrDefault(e => e.PropertyDefinitionID == -100181);
            if (simpleObjectPropertyValue != null)
            {
                cmTimetableProfil.WeekDayBackGroundColor = BO.Util.BOUtil.Convert<uint>(simpleObjectPropertyValue.Value.Value);
            }
            simpleObjectPropertyValue = queryResult.FirstOrDefault(e => e.PropertyDefinitionID == -100182);
            if (simpleObjectPropertyValue != null)
            {
                cmTimetableProfil.WeekDayTextColor = BO.Util.BOUtil.Convert<uint>(simpleObjectPropertyValue.Value.Value);
            }
            simpleObjectPropertyValue = queryResult.FirstOrDefault(e => e.PropertyDefinitionID == -100183);
            if (simpleObjectPropertyValue != null)
            {
               cmTimetableProfil.SpecialDayTextColor = BO.Util.BOUtil.Convert<uint>(simpleObjectPropertyValue.Value.Value);
            }
            simpleObjectPropertyValue = queryResult.FirstOrDefault(e => e.PropertyDefinitionID == -100184);
            if (simpleObjectPropertyValue != null)
            {
               cmTimetableProfil.GridlinesOptions = BO.Util.BOUtil.Convert<int>(simpleObjectPropertyValue.Value.Value);
            }

            simpleObjectPropertyValue = queryResult.FirstOrDefault(e => e.PropertyDefinitionID == -100185);
            if (simpleObjectPropertyValue != null)
            {
                // Flags are read from the numeric slot, which holds 1.0 or 0.0 on write.
                cmTimetableProfil.TeamName = BO.Util.BOUtil.Convert<bool>(simpleObjectPropertyValue.Value.Value);
            }

            simpleObjectPropertyValue = queryResult.FirstOrDefault(e => e.PropertyDefinitionID == -100186);
            if (simpleObjectPropertyValue != null)
            {
                cmTimetableProfil.WeekSeparator = BO.Util.BOUtil.Convert<bool>(simpleObjectPropertyValue.Value.Value);
            }
        }
     

        /// <summary>
        /// Builds a new list of 19 records, one per setting, each tagged with the instance ID and
        /// in the same ID order the cast method reads. A setting is emitted even when it holds a
        /// default value, so the length never varies. Base fields such as Name are not included.
        /// </summary>
        public static List<SimpleObjectPropertyValue> GetSimpleObjectPropertyValues(CMUM_TimetableProfil_T cmTimetableProfil)
        {
            // Each record fills exactly one of the last two arguments (a double for numbers and
            // flags, a string for the dates and font name) and passes null for the other. The
            // third argument is 0 for all of them.
            List<SimpleObjectPropertyValue> simpleObjectPropertyValues = new List<SimpleObjectPropertyValue>()
            {
                new SimpleObjectPropertyValue(cmTimetableProfil.ID, -100178, 0, Convert.ToDouble(cmTimetableProfil.ProfilID), null),
                new SimpleObjectPropertyValue(cmTimetableProfil.ID, -100177, 0, Convert.ToDouble(cmTimetableProfil.TimeInterval), null),
                new SimpleObjectPropertyValue(cmTimetableProfil.ID, -28, 0, null, Convert.ToString(cmTimetableProfil.DayStarts,CultureInfo.InvariantCulture )),
                new SimpleObjectPropertyValue(cmTimetableProfil.ID, -29, 0, null, Convert.ToString(cmTimetableProfil.DayEnds,CultureInfo.InvariantCulture )),
                new SimpleObjectPropertyValue(cmTimetableProfil.ID, -100180, 0, Convert.ToDouble(cmTimetableProfil.WeekStart), null),
                new SimpleObjectPropertyValue(cmTimetableProfil.ID, -9003, 0, null, Convert.ToString(cmTimetableProfil.FontName)),
                new SimpleObjectPropertyValue(cmTimetableProfil.ID, -9004, 0, Convert.ToDouble(cmTimetableProfil.FontSize), null),
                new SimpleObjectPropertyValue(cmTimetableProfil.ID, -9008, 0, Convert.ToDouble(cmTimetableProfil.FontStyle), null),
                new SimpleObjectPropertyValue(cmTimetableProfil.ID, -9009, 0, Convert.ToDouble(cmTimetableProfil.HeaderBackGroundColor), null),
                new SimpleObjectPropertyValue(cmTimetableProfil.ID, -9010, 0, Convert.ToDouble(cmTimetableProfil.HeaderTextColor), null),
                new SimpleObjectPropertyValue(cmTimetableProfil.ID, -9011, 0, Convert.ToDouble(cmTimetableProfil.CellBackGroundColor), null),
                new SimpleObjectPropertyValue(cmTimetableProfil.ID, -9012, 0, Convert.ToDouble(cmTimetableProfil.CellTextColor), null),
                new SimpleObjectPropertyValue(cmTimetableProfil.ID, -9013, 0, Convert.ToDouble(cmTimetableProfil.GridlinesColor), null),
                new SimpleObjectPropertyValue(cmTimetableProfil.ID, -100181, 0, Convert.ToDouble(cmTimetableProfil.WeekDayBackGroundColor), null),
                new SimpleObjectPropertyValue(cmTimetableProfil.ID, -100182, 0, Convert.ToDouble(cmTimetableProfil.WeekDayTextColor), null),
                new SimpleObjectPropertyValue(cmTimetableProfil.ID, -100183, 0, Convert.ToDouble(cmTimetableProfil.SpecialDayTextColor),null),
                new SimpleObjectPropertyValue(cmTimetableProfil.ID, -100184, 0, Convert.ToDouble(cmTimetableProfil.GridlinesOptions),null),
                new SimpleObjectPropertyValue(cmTimetableProfil.ID, -100185, 0, Convert.ToDouble(cmTimetableProfil.TeamName),null),
                new SimpleObjectPropertyValue(cmTimetableProfil.ID, -100186, 0, Convert.ToDouble(cmTimetableProfil.WeekSeparator),null)
            }; 
             
              
            return simpleObjectPropertyValues;
        }
    }
}
