/*
 * Declares data-contract business objects for user records, user messenger entries and a version
 * record. Each one derives from ObjectInstance and reports a fixed negative object type ID. Its
 * properties carry SystemPropertyMapping attributes that tie each field to a property definition
 * ID. For the user type, CastObjectInstanceToCMUM_Users_T fills an existing instance from a header
 * object plus a flat array of property values, matched by instance ID and definition ID.
 * GetSimpleObjectPropertyValues goes the other way, emitting one value for each of the 20 mapped
 * fields: integers and booleans as doubles, and dates and text as strings. CmValue is a separate
 * holder that pairs a type tag with a string form and a real form.
 */
using System.Runtime.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.Util;
using Welrevio.BO.CMDefinitions;

namespace Welrevio.BO.CMDefinitions
{
	/// <summary>
	/// User record that carries identity, password policy flags, login and lock timestamps, and
	/// profile text, with two static helpers that convert between this object and its property
	/// value list.
	/// </summary>
	[DataContract]
	public	class CMUM_Users_T : ObjectInstance
	{
		/// <summary>
		/// Fully qualified type name as a constant string, matching the namespace plus the class
		/// name.
		/// </summary>
		public const string ClassName = "Welrevio.BO.CMDefinitions.CMUM_Users_T";

		/// <summary>
		/// Fixed identifier for this object type, returned regardless of instance state.
		/// </summary>
		public	override int ObjectTypeID { get { return -100025; } }

        /// <summary>
        /// Constant read-only marker returning the text "true"; it has no DataMember attribute, so
        /// it is not part of the serialized contract.
        /// </summary>
        [SystemTypeSetting("", "", "1.0", true)]
        public string UNIQUE_NAME { get { return "true"; } }

		/// <summary>
		/// Stored in the numeric slot as a double on output and read back through
		/// BOUtil.Convert&lt;Int32&gt;.
		/// </summary>
		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.UserID, "", true)]
		public	Int32		UserID { get; set; }
		
		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.User, "", true)]
		public	String		UserName { get; set; }
		
		/// <summary>
		/// Uses the common Description definition rather than one from
		/// CMSystemPropertyDefinitionsID.
		/// </summary>
		[DataMember]
		[SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Description, "", true)]
		public	String		Description { get; set; }
		
		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.Password, "", true)]
		public	String		Password { get; set; }
		
		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.AllowChangePassword, "", true)]
		public	Boolean		AllowChangePassword { get; set; }
		
		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.AllowChangeInfo, "", true)]
		public	Boolean		AllowChangeInfo { get; set; }
		
		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.AllowWebAccess, "", true)]
		public	Boolean		AllowWebAccess { get; set; }
		
		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.PasswordNeverExpire, "", true)]
		public	Boolean		PasswordNeverExpire { get; set; }
		
		/// <summary>
		/// Travels as invariant-culture text, not as a number; if no value for it is found when
		/// casting, the property keeps whatever it held before.
		/// </summary>
		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.PasswordExpirationDate, "", true)]
		public	DateTime	PasswordExpirationDate { get; set; }
		
		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.UserMustEnterPassword, "", true)]
		public	Boolean		UserMustEnterPassword { get; set; }
		
		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.Layout, "", true)]
		public	String		Layout { get; set; }
		
		/// <summary>
		/// Mapped to the contact Address definition, so its definition ID comes from a different
		/// enum than most fields here.
		/// </summary>
		[DataMember]
		[SystemPropertyMapping(ContactSystemPropertyDefinitionsID.Address, "", true)]
		public	String		Address { get; set; }
		
		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.PINCode, "", true)]
		public	String		PINCode { get; set; }
		
		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.UserComment, "", true)]
		public	String		Comment { get; set; }
		
		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.BackupUserID, "", true)]
		public	Int32		BackupUserID { get; set; }
		
		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.UserType, "", true)]
		public	Int32		UserType { get; set; }
		
		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.DirectoryID, "", true)]
		public	Int32		DirectoryID { get; set; }
		
		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.LockEventDate, "", true)]
		public	DateTime	LockEventDate { get; set; }
		
		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.LastLoginTime, "", true)]
		public	DateTime	LastLoginTime { get; set; }
		
		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.PasswordDigest, "", true)]
		public	String		PasswordDigest { get; set; }
		
		#region Conversions

		/// <summary>
		/// Populates passed CMUMUser.
		/// </summary>
		/// <param name="objectInstanceBase">Contains info about object.</param>
		/// <param name="simpleObjectPropertyValues">Contains info about object properties.</param>
		/// <param name="cmUser">CMUMUser which will be populated.</param>
		public static void CastObjectInstanceToCMUM_Users_T(ObjectInstanceBase objectInstanceBase, SimpleObjectPropertyValue[] simpleObjectPropertyValues, ref CMUM_Users_T cmUser)
		{
			
            // The target must already exist: the method only assigns onto cmUser and never creates
            // it, so a null instance fails at this first assignment.
            cmUser.Name = objectInstanceBase.Name;
            cmUser.ApplicationID = objectInstanceBase.ApplicationID;
            cmUser.ID = objectInstanceBase.ID;
            cmUser.IconID = objectInstanceBase.IconID;
            cmUser.LastChange = objectInstanceBase.LastChange;
            cmUser.ObjectTypeID = objectInstanceBase.ObjectTypeID;
            cmUser.TimezoneID = objectInstanceBase.TimezoneID;
            cmUser.Deleted = objectInstanceBase.Deleted;

            // The input array may hold values for many objects; only those whose ObjectInstanceID
            // equals the header ID are kept, e.g. entries for IDs 7 and 9 with header ID 7 leave
            // only the ID 7 entries.
            SimpleObjectPropertyValue[] sops = simpleObjectPropertyValues.Where(e => e.ObjectInstanceID == objectInstanceBase.ID).ToArray();

			// Each field is looked up by definition ID; on duplicates the first match wins, and
			// when there is no match the field is left unchanged rather than reset.
			SimpleObjectPropertyValue sopv = sops.FirstOrDefault(e => e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.UserID);
			// Numeric definitions are read from the value's numeric slot and converted to the
			// property type, mirroring the double written by GetSimpleObjectPropertyValues.
			if (sopv != null) cmUser.UserID =  BOUtil.Convert<Int32>(sopv.Value.Value);
			
			sopv = sops.FirstOrDefault(e => e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.User);
			if (sopv != null) cmUser.UserName =  sopv.StringValue;
			
			sopv = sops.FirstOrDefault(e => e.PropertyDefinitionID == (int)CommonSystemPropertyDefinitionsID.Description);
			if (sopv != null) cmUser.Description =  sopv.StringValue;
			
			sopv = sops.FirstOrDefault(e => e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.Password);
			if (sopv != null) cmUser.Password =  sopv.StringValue;

			sopv = sops.FirstOrDefault(e => e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.AllowChangePassword);
			// Booleans come back from the numeric slot, where the writer stores true as 1.0 and
			// false as 0.0.
			if (sopv != null) cmUser.AllowChangePassword =  BOUtil.Convert<Boolean>(sopv.Value.Value);
			
			sopv = sops.FirstOrDefault(e => e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.AllowChangeInfo);
			if (sopv != null) cmUser.AllowChangeInfo =  BOUtil.Convert<Boolean>(sopv.Value.Value);
			
			sopv = sops.FirstOrDefault(e => e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.AllowWebAccess);
			if (sopv != null) cmUser.AllowWebAccess =  BOUtil.Convert<Boolean>(sopv.Value.Value);
			
			sopv = sops.FirstOrDefault(e => e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.PasswordNeverExpire);
			if (sopv != null) cmUser.PasswordNeverExpire =  BOUtil.Convert<Boolean>(sopv.Value.Value);
			
			sopv = sops.FirstOrDefault(e => e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.PasswordExpirationDate);
			// Dates are read from the text slot and parsed with the invariant culture to match how
			// the writer formats them; text that cannot be parsed makes DateTime.Parse throw
			// FormatException, which aborts the rest of the copy.
			if (sopv != null) cmUser.PasswordExpirationDate =  DateTime.Parse(BOUtil.Convert<String>(sopv.StringValue), CultureInfo.InvariantCulture);

			sopv = sops.FirstOrDefault(e => e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.UserMustEnterPassword);
			if (sopv != null) cmUser.UserMustEnterPassword =  BOUtil.Convert<Boolean>(sopv.Value.Value);
			
			sopv = sops.FirstOrDefault(e => e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.Layout);
			if (sopv != null) cmUser.Layout =  sopv.StringValue;
			
			sopv = sops.FirstOrDefault(e => e.PropertyDefinitionID == (int)ContactSystemPropertyDefinitionsID.Address);
			if (sopv != null) cmUser.Address =  sopv.StringValue;
			
			sopv = sops.FirstOrDefault(e => e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.PINCode);
			if (sopv != null) cmUser.PINCode =  sopv.StringValue;
			
			sopv = sops.FirstOrDefault(e => e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.UserComment);
			if (sopv != null) cmUser.Comment =  sopv.StringValue;
			
			sopv = sops.FirstOrDefault(e => e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.BackupUserID);
			// Integer fields BackupUserID, UserType and DirectoryID follow the same numeric-slot
			// path as UserID.
			if (sopv != null) cmUser.BackupUserID =  BOUtil.Convert<Int32>(sopv.Value.Value);
			
			sopv = sops.FirstOrDefault(e => e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.UserType);
			if (sopv != null) cmUser.UserType =  BOUtil.Convert<Int32>(sopv.Value.Value);
			
			sopv = sops.FirstOrDefault(e => e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.DirectoryID);
			if (sopv != null) cmUser.DirectoryID =  BOUtil.Convert<Int32>(sopv.Value.Value);
			
			sopv = sops.FirstOrDefault(e => e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.LockEventDate);
			// Same invariant-culture parse as the expiration date, so the same exception applies
			// to malformed text.
			if (sopv != null) cmUser.LockEventDate =  DateTime.Parse(BOUtil.Convert<String>(sopv.StringValue), CultureInfo.InvariantCulture);
			
			sopv = sops.FirstOrDefault(e => e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.LastLoginTime);
			// Last of the three date fields, all handled identically.
			if (sopv != null) cmUser.LastLoginTime =  DateTime.Parse(BOUtil.Convert<String>(sopv.StringValue), CultureInfo.InvariantCulture);
			
			sopv = sops.FirstOrDefault(e => e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.PasswordDigest);
			// String fields take StringValue directly with no conversion.
			if (sopv != null) cmUser.PasswordDigest =  sopv.StringValue;
        }

		/// <summary>
		/// Populates property values of passed CMUMUser.
		/// </summary>
		/// <param name="cmUser"></param>
		/// <returns></returns>
		public static List<SimpleObjectPropertyValue> GetSimpleObjectPropertyValues(CMUM_Users_T cmUser)
		{
			// Builds one value for each mapped field, all tagged with cmUser.ID, with 0 as the
			// third argument. Numbers and booleans go in the fourth argument with null text, and
			// strings and dates go in the fifth with a null number. Every field is emitted even
			// when unset, so a default DateTime is written as its minimum-value text. The
			// invariant general date format keeps whole seconds but drops fractions of a second,
			// so a round trip through the cast method loses the sub-second part.
			return new List<SimpleObjectPropertyValue>() {
					new SimpleObjectPropertyValue(cmUser.ID, CMSystemPropertyDefinitionsID.UserID, 0, Convert.ToDouble(cmUser.UserID), null),
					new SimpleObjectPropertyValue(cmUser.ID, CMSystemPropertyDefinitionsID.User, 0, null, Convert.ToString(cmUser.UserName)),
					new SimpleObjectPropertyValue(cmUser.ID, CommonSystemPropertyDefinitionsID.Description, 0, null, Convert.ToString(cmUser.Description)),
					new SimpleObjectPropertyValue(cmUser.ID, CMSystemPropertyDefinitionsID.Password, 0, null, Convert.ToString(cmUser.Password)),
					new SimpleObjectPropertyValue(cmUser.ID, CMSystemPropertyDefinitionsID.AllowChangePassword, 0, Convert.ToDouble(cmUser.AllowChangePassword), null),
					new SimpleObjectPropertyValue(cmUser.ID, CMSystemPropertyDefinitionsID.AllowChangeInfo, 0, Convert.ToDouble(cmUser.AllowChangeInfo), null),
					new SimpleObjectPropertyValue(cmUser.ID, CMSystemPropertyDefinitionsID.AllowWebAccess, 0, Convert.ToDouble(cmUser.AllowWebAccess), null),
					new SimpleObjectPropertyValue(cmUser.ID, CMSystemPropertyDefinitionsID.PasswordNeverExpire, 0, Convert.ToDouble(cmUser.PasswordNeverExpire), null),
					new SimpleObjectPropertyValue(cmUser.ID, CMSystemPropertyDefinitionsID.PasswordExpirationDate, 0, null, Convert.ToString(cmUser.PasswordExpirationDate, CultureInfo.InvariantCulture)),
					new SimpleObjectPropertyValue(cmUser.ID, CMSystemPropertyDefinitionsID.UserMustEnterPassword, 0, Convert.ToDouble(cmUser.UserMustEnterPassword), null),
					new SimpleObjectPropertyValue(cmUser.ID, CMSystemPropertyDefinitionsID.Layout, 0, null, Convert.ToString(cmUser.Layout)),
					new SimpleObjectPropertyValue(cmUser.ID, ContactSystemPropertyDefinitionsID.Address, 0, null, Convert.ToString(cmUser.Address)),
					new SimpleObjectPropertyValue(cmUser.ID, CMSystemPropertyDefinitionsID.PINCode, 0, null, Convert.ToString(cmUser.PINCode)),
					new SimpleObjectPropertyValue(cmUser.ID, CMSystemPropertyDefinitionsID.UserComment, 0, null, Convert.ToString(cmUser.Comment)),
					new SimpleObjectPropertyValue(cmUser.ID, CMSystemPropertyDefinitionsID.BackupUserID, 0, Convert.ToDouble(cmUser.BackupUserID), null),
					new SimpleObjectPropertyValue(cmUser.ID, CMSystemPropertyDefinitionsID.UserType, 0, Convert.ToDouble(cmUser.UserType), null),
					new SimpleObjectPropertyValue(cmUser.ID, CMSystemPropertyDefinitionsID.DirectoryID, 0, Convert.ToDouble(cmUser.DirectoryID), null),
					new SimpleObjectPropertyValue(cmUser.ID, CMSystemPropertyDefinitionsID.LockEventDate, 0, null, Convert.ToString(cmUser.LockEventDate, CultureInfo.InvariantCulture)),
					new SimpleObjectPropertyValue(cmUser.ID, CMSystemPropertyDefinitionsID.LastLoginTime, 0, null, Convert.ToString(cmUser.LastLoginTime, CultureInfo.InvariantCulture)),
					new SimpleObjectPropertyValue(cmUser.ID, CMSystemPropertyDefinitionsID.PasswordDigest, 0, null, Convert.ToString(cmUser.PasswordDigest))
			};
		}
		#endregion
	}
	
	/// <summary>
	/// Messenger entry for a user: a user ID, a server name, info text, a sort number and a flag,
	/// with mapped properties only.
	/// </summary>
	[DataContract]
	public	class CMUM_UsersMessenger_T : ObjectInstance
	{
		/// <summary>
		/// Fully qualified type name as a constant, in the same pattern as the other types.
		/// </summary>
		public const string ClassName = "Welrevio.BO.CMDefinitions.CMUM_UsersMessenger_T";

		/// <summary>
		/// Fixed type identifier for messenger entries.
		/// </summary>
		public	override int ObjectTypeID { get { return -100044; } }

        /// <summary>
        /// Same constant, non-serialized marker as on the user type.
        /// </summary>
        [SystemTypeSetting("", "", "1.0", true)]
        public string UNIQUE_NAME { get { return "true"; } }

		/// <summary>
		/// Shares the UserID definition with the user type.
		/// </summary>
		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.UserID, "", true)]
		public	Int32		UserID { get; set; }
		
		/// <summary>
		/// The property name differs from its definition: it is mapped to SrvName.
		/// </summary>
		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.SrvName, "", true)]
		public	String		AAMSrvName { get; set; }
		
		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.Info, "", true)]
		public	String		Info { get; set; }
		
		/// <summary>
		/// Integer order value; no code here sorts by it.
		/// </summary>
		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.SortNumber, "", true)]
		public	Int32		SortNumber { get; set; }
		
		/// <summary>
		/// Despite its name, this is a boolean flag mapped to the ShortInfo definition, not a text
		/// field.
		/// </summary>
		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.ShortInfo, "", true)]
		public	Boolean		ShortInfo { get; set; }
	}
	
	/// <summary>
	/// Single-field object that holds one integer mapped to the Version definition.
	/// </summary>
	[DataContract]
	public	class CMUM_Version_T : ObjectInstance
	{
		/// <summary>
		/// Fully qualified type name as a constant.
		/// </summary>
		public const string ClassName = "Welrevio.BO.CMDefinitions.CMUM_Version_T";

		/// <summary>
		/// Fixed type identifier for this version object.
		/// </summary>
		public	override int ObjectTypeID { get { return -100045; } }

        /// <summary>
        /// Same constant, non-serialized marker as on the other types.
        /// </summary>
        [SystemTypeSetting("", "", "1.0", true)]
        public string UNIQUE_NAME { get { return "true"; } }

		[DataMember]
		[SystemPropertyMapping(CMSystemPropertyDefinitionsID.Version, "", true)]
		public	Int32		Version { get; set; }
	}

	/// <summary>
	/// Plain holder with no data-contract attributes, so it is not part of the serialized types
	/// above; nothing in it ties Type to which of AsString and AsReal is filled.
	/// </summary>
	public class CmValue
	{
		/// <summary>
		/// Tag for the value's kind, set by callers; nothing here checks it against the other two
		/// properties.
		/// </summary>
		public CmValueType Type
		{
			get;
			set;
		}

		/// <summary>
		/// Text form of the value, null until set.
		/// </summary>
		public string AsString
		{
			get;
			set;
		}

		/// <summary>
		/// Numeric form of the value, 0 until set.
		/// </summary>
		public Double AsReal
		{
			get;
			set;
		}
	}
}
