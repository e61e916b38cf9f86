/*
 * Defines the tag object type as a flat set of typed settings and converts it to and from generic
 * per-instance property records. CastObjectInstanceToCMTag fills an existing CMTag from a base
 * instance plus an array of property values. It keeps the records whose instance ID matches and
 * finds each setting by its property definition ID. GetSimpleObjectPropertyValues goes the other
 * way, producing one record per setting keyed by the tag's ID. Ints, bytes and doubles travel in a
 * record's numeric slot as doubles, while text travels in the string slot, and the two date
 * settings become invariant-culture text. Both methods cover the same 51 settings in the same
 * order, so a new setting needs a mapping in both to survive a round trip.
 */
#region Reference

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using Welrevio.BO.Objects;
using Welrevio.BO.Util;

#endregion

namespace Welrevio.BO.CMDefinitions
{
    /// <summary>
    /// Represents a Tag Item in the database.
    /// </summary>
    [DataContract]
    public class CMTag : ObjectInstance
    {
        /// <summary>
        /// Holds the fully qualified type name as a literal; it matches this namespace and class
        /// name and does not follow a rename automatically.
        /// </summary>
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMTag";

        /// <summary>
        /// Returns the objects type id to find all the instances of type.
        /// </summary>
        public override int ObjectTypeID
        {
            // Every instance returns the same negative constant; there is no backing field, and
            // the value does not depend on any setting of the tag.
            get { return -100000; }
        }

        /// <summary>
        /// Keeps the flag that determines if the name is unique.
        /// </summary>
        [SystemTypeSetting(ApplicationSetting.UNIQUE_NAME_SETTING, ApplicationSetting.UNIQUE_NAME_SETTING_DEF, "1.0", true)]
        public string UNIQUE_NAME
        {
            // Returns the text "true", not a bool, and ignores instance state; the attribute above
            // ties it to the unique-name application setting and its definition constant.
            get { return "true"; }
        }

        #region System Defined Propeties
        /// <summary>
        /// Represents a TagId property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.TagId, "", true)]
        public int TagId { get; set; }

        /// <summary>
        /// Represents a Description property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CommonSystemPropertyDefinitionsID.Description, "", true)]
        public string Description { get; set; }

        /// <summary>
        /// Represents an UserGroups property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.UserGroups, "", true)]
        public int UserGroups { get; set; }

        /// <summary>
        /// Represents a HistoryRecordRate property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.HistoryRecordRate, "", true)]
        public int HistoryRecordRate { get; set; }

        /// <summary>
        /// Represents a DdeType property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.DdeType, "", true)]
        public byte DdeType { get; set; }

        /// <summary>
        /// Represents a DdeUpdateMode property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.DdeUpdateMode, "", true)]
        public byte DdeUpdateMode { get; set; }

        /// <summary>
        /// Represents a DdeSingleApp property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.DdeSingleApp, "", true)]
        public string DdeSingleApp { get; set; }

        /// <summary>
        /// Represents a DdeSingleTopic property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.DdeSingleTopic, "", true)]
        public string DdeSingleTopic { get; set; }

        /// <summary>
        /// Represents a DdeSingleItem property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.DdeSingleItem, "", true)]
        public string DdeSingleItem { get; set; }

        /// <summary>
        /// Represents a DdeBlockName property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.DdeBlockName, "", true)]
        public string DdeBlockName { get; set; }

        /// <summary>
        /// Represents a DdeBlockRow property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.DdeBlockRow, "", true)]
        public int DdeBlockRow { get; set; }

        /// <summary>
        /// Represents a DdeBlockCol property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.DdeBlockCol, "", true)]
        public int DdeBlockCol { get; set; }

        /// <summary>
        /// Represents an Ownerdata property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.Ownerdata, "", true)]
        public int Ownerdata { get; set; }

        /// <summary>
        /// Represents a SourceType property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.SourceType, "", true)]
        public byte SourceType { get; set; }

        /// <summary>
        /// Represents an UpdateMode property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.UpdateMode, "", true)]
        public byte UpdateMode { get; set; }

        /// <summary>
        /// Represents a FormatType property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.FormatType, "", true)]
        public int FormatType { get; set; }

        /// <summary>
        /// Represents a VPINumber property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.VPINumber, "", true)]
        public byte VPINumber { get; set; }

        /// <summary>
        /// Represents a VPIAddress property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.VPIAddress, "", true)]
        public string VPIAddress { get; set; }

        /// <summary>
        /// Represents a VPISample property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.VPISample, "", true)]
        public byte VPISample { get; set; }

        /// <summary>
        /// Represents a VPISampleRate property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.VPISampleRate, "", true)]
        public int VPISampleRate { get; set; }

        /// <summary>
        /// Represents a CompoundConst1 property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.CompoundConst1, "", true)]
        public double CompoundConst1 { get; set; }

        /// <summary>
        /// Represents a CompoundTag1Name property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.CompoundTag1Name, "", true)]
        public string CompoundTag1Name { get; set; }

        /// <summary>
        /// Represents a CompoundOperator property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.CompoundOperator, "", true)]
        public string CompoundOperator { get; set; }

        /// <summary>
        /// Represents a CompoundConst2 property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.CompoundConst2, "", true)]
        public double CompoundConst2 { get; set; }

        /// <summary>
        /// Represents a CompoundTag2Name property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.CompoundTag2Name, "", true)]
        public string CompoundTag2Name { get; set; }

        /// <summary>
        /// Represents an AnalogX1 property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.AnalogX1, "", true)]
        public double AnalogX1 { get; set; }

        /// <summary>
        /// Represents an AnalogX2 property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.AnalogX2, "", true)]
        public double AnalogX2 { get; set; }

        /// <summary>
        /// Represents an AnalogY1 property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.AnalogY1, "", true)]
        public double AnalogY1 { get; set; }

        /// <summary>
        /// Represents an AnalogY2 property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.AnalogY2, "", true)]
        public double AnalogY2 { get; set; }

        /// <summary>
        /// Represents a LowLimit property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.LowLimit, "", true)]
        public double LowLimit { get; set; }

        /// <summary>
        /// Represents a HighLimit property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.HighLimit, "", true)]
        public double HighLimit { get; set; }

        /// <summary>
        /// Represents a Tolerance property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.Tolerance, "", true)]
        public double Tolerance { get; set; }

        /// <summary>
        /// Represents a DigitalFilter property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.DigitalFilter, "", true)]
        public int DigitalFilter { get; set; }

        /// <summary>
        /// Represents a StringLength property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.StringLength, "", true)]
        public int StringLength { get; set; }

        /// <summary>
        /// Represents a SID property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.SID, "", true)]
        public int SID { get; set; }

        /// <summary>
        /// Represents an Attributes property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.Attributes, "", true)]
        public int Attributes { get; set; }

        /// <summary>
        /// Represents a LockValue property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.LockValue, "", true)]
        public double LockValue { get; set; }

        /// <summary>
        /// Represents a LockStringValue property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.LockStringValue, "", true)]
        public string LockStringValue { get; set; }

        /// <summary>
        /// Represents a StatusTagName property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.StatusTagName, "", true)]
        public string StatusTagName { get; set; }

        /// <summary>
        /// Represents an UnlockTime property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.UnlockTime, "", true)]
        public DateTime UnlockTime { get; set; }

        /// <summary>
        /// Represents a LoLoAlarm property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.LoLoAlarm, "", true)]
        public int LoLoAlarm { get; set; }

        /// <summary>
        /// Represents a LowAlarm property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.LowAlarm, "", true)]
        public int LowAlarm { get; set; }

        /// <summary>
        /// Represents a HighAlarm property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.HighAlarm, "", true)]
        public int HighAlarm { get; set; }

        /// <summary>
        /// Represents a HiHiAlarm property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.HiHiAlarm, "", true)]
        public int HiHiAlarm { get; set; }

        /// <summary>
        /// Represents a RateOfChangeAlarm property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.RateOfChangeAlarm, "", true)]
        public int RateOfChangeAlarm { get; set; }

        /// <summary>
        /// Represents a DeviationAlarm property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.DeviationAlarm, "", true)]
        public int DeviationAlarm { get; set; }

        /// <summary>
        /// Represents a StartupValue property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.StartupValue, "", true)]
        public double StartupValue { get; set; }

        /// <summary>
        /// Represents a StartupStringValue property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.StartupStringValue, "", true)]
        public string StartupStringValue { get; set; }

        /// <summary>
        /// Represents a MultiStateID property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.MultiStateID, "", true)]
        public int MultiStateID { get; set; }

        /// <summary>
        /// Represents a CreationDate property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.CreationDate, "", true)]
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// Represents a LongName property.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Property.CMSystemPropertyDefinitionsID.LongName, "", true)]
        public string LongName { get; set; }
        #endregion

        /// <summary>
        /// Casts the object instance (ObjectInstance, SimpleObjectProperty[]) to (CMTag).
        /// </summary>
        /// <param name="objectInstanceBase"></param>
        /// <param name="simpleObjectPropertyValues"></param>
        /// <param name="cmTag"></param>
        public static void CastObjectInstanceToCMTag(ObjectInstanceBase objectInstanceBase,
            SimpleObjectPropertyValue[] simpleObjectPropertyValues, ref CMTag cmTag)
        {
            // Base identity fields are copied first and unconditionally. cmTag must refer to an
            // existing object: the method fills it in place, never creates a new one, and throws
            // NullReferenceException here if it is null; objectInstanceBase must be non-null for
            // the same reason.
            cmTag.Name = objectInstanceBase.Name;
            cmTag.ApplicationID = objectInstanceBase.ApplicationID;
            cmTag.ID = objectInstanceBase.ID;
            cmTag.IconID = objectInstanceBase.IconID;
            // LastChange comes from the base instance, not from any property record, so it
            // reflects whatever the caller's base object holds.
            cmTag.LastChange = objectInstanceBase.LastChange;
            cmTag.ObjectTypeID = objectInstanceBase.ObjectTypeID;
            cmTag.TimezoneID = objectInstanceBase.TimezoneID;
            // The deleted flag is copied as is; nothing here skips deleted instances, so the
            // caller decides what to do with them.
            cmTag.Deleted = objectInstanceBase.Deleted;

            // Only records whose ObjectInstanceID equals the base instance's ID are kept, so a
            // caller may pass values for many instances at once and each tag picks out its own.
            // ToArray runs the filter once, and each of the 51 lookups below then scans this
            // smaller array instead of the full input. If nothing matches, the array is empty,
            // every lookup returns null, and cmTag ends with its base fields set and its settings
            // untouched. A null input array makes the LINQ call throw ArgumentNullException.
            var simpleObjectPropertiesByObjectInstanceId = simpleObjectPropertyValues
                .Where(e => ((e.ObjectInstanceID == objectInstanceBase.ID))).ToArray();

            // Each setting is found by comparing PropertyDefinitionID with the enum value cast to
            // int. FirstOrDefault returns the first match in input order, so if the array holds
            // two records for the same definition, the later one is ignored. Integer settings come
            // back through BOUtil.Convert<int> from the record's numeric slot: a TagId of 42 is
            // written as 42.0 by GetSimpleObjectPropertyValues, and that double is what is
            // converted here.
            var simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.TagId)));
            // A setting is only assigned when its record exists; without one the property keeps
            // whatever cmTag already held, which on a freshly constructed CMTag is 0, null or
            // DateTime.MinValue, and on a reused instance is the earlier value.
            if (simpleObjectProperty != null)
                cmTag.TagId = BOUtil.Convert<int>(simpleObjectProperty.Value.Value);

            // Description is the one setting matched against CommonSystemPropertyDefinitionsID
            // instead of CMSystemPropertyDefinitionsID. The comparison is on the integer value, so
            // the writer must use the same enum for the record to be found. Text settings read
            // StringValue and ignore the numeric slot.
            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CommonSystemPropertyDefinitionsID.Description)));
            if (simpleObjectProperty != null)
                cmTag.Description = simpleObjectProperty.StringValue;

            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.UserGroups)));
            if (simpleObjectProperty != null)
                cmTag.UserGroups = BOUtil.Convert<int>(simpleObjectProperty.Value.Value);

            // HistoryRecordRate follows the integer path; the record written for a rate of 60
            // holds 60.0, and that double is what BOUtil.Convert<int> receives.
            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.HistoryRecordRate)));
            if (simpleObjectProperty != null)
                cmTag.HistoryRecordRate = BOUtil.Convert<int>(simpleObjectProperty.Value.Value);

            // DdeType is the first of six byte settings, along with DdeUpdateMode, SourceType,
            // UpdateMode, VPINumber and VPISample. The writer widens a byte to double, so values
            // produced by this class lie between 0.0 and 255.0, and BOUtil.Convert<byte> narrows
            // the stored double back.
            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.DdeType)));
            if (simpleObjectProperty != null)
                cmTag.DdeType = BOUtil.Convert<byte>(simpleObjectProperty.Value.Value);

            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.DdeUpdateMode)));
            if (simpleObjectProperty != null)
                cmTag.DdeUpdateMode = BOUtil.Convert<byte>(simpleObjectProperty.Value.Value);

            // Only the presence of the record is checked, not its text: a record whose StringValue
            // is null overwrites any earlier DdeSingleApp with null. The same holds for every text
            // setting below.
            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.DdeSingleApp)));
            if (simpleObjectProperty != null)
                cmTag.DdeSingleApp = simpleObjectProperty.StringValue;

            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.DdeSingleTopic)));
            if (simpleObjectProperty != null)
                cmTag.DdeSingleTopic = simpleObjectProperty.StringValue;

            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.DdeSingleItem)));
            if (simpleObjectProperty != null)
                cmTag.DdeSingleItem = simpleObjectProperty.StringValue;

            // The block name and the row and column read next are independent lookups and are not
            // checked against each other. Depending on which records exist, a tag can end up with
            // a name and no row, or with a row and column and a null name.
            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.DdeBlockName)));
            if (simpleObjectProperty != null)
                cmTag.DdeBlockName = simpleObjectProperty.StringValue;

            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.DdeBlockRow)));
            if (simpleObjectProperty != null)
                cmTag.DdeBlockRow = BOUtil.Convert<int>(simpleObjectProperty.Value.Value);

            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.DdeBlockCol)));
            if (simpleObjectProperty != null)
                cmTag.DdeBlockCol = BOUtil.Convert<int>(simpleObjectProperty.Value.Value);

            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.Ownerdata)));
            if (simpleObjectProperty != null)
                cmTag.Ownerdata = BOUtil.Convert<int>(simpleObjectProperty.Value.Value);

            // SourceType and UpdateMode are both byte settings; their numeric values are carried
            // through unchanged in meaning, with no interpretation or range check here.
            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.SourceType)));
            if (simpleObjectProperty != null)
                cmTag.SourceType = BOUtil.Convert<byte>(simpleObjectProperty.Value.Value);

            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.UpdateMode)));
            if (simpleObjectProperty != null)
                cmTag.UpdateMode = BOUtil.Convert<byte>(simpleObjectProperty.Value.Value);

            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.FormatType)));
            if (simpleObjectProperty != null)
                cmTag.FormatType = BOUtil.Convert<int>(simpleObjectProperty.Value.Value);

            // VPINumber, VPIAddress, VPISample and VPISampleRate together use every slot kind. Two
            // bytes and an int go through the numeric slot via BOUtil.Convert, and the address
            // goes as text through StringValue.
            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.VPINumber)));
            if (simpleObjectProperty != null)
                cmTag.VPINumber = BOUtil.Convert<byte>(simpleObjectProperty.Value.Value);

            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.VPIAddress)));
            if (simpleObjectProperty != null)
                cmTag.VPIAddress = simpleObjectProperty.StringValue;

            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.VPISample)));
            if (simpleObjectProperty != null)
                cmTag.VPISample = BOUtil.Convert<byte>(simpleObjectProperty.Value.Value);

            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.VPISampleRate)));
            if (simpleObjectProperty != null)
                cmTag.VPISampleRate = BOUtil.Convert<int>(simpleObjectProperty.Value.Value);

            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.CompoundConst1)));
            if (simpleObjectProperty != null)
                cmTag.CompoundConst1 = simpleObjectProperty.Value.Value;

            // Tag names referenced by the compound settings are stored as plain text; this method
            // does not look them up or check that a tag with that name exists.
            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.CompoundTag1Name)));
            if (simpleObjectProperty != null)
                cmTag.CompoundTag1Name = simpleObjectProperty.StringValue;

            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.CompoundOperator)));
            if (simpleObjectProperty != null)
                cmTag.CompoundOperator = simpleObjectProperty.StringValue;

            // The second constant and tag name mirror the first pair, and the operator text read
            // between them is kept as it is, with no parsing or validation here.
            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.CompoundConst2)));
            if (simpleObjectProperty != null)
                cmTag.CompoundConst2 = simpleObjectProperty.Value.Value;

            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.CompoundTag2Name)));
            if (simpleObjectProperty != null)
                cmTag.CompoundTag2Name = simpleObjectProperty.StringValue;

            // The four analog points are read one by one, so when only some records exist the
            // result mixes new values with what cmTag held before. No relation between the X and Y
            // values is enforced here.
            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.AnalogX1)));
            if (simpleObjectProperty != null)
                cmTag.AnalogX1 = simpleObjectProperty.Value.Value;

            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.AnalogX2)));
            if (simpleObjectProperty != null)
                cmTag.AnalogX2 = simpleObjectProperty.Value.Value;

            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.AnalogY1)));
            if (simpleObjectProperty != null)
                cmTag.AnalogY1 = simpleObjectProperty.Value.Value;

            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.AnalogY2)));
            if (simpleObjectProperty != null)
                cmTag.AnalogY2 = simpleObjectProperty.Value.Value;

            // LowLimit and HighLimit are copied as stored; nothing here requires LowLimit to be
            // below HighLimit, so a pair such as 100.0 and 0.0 is accepted as it is.
            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.LowLimit)));
            if (simpleObjectProperty != null)
                cmTag.LowLimit = simpleObjectProperty.Value.Value;

            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.HighLimit)));
            if (simpleObjectProperty != null)
                cmTag.HighLimit = simpleObjectProperty.Value.Value;

            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.Tolerance)));
            if (simpleObjectProperty != null)
                cmTag.Tolerance = simpleObjectProperty.Value.Value;

            // DigitalFilter and StringLength are plain ints carried through the numeric slot;
            // neither is checked against any other setting here.
            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.DigitalFilter)));
            if (simpleObjectProperty != null)
                cmTag.DigitalFilter = BOUtil.Convert<int>(simpleObjectProperty.Value.Value);

            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.StringLength)));
            if (simpleObjectProperty != null)
                cmTag.StringLength = BOUtil.Convert<int>(simpleObjectProperty.Value.Value);

            // SID takes the integer path and is matched by its own definition ID; it has no link
            // to ID, which came from objectInstanceBase at the start.
            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.SID)));
            if (simpleObjectProperty != null)
                cmTag.SID = BOUtil.Convert<int>(simpleObjectProperty.Value.Value);

            // Attributes is held as one int; this method neither splits it into flags nor checks
            // its range.
            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.Attributes)));
            if (simpleObjectProperty != null)
                cmTag.Attributes = BOUtil.Convert<int>(simpleObjectProperty.Value.Value);

            // The numeric LockValue and the text LockStringValue are separate records and separate
            // properties; reading one never fills the other.
            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.LockValue)));
            if (simpleObjectProperty != null)
                cmTag.LockValue = simpleObjectProperty.Value.Value;

            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.LockStringValue)));
            if (simpleObjectProperty != null)
                cmTag.LockStringValue = simpleObjectProperty.StringValue;

            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.StatusTagName)));
            if (simpleObjectProperty != null)
                cmTag.StatusTagName = simpleObjectProperty.StringValue;

            // UnlockTime is stored as text, not as a number. The writer formats it with the
            // invariant culture's general pattern of month/day/year followed by hours, minutes and
            // seconds. DateTime.Parse with the same culture reads it back, so the round trip does
            // not depend on the machine's regional settings. That text carries whole seconds and
            // no DateTimeKind, so that is what a reload gives back. Text that DateTime.Parse
            // cannot read makes it throw FormatException, and the settings assigned above stay set
            // on cmTag while the rest stay untouched.
            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.UnlockTime)));
            if (simpleObjectProperty != null)
                cmTag.UnlockTime = (DateTime.Parse((BOUtil.Convert<string>(simpleObjectProperty.StringValue)), CultureInfo.InvariantCulture));

            // The six alarm settings, LoLoAlarm through DeviationAlarm, are ints on the integer
            // path. Each is looked up on its own, so an absent alarm record keeps the earlier
            // value rather than resetting to 0.
            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.LoLoAlarm)));
            if (simpleObjectProperty != null)
                cmTag.LoLoAlarm = BOUtil.Convert<int>(simpleObjectProperty.Value.Value);

            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.LowAlarm)));
            if (simpleObjectProperty != null)
                cmTag.LowAlarm = BOUtil.Convert<int>(simpleObjectProperty.Value.Value);

            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.HighAlarm)));
            if (simpleObjectProperty != null)
                cmTag.HighAlarm = BOUtil.Convert<int>(simpleObjectProperty.Value.Value);

            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.HiHiAlarm)));
            if (simpleObjectProperty != null)
                cmTag.HiHiAlarm = BOUtil.Convert<int>(simpleObjectProperty.Value.Value);

            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.RateOfChangeAlarm)));
            if (simpleObjectProperty != null)
                cmTag.RateOfChangeAlarm = BOUtil.Convert<int>(simpleObjectProperty.Value.Value);

            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.DeviationAlarm)));
            if (simpleObjectProperty != null)
                cmTag.DeviationAlarm = BOUtil.Convert<int>(simpleObjectProperty.Value.Value);

            // StartupValue and StartupStringValue, like the lock pair, keep a number and a text
            // under separate definitions; both are read, and neither is preferred over the other
            // here.
            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.StartupValue)));
            if (simpleObjectProperty != null)
                cmTag.StartupValue = simpleObjectProperty.Value.Value;

            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.StartupStringValue)));
            if (simpleObjectProperty != null)
                cmTag.StartupStringValue = simpleObjectProperty.StringValue;

            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.MultiStateID)));
            if (simpleObjectProperty != null)
                cmTag.MultiStateID = BOUtil.Convert<int>(simpleObjectProperty.Value.Value);

            // CreationDate uses the same invariant text form and parse as UnlockTime, with the
            // same FormatException on unreadable text. Because it is the second-to-last lookup, a
            // failure here leaves all earlier settings already filled and only LongName unread.
            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.CreationDate)));
            if(simpleObjectProperty != null)
                cmTag.CreationDate = (DateTime.Parse((BOUtil.Convert<string>(simpleObjectProperty.StringValue)), CultureInfo.InvariantCulture));

            // LongName is the last lookup. The method returns nothing, and its whole result is the
            // state left on the cmTag passed in. It reads no Name from the records, since Name
            // came from objectInstanceBase.
            simpleObjectProperty = simpleObjectPropertiesByObjectInstanceId.FirstOrDefault(e => ((e.PropertyDefinitionID == (int)Property.CMSystemPropertyDefinitionsID.LongName)));
            if (simpleObjectProperty != null)
                cmTag.LongName = simpleObjectProperty.StringValue;
        }

        /// <summary>
        /// Gets the SimpleObjectProperty[] from the CMTag
        /// </summary>
        /// <param name="cmTag"></param>
        /// <returns></returns>
        public static List<SimpleObjectPropertyValue> GetSimpleObjectPropertyValues(CMTag cmTag)
        {
            return new List<SimpleObjectPropertyValue>()
            {
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.TagId, 0, Convert.ToDouble(cmTag.TagId), null),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CommonSystemPropertyDefinitionsID.Description, 0, null, Convert.ToString(cmTag.Description)),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.UserGroups, 0, Convert.ToDouble(cmTag.UserGroups), null),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.HistoryRecordRate, 0, Convert.ToDouble(cmTag.HistoryRecordRate), null),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.DdeType, 0, Convert.ToDouble(cmTag.DdeType), null),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.DdeUpdateMode, 0, Convert.ToDouble(cmTag.DdeUpdateMode), null),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.DdeSingleApp, 0, null, Convert.ToString(cmTag.DdeSingleApp)),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.DdeSingleTopic, 0, null, Convert.ToString(cmTag.DdeSingleTopic)),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.DdeSingleItem, 0, null, Convert.ToString(cmTag.DdeSingleItem)),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.DdeBlockName, 0, null, Convert.ToString(cmTag.DdeBlockName)),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.DdeBlockRow, 0, Convert.ToDouble(cmTag.DdeBlockRow), null),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.DdeBlockCol, 0, Convert.ToDouble(cmTag.DdeBlockCol), null),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.Ownerdata, 0, Convert.ToDouble(cmTag.Ownerdata), null),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.SourceType, 0, Convert.ToDouble(cmTag.SourceType), null),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.UpdateMode, 0, Convert.ToDouble(cmTag.UpdateMode), null),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.FormatType, 0, Convert.ToDouble(cmTag.FormatType), null),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.VPINumber, 0, Convert.ToDouble(cmTag.VPINumber), null),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.VPIAddress, 0, null, Convert.ToString(cmTag.VPIAddress)),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.VPISample, 0, Convert.ToDouble(cmTag.VPISample), null),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.VPISampleRate, 0, Convert.ToDouble(cmTag.VPISampleRate), null),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.CompoundConst1, 0, Convert.ToDouble(cmTag.CompoundConst1), null),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.CompoundTag1Name, 0, null, Convert.ToString(cmTag.CompoundTag1Name)),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.CompoundOperator, 0, null, Convert.ToString(cmTag.CompoundOperator)),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.CompoundConst2, 0, Convert.ToDouble(cmTag.CompoundConst2), null),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.CompoundTag2Name, 0, null, Convert.ToString(cmTag.CompoundTag2Name)),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.AnalogX1, 0, Convert.ToDouble(cmTag.AnalogX1), null),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.AnalogX2, 0, Convert.ToDouble(cmTag.AnalogX2), null),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.AnalogY1, 0, Convert.ToDouble(cmTag.AnalogY1), null),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.AnalogY2, 0, Convert.ToDouble(cmTag.AnalogY2), null),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.LowLimit, 0, Convert.ToDouble(cmTag.LowLimit), null),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.HighLimit, 0, Convert.ToDouble(cmTag.HighLimit), null),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.Tolerance, 0, Convert.ToDouble(cmTag.Tolerance), null),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.DigitalFilter, 0, Convert.ToDouble(cmTag.DigitalFilter), null),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.StringLength, 0, Convert.ToDouble(cmTag.StringLength), null),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.SID, 0, Convert.ToDouble(cmTag.SID), null),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.Attributes, 0, Convert.ToDouble(cmTag.Attributes), null),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.LockValue, 0, Convert.ToDouble(cmTag.LockValue), null),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.LockStringValue, 0, null, Convert.ToString(cmTag.LockStringValue)),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.StatusTagName, 0, null, Convert.ToString(cmTag.StatusTagName)),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.UnlockTime, 0, null, Convert.ToString(cmTag.UnlockTime, CultureInfo.InvariantCulture)),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.LoLoAlarm, 0, Convert.ToDouble(cmTag.LoLoAlarm), null),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.LowAlarm, 0, Convert.ToDouble(cmTag.LowAlarm), null),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.HighAlarm, 0, Convert.ToDouble(cmTag.HighAlarm), null),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.HiHiAlarm, 0, Convert.ToDouble(cmTag.HiHiAlarm), null),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.RateOfChangeAlarm, 0, Convert.ToDouble(cmTag.RateOfChangeAlarm), null),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.DeviationAlarm, 0, Convert.ToDouble(cmTag.DeviationAlarm), null),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.StartupValue, 0, Convert.ToDouble(cmTag.StartupValue), null),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.StartupStringValue, 0, null, Convert.ToString(cmTag.StartupStringValue)),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.MultiStateID, 0, Convert.ToDouble(cmTag.MultiStateID), null),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.CreationDate, 0, null, Convert.ToString(cmTag.CreationDate,CultureInfo.InvariantCulture)),
                new SimpleObjectPropertyValue(cmTag.ID,(int)Property.CMSystemPropertyDefinitionsID.LongName, 0, null, Convert.ToString(cmTag.LongName))
            };
        }
    }
}
