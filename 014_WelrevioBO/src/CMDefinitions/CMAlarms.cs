/*
 * Holds one alarm definition as a typed object and converts it to and from the generic
 * property-value rows used for object instances. Each alarm field is an auto-property tagged with
 * a property-definition mapping and a data-contract member. CastObjectInstanceToCMAlarms fills an
 * existing CMAlarms from an ObjectInstanceBase header plus a flat array of rows, using only the
 * rows whose ObjectInstanceID equals the header ID. GetSimpleObjectPropertyValues goes the other
 * way, emitting one row per alarm field keyed by the alarm's ID. Both methods rely on the same
 * fixed table of negative property-definition IDs, so a field's ID must be changed in both places
 * together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Welrevio.BO.Objects;
using Welrevio.BO.Util;
using Welrevio.BO.Property;

namespace Welrevio.BO.CMDefinitions
{
    /// <summary>
    /// Data-contract serialization writes only members marked DataMember, so ClassName,
    /// ObjectTypeID and UNIQUE_NAME, which carry no DataMember here, are not written by this
    /// class's own contract.
    /// </summary>
    [DataContract]
	public class CMAlarms : ObjectInstance
	{
		/// <summary>
		/// The namespace-qualified name of this class, written as a literal. It does not follow a
		/// rename or a namespace move, so it must be edited by hand to stay equal to the real full
		/// type name.
		/// </summary>
		public const string ClassName = "Welrevio.BO.CMDefinitions.CMAlarms";

		#region ObjectTypeID

		/// <summary>
		/// return the  object type id
		/// </summary>
		public override int ObjectTypeID
		{
			// A constant, so every CMAlarms reports the same type ID whatever its field values
			// are.
			get { return -100003; }
		}

		#endregion
		#region UNIQUE NAME


		[SystemTypeSettingAttribute("", "", "1.0", true)]
		public string UNIQUE_NAME
		{
			// Always the string "true", not a bool. There is no setter, and the value does not
			// depend on any field of the instance.
			get { return "true"; }
		}


		#endregion
		#region AlarmId

		/// <summary>
		/// Integer fields like this one are stored in the numeric part of a property row, converted
		/// to double, and are read back through BOUtil.Convert&lt;int&gt; in
		/// CastObjectInstanceToCMAlarms.
		/// </summary>
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.AlarmId, "", true)]
		[DataMember]
		public int AlarmId
		{
			get;
			set;
		}

		#endregion
		#region Expression

		/// <summary>
		/// String fields travel in the string part of a row, with the numeric part left null. A
		/// null string is written as null and read back as null.
		/// </summary>
		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.Expression, "", true)]
		public string Expression
		{
			get;
			set;
		}

		#endregion
		#region Family

		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.Family, "", true)]
		[DataMember]
		public string Family
		{
			get;
			set;
		}

		#endregion
		#region Severity

		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.Severity, "", true)]
		[DataMember]
		public int Severity
		{
			get;
			set;
		}

		#endregion
		#region Class

		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.Class, "", true)]
		[DataMember]
		public int Class
		{
			get;
			set;
		}

		#endregion
		#region Zone

		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.Zone, "", true)]
		[DataMember]
		public int Zone
		{
			get;
			set;
		}

		#endregion
		#region Attributes

		/// <summary>
		/// Kept as its own integer row under ID -100007. Attributes2 uses -100020, and neither
		/// helper combines the two values.
		/// </summary>
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.Attributes, "", true)]
		[DataMember]
		public int Attributes
		{
			get;
			set;
		}

		#endregion
		#region InfoFile

		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.InfoFile, "", true)]
		[DataMember]
		public string InfoFile
		{
			get;
			set;
		}

		#endregion
		#region Text

		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.Text, "", true)]
		[DataMember]
		public string Text
		{
			get;
			set;
		}

		#endregion
		#region Attributes2

		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.Attributes2, "", true)]
		[DataMember]
		public int Attributes2
		{
			get;
			set;
		}

		#endregion
		#region StartMacro

		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.StartMacro, "", true)]
		[DataMember]
		public string StartMacro
		{
			get;
			set;
		}

		#endregion
		#region AckMacro

		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.AckMacro, "", true)]
		[DataMember]
		public string AckMacro
		{
			get;
			set;
		}

		#endregion
		#region EndMacro

		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.EndMacro, "", true)]
		[DataMember]
		public string EndMacro
		{
			get;
			set;
		}

		#endregion
		#region SID

		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.SID, "", true)]
		public int SID
		{
			get;
			set;
		}

		#endregion
		#region ExpressionLength

		/// <summary>
		/// Stored and restored as a separate row. Nothing here computes it from Expression, so
		/// changing Expression leaves this value as it was.
		/// </summary>
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.ExpressionLength, "", true)]
		[DataMember]
		public int ExpressionLength
		{
			get;
			set;
		}

		#endregion
		#region UserGroups

		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.UserGroups, "", true)]
		public int UserGroups
		{
			get;
			set;
		}

		#endregion
		#region DelayTime

		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.DelayTime, "", true)]
		public int DelayTime
		{
			get;
			set;
		}

		#endregion
		#region LevelID

		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.LevelID, "", true)]
		public int LevelID
		{
			get;
			set;
		}

		#endregion
		#region RelatedTagId

		/// <summary>
		/// Written and read as a plain integer row, ID -100027. Nothing in this class checks that
		/// the ID refers to an existing tag.
		/// </summary>
		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.RelatedTagId, "", true)]
		public int RelatedTagId
		{
			get;
			set;
		}

		#endregion
		#region AAMGroups

		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.AAMGroups, "", true)]
		[DataMember]
		public int AAMGroups
		{
			get;
			set;
		}

		#endregion
		#region AAMFile

		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.AAMFile, "", true)]
		public string AAMFile
		{
			get;
			set;
		}

		#endregion
		#region AAMVoiceFile

		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.AAMVoiceFile, "", true)]
		[DataMember]
		public string AAMVoiceFile
		{
			get;
			set;
		}

		#endregion
		#region AAMSynthesized

		/// <summary>
		/// A byte, so the reader converts with BOUtil.Convert&lt;byte&gt; rather than int. Written
		/// as a double, every value from 0 to 255 is exact.
		/// </summary>
		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.AAMSynthesized, "", true)]
		public byte AAMSynthesized
		{
			get;
			set;
		}

		#endregion
		#region ImageName

		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.ImageName, "", true)]
		public string ImageName
		{
			get;
			set;
		}

		#endregion
		#region ZoneName

		/// <summary>
		/// Stored separately from the numeric Zone. Nothing here keeps the name and the number in
		/// step.
		/// </summary>
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.ZoneName, "", true)]
		[DataMember]
		public string ZoneName
		{
			get;
			set;
		}

		#endregion
		#region UserField1

		/// <summary>
		/// UserField1 to UserField5 use the consecutive IDs -100011 to -100015 in both helpers and
		/// are handled as plain strings.
		/// </summary>
		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.UserField1, "", true)]
		public string UserField1
		{
			get;
			set;
		}

		#endregion
		#region UserField2

		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.UserField2, "", true)]
		public string UserField2
		{
			get;
			set;
		}

		#endregion
		#region UserField3

		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.UserField3, "", true)]
		[DataMember]
		public string UserField3
		{
			get;
			set;
		}

		#endregion
		#region UserField4

		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.UserField4, "", true)]
		public string UserField4
		{
			get;
			set;
		}

		#endregion
		#region UserField5

		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.UserField5, "", true)]
		public string UserField5
		{
			get;
			set;
		}

		#endregion
		#region InhibitTagID

		/// <summary>
		/// Paired by name with InhibitTagValue, but each is written and read as an independent row,
		/// so either can be present without the other.
		/// </summary>
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.InhibitTagID, "", true)]
		[DataMember]
		public int InhibitTagID
		{
			get;
			set;
		}

		#endregion
		#region InhibitTagValue

		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.InhibitTagValue, "", true)]
		public double InhibitTagValue
		{
			get;
			set;
		}

		#endregion
		#region WindowName

		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.WindowName, "", true)]
		public string WindowName
		{
			get;
			set;
		}

		#endregion
		#region ContextName

		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.ContextName, "", true)]
		[DataMember]
		public string ContextName
		{
			get;
			set;
		}

		#endregion
		#region UnicodeFamily

		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.UnicodeFamily, "", true)]
		public string UnicodeFamily
		{
			get;
			set;
		}

		#endregion
		#region InhibitTimeout

		/// <summary>
		/// An unsigned 32-bit value. Its ID, -100050, lies outside the -100001 to -100036 range
		/// used by the other fields. Every uint is exactly representable as a double, so the stored
		/// number keeps full precision.
		/// </summary>
		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.InhibitTimeout, "", true)]
		public uint InhibitTimeout
		{
			get;
			set;
		}

		#endregion


		#region Cast Helper functions

		/// <summary>
		/// Copies the header fields from objectInstanceBase onto cmAlarms, then looks up each alarm
		/// field's row by property-definition ID among the rows for that instance. cmAlarms must
		/// already be a non-null object, because the method only assigns its members and never
		/// creates one; passing it by ref does not change that. A field with no matching row keeps
		/// whatever value cmAlarms already held (for a new object, the type default such as 0 or
		/// null), so missing rows are not an error.
		/// </summary>
		public static void CastObjectInstanceToCMAlarms(ObjectInstanceBase objectInstanceBase, SimpleObjectPropertyValue[] simpleObjectPropertyValues, ref CMAlarms cmAlarms)
		{
			cmAlarms.Name = objectInstanceBase.Name;
			cmAlarms.ApplicationID = objectInstanceBase.ApplicationID;
			cmAlarms.ID = objectInstanceBase.ID;
			cmAlarms.IconID = objectInstanceBase.IconID;
			cmAlarms.LastChange = objectInstanceBase.LastChange;
			cmAlarms.ObjectTypeID = objectInstanceBase.ObjectTypeID;
			cmAlarms.TimezoneID = objectInstanceBase.TimezoneID;
			cmAlarms.Deleted = objectInstanceBase.Deleted;
			// Restricts the rows to this instance, so one array holding rows for many objects can
			// be passed for each object in turn. Rows for other IDs are ignored, and an empty
			// result leaves every alarm field untouched. Where has no null handling, so a null
			// array throws ArgumentNullException here.
			SimpleObjectPropertyValue[] simpleObjectPropertyValuesFiltered = simpleObjectPropertyValues.Where(e => e.ObjectInstanceID == objectInstanceBase.ID).ToArray();
			SimpleObjectPropertyValue simpleObjectPropertyValue;

			// FirstOrDefault takes the first row with this ID in array order, so any later
			// duplicates are ignored. Numeric fields read Value.Value, so a matching row must
			// carry a numeric part, which BOUtil.Convert turns into the property's type. Example:
			// a row built by GetSimpleObjectPropertyValues for AlarmId 42 holds 42.0 and a null
			// string, and is read back here as 42.
			simpleObjectPropertyValue = simpleObjectPropertyValuesFiltered.FirstOrDefault(e => e.PropertyDefinitionID == -100001);
			if (simpleObjectPropertyValue != null)
			{
				cmAlarms.AlarmId = BOUtil.Convert<int>(simpleObjectPropertyValue.Value.Value);
			}

			simpleObjectPropertyValue = simpleObjectPropertyValuesFiltered.FirstOrDefault(e => e.PropertyDefinitionID == -100018);
			if (simpleObjectPropertyValue != null)
			{
				// String fields take StringValue as it is, including null or empty, with no
				// conversion and no check of the numeric part.
				cmAlarms.Expression = simpleObjectPropertyValue.StringValue;
			}

			simpleObjectPropertyValue = simpleObjectPropertyValuesFiltered.FirstOrDefault(e => e.PropertyDefinitionID == -100003);
			if (simpleObjectPropertyValue != null)
			{
				cmAlarms.Family = simpleObjectPropertyValue.StringValue;
			}

			simpleObjectPropertyValue = simpleObjectPropertyValuesFiltered.FirstOrDefault(e => e.PropertyDefinitionID == -100004);
			if (simpleObjectPropertyValue != null)
			{
				cmAlarms.Severity = BOUtil.Convert<int>(simpleObjectPropertyValue.Value.Value);
			}

			simpleObjectPropertyValue = simpleObjectPropertyValuesFiltered.FirstOrDefault(e => e.PropertyDefinitionID == -100005);
			if (simpleObjectPropertyValue != null)
			{
				cmAlarms.Class = BOUtil.Convert<int>(simpleObjectPropertyValue.Value.Value);
			}

			simpleObjectPropertyValue = simpleObjectPropertyValuesFiltered.FirstOrDefault(e => e.PropertyDefinitionID == -100006);
			if (simpleObjectPropertyValue != null)
			{
				cmAlarms.Zone = BOUtil.Convert<int>(simpleObjectPropertyValue.Value.Value);
			}

			simpleObjectPropertyValue = simpleObjectPropertyValuesFiltered.FirstOrDefault(e => e.PropertyDefinitionID == -100007);
			if (simpleObjectPropertyValue != null)
			{
				cmAlarms.Attributes = BOUtil.Convert<int>(simpleObjectPropertyValue.Value.Value);
			}

			simpleObjectPropertyValue = simpleObjectPropertyValuesFiltered.FirstOrDefault(e => e.PropertyDefinitionID == -100008);
			if (simpleObjectPropertyValue != null)
			{
				cmAlarms.InfoFile = simpleObjectPropertyValue.StringValue;
			}

			simpleObjectPropertyValue = simpleObjectPropertyValuesFiltered.FirstOrDefault(e => e.PropertyDefinitionID == -100019);
			if (simpleObjectPropertyValue != null)
			{
				cmAlarms.Text = simpleObjectPropertyValue.StringValue;
			}

			simpleObjectPropertyValue = simpleObjectPropertyValuesFiltered.FirstOrDefault(e => e.PropertyDefinitionID == -100020);
			if (simpleObjectPropertyValue != null)
			{
				cmAlarms.Attributes2 = BOUtil.Convert<int>(simpleObjectPropertyValue.Value.Value);
			}

			simpleObjectPropertyValue = simpleObjectPropertyValuesFiltered.FirstOrDefault(e => e.PropertyDefinitionID == -100021);
			if (simpleObjectPropertyValue != null)
			{
				cmAlarms.StartMacro = simpleObjectPropertyValue.StringValue;
			}

			simpleObjectPropertyValue = simpleObjectPropertyValuesFiltered.FirstOrDefault(e => e.PropertyDefinitionID == -100022);
			if (simpleObjectPropertyValue != null)
			{
				cmAlarms.AckMacro = simpleObjectPropertyValue.StringValue;
			}

			simpleObjectPropertyValue = simpleObjectPropertyValuesFiltered.FirstOrDefault(e => e.PropertyDefinitionID == -100023);
			if (simpleObjectPropertyValue != null)
			{
				cmAlarms.EndMacro = simpleObjectPropertyValue.StringValue;
			}

			simpleObjectPropertyValue = simpleObjectPropertyValuesFiltered.FirstOrDefault(e => e.PropertyDefinitionID == -100024);
			if (simpleObjectPropertyValue != null)
			{
				cmAlarms.SID = BOUtil.Convert<int>(simpleObjectPropertyValue.Value.Value);
			}

			simpleObjectPropertyValue = simpleObjectPropertyValuesFiltered.FirstOrDefault(e => e.PropertyDefinitionID == -100025);
			if (simpleObjectPropertyValue != null)
			{
				cmAlarms.ExpressionLength = BOUtil.Convert<int>(simpleObjectPropertyValue.Value.Value);
			}

			simpleObjectPropertyValue = simpleObjectPropertyValuesFiltered.FirstOrDefault(e => e.PropertyDefinitionID == -100009);
			if (simpleObjectPropertyValue != null)
			{
				cmAlarms.UserGroups = BOUtil.Convert<int>(simpleObjectPropertyValue.Value.Value);
			}

			simpleObjectPropertyValue = simpleObjectPropertyValuesFiltered.FirstOrDefault(e => e.PropertyDefinitionID == -100010);
			if (simpleObjectPropertyValue != null)
			{
				cmAlarms.DelayTime = BOUtil.Convert<int>(simpleObjectPropertyValue.Value.Value);
			}

			simpleObjectPropertyValue = simpleObjectPropertyValuesFiltered.FirstOrDefault(e => e.PropertyDefinitionID == -100026);
			if (simpleObjectPropertyValue != null)
			{
				cmAlarms.LevelID = BOUtil.Convert<int>(simpleObjectPropertyValue.Value.Value);
			}

			simpleObjectPropertyValue = simpleObjectPropertyValuesFiltered.FirstOrDefault(e => e.PropertyDefinitionID == -100027);
			if (simpleObjectPropertyValue != null)
			{
				cmAlarms.RelatedTagId = BOUtil.Convert<int>(simpleObjectPropertyValue.Value.Value);
			}

			simpleObjectPropertyValue = simpleObjectPropertyValuesFiltered.FirstOrDefault(e => e.PropertyDefinitionID == -100028);
			if (simpleObjectPropertyValue != null)
			{
				cmAlarms.AAMGroups = BOUtil.Convert<int>(simpleObjectPropertyValue.Value.Value);
			}

			simpleObjectPropertyValue = simpleObjectPropertyValuesFiltered.FirstOrDefault(e => e.PropertyDefinitionID == -100029);
			if (simpleObjectPropertyValue != null)
			{
				cmAlarms.AAMFile = simpleObjectPropertyValue.StringValue;
			}

			simpleObjectPropertyValue = simpleObjectPropertyValuesFiltered.FirstOrDefault(e => e.PropertyDefinitionID == -100030);
			if (simpleObjectPropertyValue != null)
			{
				cmAlarms.AAMVoiceFile = simpleObjectPropertyValue.StringValue;
			}

			simpleObjectPropertyValue = simpleObjectPropertyValuesFiltered.FirstOrDefault(e => e.PropertyDefinitionID == -100031);
			if (simpleObjectPropertyValue != null)
			{
				// Converts to byte so the result fits the AAMSynthesized property. A row holding a
				// number outside the byte range depends on how BOUtil.Convert handles it.
				cmAlarms.AAMSynthesized = BOUtil.Convert<byte>(simpleObjectPropertyValue.Value.Value);
			}

			simpleObjectPropertyValue = simpleObjectPropertyValuesFiltered.FirstOrDefault(e => e.PropertyDefinitionID == -100032);
			if (simpleObjectPropertyValue != null)
			{
				cmAlarms.ImageName = simpleObjectPropertyValue.StringValue;
			}

			simpleObjectPropertyValue = simpleObjectPropertyValuesFiltered.FirstOrDefault(e => e.PropertyDefinitionID == -100033);
			if (simpleObjectPropertyValue != null)
			{
				cmAlarms.ZoneName = simpleObjectPropertyValue.StringValue;
			}

			simpleObjectPropertyValue = simpleObjectPropertyValuesFiltered.FirstOrDefault(e => e.PropertyDefinitionID == -100011);
			if (simpleObjectPropertyValue != null)
			{
				cmAlarms.UserField1 = simpleObjectPropertyValue.StringValue;
			}

			simpleObjectPropertyValue = simpleObjectPropertyValuesFiltered.FirstOrDefault(e => e.PropertyDefinitionID == -100012);
			if (simpleObjectPropertyValue != null)
			{
				cmAlarms.UserField2 = simpleObjectPropertyValue.StringValue;
			}

			simpleObjectPropertyValue = simpleObjectPropertyValuesFiltered.FirstOrDefault(e => e.PropertyDefinitionID == -100013);
			if (simpleObjectPropertyValue != null)
			{
				cmAlarms.UserField3 = simpleObjectPropertyValue.StringValue;
			}

			simpleObjectPropertyValue = simpleObjectPropertyValuesFiltered.FirstOrDefault(e => e.PropertyDefinitionID == -100014);
			if (simpleObjectPropertyValue != null)
			{
				cmAlarms.UserField4 = simpleObjectPropertyValue.StringValue;
			}

			simpleObjectPropertyValue = simpleObjectPropertyValuesFiltered.FirstOrDefault(e => e.PropertyDefinitionID == -100015);
			if (simpleObjectPropertyValue != null)
			{
				cmAlarms.UserField5 = simpleObjectPropertyValue.StringValue;
			}

			simpleObjectPropertyValue = simpleObjectPropertyValuesFiltered.FirstOrDefault(e => e.PropertyDefinitionID == -100016);
			if (simpleObjectPropertyValue != null)
			{
				cmAlarms.InhibitTagID = BOUtil.Convert<int>(simpleObjectPropertyValue.Value.Value);
			}

			simpleObjectPropertyValue = simpleObjectPropertyValuesFiltered.FirstOrDefault(e => e.PropertyDefinitionID == -100017);
			if (simpleObjectPropertyValue != null)
			{
				// Assigned without BOUtil.Convert because the target is already a double.
				cmAlarms.InhibitTagValue = simpleObjectPropertyValue.Value.Value;
			}

			simpleObjectPropertyValue = simpleObjectPropertyValuesFiltered.FirstOrDefault(e => e.PropertyDefinitionID == -100034);
			if (simpleObjectPropertyValue != null)
			{
				cmAlarms.WindowName = simpleObjectPropertyValue.StringValue;
			}

			simpleObjectPropertyValue = simpleObjectPropertyValuesFiltered.FirstOrDefault(e => e.PropertyDefinitionID == -100035);
			if (simpleObjectPropertyValue != null)
			{
				cmAlarms.ContextName = simpleObjectPropertyValue.StringValue;
			}

			simpleObjectPropertyValue = simpleObjectPropertyValuesFiltered.FirstOrDefault(e => e.PropertyDefinitionID == -100036);
			if (simpleObjectPropertyValue != null)
			{
				cmAlarms.UnicodeFamily = simpleObjectPropertyValue.StringValue;
			}

			simpleObjectPropertyValue = simpleObjectPropertyValuesFiltered.FirstOrDefault(e => e.PropertyDefinitionID == -100050);
			if (simpleObjectPropertyValue != null)
			{
				// Reads ID -100050, the same ID used for InhibitTimeout in
				// GetSimpleObjectPropertyValues. If the two IDs ever differed, a round trip would
				// leave this field at its previous value without any error.
				cmAlarms.InhibitTimeout = BOUtil.Convert<uint>(simpleObjectPropertyValue.Value.Value);
			}

		}

		/// <summary>
		/// Produces the rows that CastObjectInstanceToCMAlarms reads back: 36 entries, one per
		/// alarm field, each tagged with cmAlarms.ID and the same property-definition ID that the
		/// reader looks up. Header fields such as Name or LastChange are not included, because the
		/// reader takes them from ObjectInstanceBase. Every field is emitted even when it holds a
		/// default, so the list length never depends on the values. cmAlarms must not be null.
		/// </summary>
		public static List<SimpleObjectPropertyValue> GetSimpleObjectPropertyValues(CMAlarms cmAlarms)
		{
			// A new list is built on each call, so callers may add to it or reorder it without
			// affecting the object.
			List<SimpleObjectPropertyValue> simpleObjectPropertyValues = new List<SimpleObjectPropertyValue>();
			// Each row receives the instance ID, the property-definition ID and 0 as its third
			// argument. It then gets either a double with a null string (numeric fields) or a null
			// double with a string (string fields). This split decides whether the reader uses
			// Value or StringValue. Example: Severity 3 becomes a row holding 3.0 and null.
			simpleObjectPropertyValues.Add(new SimpleObjectPropertyValue(cmAlarms.ID, -100001, 0, Convert.ToDouble(cmAlarms.AlarmId), null));
			// Convert.ToString on a string returns that same string, so null stays null and an
			// empty string stays empty.
			simpleObjectPropertyValues.Add(new SimpleObjectPropertyValue(cmAlarms.ID, -100018, 0, null, Convert.ToString(cmAlarms.Expression)));
			simpleObjectPropertyValues.Add(new SimpleObjectPropertyValue(cmAlarms.ID, -100003, 0, null, Convert.ToString(cmAlarms.Family)));
			simpleObjectPropertyValues.Add(new SimpleObjectPropertyValue(cmAlarms.ID, -100004, 0, Convert.ToDouble(cmAlarms.Severity), null));
			simpleObjectPropertyValues.Add(new SimpleObjectPropertyValue(cmAlarms.ID, -100005, 0, Convert.ToDouble(cmAlarms.Class), null));
			simpleObjectPropertyValues.Add(new SimpleObjectPropertyValue(cmAlarms.ID, -100006, 0, Convert.ToDouble(cmAlarms.Zone), null));
			simpleObjectPropertyValues.Add(new SimpleObjectPropertyValue(cmAlarms.ID, -100007, 0, Convert.ToDouble(cmAlarms.Attributes), null));
			simpleObjectPropertyValues.Add(new SimpleObjectPropertyValue(cmAlarms.ID, -100008, 0, null, Convert.ToString(cmAlarms.InfoFile)));
			simpleObjectPropertyValues.Add(new SimpleObjectPropertyValue(cmAlarms.ID, -100019, 0, null, Convert.ToString(cmAlarms.Text)));
			simpleObjectPropertyValues.Add(new SimpleObjectPropertyValue(cmAlarms.ID, -100020, 0, Convert.ToDouble(cmAlarms.Attributes2), null));
			simpleObjectPropertyValues.Add(new SimpleObjectPropertyValue(cmAlarms.ID, -100021, 0, null, Convert.ToString(cmAlarms.StartMacro)));
			simpleObjectPropertyValues.Add(new SimpleObjectPropertyValue(cmAlarms.ID, -100022, 0, null, Convert.ToString(cmAlarms.AckMacro)));
			simpleObjectPropertyValues.Add(new SimpleObjectPropertyValue(cmAlarms.ID, -100023, 0, null, Convert.ToString(cmAlarms.EndMacro)));
			simpleObjectPropertyValues.Add(new SimpleObjectPropertyValue(cmAlarms.ID, -100024, 0, Convert.ToDouble(cmAlarms.SID), null));
			simpleObjectPropertyValues.Add(new SimpleObjectPropertyValue(cmAlarms.ID, -100025, 0, Convert.ToDouble(cmAlarms.ExpressionLength), null));
			simpleObjectPropertyValues.Add(new SimpleObjectPropertyValue(cmAlarms.ID, -100009, 0, Convert.ToDouble(cmAlarms.UserGroups), null));
			simpleObjectPropertyValues.Add(new SimpleObjectPropertyValue(cmAlarms.ID, -100010, 0, Convert.ToDouble(cmAlarms.DelayTime), null));
			simpleObjectPropertyValues.Add(new SimpleObjectPropertyValue(cmAlarms.ID, -100026, 0, Convert.ToDouble(cmAlarms.LevelID), null));
			simpleObjectPropertyValues.Add(new SimpleObjectPropertyValue(cmAlarms.ID, -100027, 0, Convert.ToDouble(cmAlarms.RelatedTagId), null));
			simpleObjectPropertyValues.Add(new SimpleObjectPropertyValue(cmAlarms.ID, -100028, 0, Convert.ToDouble(cmAlarms.AAMGroups), null));
			simpleObjectPropertyValues.Add(new SimpleObjectPropertyValue(cmAlarms.ID, -100029, 0, null, Convert.ToString(cmAlarms.AAMFile)));
			simpleObjectPropertyValues.Add(new SimpleObjectPropertyValue(cmAlarms.ID, -100030, 0, null, Convert.ToString(cmAlarms.AAMVoiceFile)));
			// Converting a byte to double is exact for all 256 values, so the reader's
			// BOUtil.Convert<byte> receives a whole number.
			simpleObjectPropertyValues.Add(new SimpleObjectPropertyValue(cmAlarms.ID, -100031, 0, Convert.ToDouble(cmAlarms.AAMSynthesized), null));
			simpleObjectPropertyValues.Add(new SimpleObjectPropertyValue(cmAlarms.ID, -100032, 0, null, Convert.ToString(cmAlarms.ImageName)));
			simpleObjectPropertyValues.Add(new SimpleObjectPropertyValue(cmAlarms.ID, -100033, 0, null, Convert.ToString(cmAlarms.ZoneName)));
			simpleObjectPropertyValues.Add(new SimpleObjectPropertyValue(cmAlarms.ID, -100011, 0, null, Convert.ToString(cmAlarms.UserField1)));
			simpleObjectPropertyValues.Add(new SimpleObjectPropertyValue(cmAlarms.ID, -100012, 0, null, Convert.ToString(cmAlarms.UserField2)));
			simpleObjectPropertyValues.Add(new SimpleObjectPropertyValue(cmAlarms.ID, -100013, 0, null, Convert.ToString(cmAlarms.UserField3)));
			simpleObjectPropertyValues.Add(new SimpleObjectPropertyValue(cmAlarms.ID, -100014, 0, null, Convert.ToString(cmAlarms.UserField4)));
			simpleObjectPropertyValues.Add(new SimpleObjectPropertyValue(cmAlarms.ID, -100015, 0, null, Convert.ToString(cmAlarms.UserField5)));
			simpleObjectPropertyValues.Add(new SimpleObjectPropertyValue(cmAlarms.ID, -100016, 0, Convert.ToDouble(cmAlarms.InhibitTagID), null));
			simpleObjectPropertyValues.Add(new SimpleObjectPropertyValue(cmAlarms.ID, -100017, 0, Convert.ToDouble(cmAlarms.InhibitTagValue), null));
			simpleObjectPropertyValues.Add(new SimpleObjectPropertyValue(cmAlarms.ID, -100034, 0, null, Convert.ToString(cmAlarms.WindowName)));
			simpleObjectPropertyValues.Add(new SimpleObjectPropertyValue(cmAlarms.ID, -100035, 0, null, Convert.ToString(cmAlarms.ContextName)));
			simpleObjectPropertyValues.Add(new SimpleObjectPropertyValue(cmAlarms.ID, -100036, 0, null, Convert.ToString(cmAlarms.UnicodeFamily)));
			// Converting a uint to double is exact up to uint.MaxValue, so the row holds the exact
			// timeout for BOUtil.Convert<uint> to read back.
			simpleObjectPropertyValues.Add(new SimpleObjectPropertyValue(cmAlarms.ID, -100050, 0, Convert.ToDouble(cmAlarms.InhibitTimeout), null));
			return simpleObjectPropertyValues;
		}

		#endregion
	}
}
