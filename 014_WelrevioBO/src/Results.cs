/*
 * Defines a catalogue of predefined ResultInfo values that other code returns or compares against
 * to report how an operation turned out. Each entry is a static readonly field created once, when
 * the class is first used, so every reference to an entry such as Results.NOT_FOUND reaches the
 * same instance. Top-level fields cover general and database-level outcomes. Nested classes group
 * outcomes for objects, applications, units, localization, object types, service communication and
 * billing. Numeric codes repeat across the catalogue, so an outcome is identified by its field or
 * its string key, not by the number alone.
 */
using System;
using System.Runtime.Serialization;

namespace Welrevio.BO
{
    [DataContract]
    public class Results
    {
        /// <summary>
        /// The class holds no instance state, since every member shown is static.
        /// </summary>
        public Results() { }

        /// <summary>
        /// NO_UPDATE_NEEDED has code 1, the same as SUCCESS, so a check on the code alone treats an
        /// unchanged item like a successful update; only the message and the key COMMON_3 tell them
        /// apart.
        /// </summary>
        [DataMember]
        public static readonly ResultInfo NO_UPDATE_NEEDED = new ResultInfo(1, "BO and DB items are identical, no update is needed", "COMMON_3", true, false, false);
        /// <summary>
        /// SUCCESS, and EXCEPTION_ERROR through ERROR below, pass only a code, so any message, key
        /// or flags come from whatever the single-argument ResultInfo constructor sets.
        /// </summary>
        [DataMember]
        public static readonly ResultInfo SUCCESS = new ResultInfo(1);
        /// <summary>
        /// Codes -1 and -2 recur in the nested Objects class (VALUE_OUT_OF_RANGE is -1 and
        /// INVALID_VALUE_TYPE is -2), so only the keys COMMON_1 and COMMON_2 separate these general
        /// outcomes from those.
        /// </summary>
        [DataMember]
        public static readonly ResultInfo UNEXPECTED_ERROR = new ResultInfo(-1, "An unexpected error occurred", "COMMON_1");
        [DataMember]
        public static readonly ResultInfo NOT_FOUND = new ResultInfo(-2, "Object not found", "COMMON_2");
        [DataMember]
        public static readonly ResultInfo EXCEPTION_ERROR = new ResultInfo(-3);
        [DataMember]
        public static readonly ResultInfo OBJECT_NOT_UNIQUE = new ResultInfo(-4);
        [DataMember]
        public static readonly ResultInfo OBJECT_DELETED = new ResultInfo(-5);
        [DataMember]
        public static readonly ResultInfo ERROR = new ResultInfo(-6);
        public static readonly ResultInfo INVALID_PARAMETERS = new ResultInfo(-7, "Supplied parameters are invalid.", "BLL_1002");
        /// <summary>
        /// NOT_AUTHORIZED passes all three boolean arguments explicitly, while most neighbouring
        /// entries use the three-argument overload, and its key TASK_UNAUTHORIZED does not follow
        /// the prefix-and-number pattern of the others.
        /// </summary>
        public static readonly ResultInfo NOT_AUTHORIZED = new ResultInfo(-8, "User is not authorized to perform this task.", "TASK_UNAUTHORIZED", false, false, false);
        public static readonly ResultInfo INVALID_FILTER = new ResultInfo(-9, "Filter is Invalid", "BLL_09");
        public static readonly ResultInfo ENTITIES_NOT_CREATED = new ResultInfo(-10, "Entities are not fully created", "BLL_10");
        public static readonly ResultInfo NOT_SUPPORTED = new ResultInfo(-11, "Not supported", "BLL_11");
        /// <summary>
        /// NULL_OBJECT (-500, BLL_0500) and OBJECT_IS_NULL (-2017, DAL_2017) both describe a null
        /// object, but a comparison against one never matches the other.
        /// </summary>
        public static readonly ResultInfo NULL_OBJECT = new ResultInfo(-500, "Object is null", "BLL_0500");
        /// <summary>
        /// In codes -2000 to -2017, the number in each DAL_ key equals the absolute value of the
        /// code. NAME_ALREADY_EXIST and REFERENCE_ALREADY_EXIST are the only entries in the file
        /// that pass true as the last boolean argument.
        /// </summary>
        public static readonly ResultInfo NAME_ALREADY_EXIST = new ResultInfo(-2000, "This name is already used in the database, please choose another name!", "DAL_2000", false, false, true);
        public static readonly ResultInfo REFERENCE_ALREADY_EXIST = new ResultInfo(-2001, "This reference is already used in the database, please define another reference!", "DAL_2001", false, false, true);
        public static readonly ResultInfo OBJECT_TYPE_ID_DOES_NOT_EXIST = new ResultInfo(-2002, "The object type ID used is not defined in the database, please choose a valid object type ID!", "DAL_2002");
        public static readonly ResultInfo OBJECT_INSTANCE_ID_DOES_NOT_EXIST = new ResultInfo(-2003, "The object instance ID used is not defined in the database, please choose a valid object instance ID!", "DAL_2003");
        public static readonly ResultInfo OBJECT_TYPE_REFERENCE_DOES_NOT_EXIST = new ResultInfo(-2004, "The object type reference is not defined in the database, please define it or choose an existing object type reference!", "DAL_2004");
        public static readonly ResultInfo OBJECT_TYPE_REFERENCE_MISMATCH = new ResultInfo(-2005, "The relation between the parent object instance id and the reference object instance id is not matching the object type reference id!", "DAL_2005");
        public static readonly ResultInfo PROPERTY_DEFINITION_ID_DOES_NOT_EXIST = new ResultInfo(-2006, "The property definition ID used is not defined in the database, please choose a valid property definition ID!", "DAL_2006");
        /// <summary>
        /// The message names the database procedure InsertSystemObjectType, so renaming that
        /// procedure leaves this text pointing at the old name.
        /// </summary>
        public static readonly ResultInfo CREATE_SYSTEM_OBJECT_TYPE_FAILED = new ResultInfo(-2007, "Create system object type failed, check that the stored procedure 'InsertSystemObjectType' is well defined in the database", "DAL_2007");
        public static readonly ResultInfo CYCLIC_REFERENCE_CHAIN = new ResultInfo(-2008, "Adding the specified object type reference is illegal because it would create a cyclic reference chain.", "DAL_2008");
        public static readonly ResultInfo OBJECT_INSTANCE_REFERENCE_IS_NOT_A_COLLECTION = new ResultInfo(-2009, "The object instance reference is not a collection, one parent object instance ID could not contain more than one reference object instance ID.", "DAL_2009");
        public static readonly ResultInfo OBJECT_TYPE_REFERENCE_INSTANTIATED = new ResultInfo(-2010, "The object type reference is instantiated, it is not possible to change it without removing the references.", "DAL_2010");
        public static readonly ResultInfo OBJECT_TYPE_REFERENCED = new ResultInfo(-2011, "The object type is referenced, it is not possible to change it without removing the references.", "DAL_2011");
        public static readonly ResultInfo OBJECT_TYPE_INSTANTIATED = new ResultInfo(-2012, "The object type is instantiated, it is not possible to delete it without removing the references.", "DAL_2012");
        public static readonly ResultInfo OBJECT_INSTANCE_REFERENCED = new ResultInfo(-2013, "The object instance is referenced, it is not possible to change it without removing the references.", "DAL_2013");
        public static readonly ResultInfo OBJECT_INSTANCE_DOES_NOT_DEFINE_PROPERTY_DEFINITION = new ResultInfo(-2014, "The object instance does not define the property definition.", "DAL_2014");
        public static readonly ResultInfo OBJECT_TYPE_IS_SEALED = new ResultInfo(-2015, "The object type is sealed, it could not reference object types.", "DAL_2015");
        public static readonly ResultInfo OBJECT_TYPE_HAS_VALUES = new ResultInfo(-2016, "The property cannot be detached for the object type because an object instance has values.", "DAL_2016");
        public static readonly ResultInfo OBJECT_IS_NULL = new ResultInfo(-2017, "The object to work with is null.", "DAL_2017");
        /// <summary>
        /// From -3000 on, codes step by 100 per entity, with keys DAL_3000 to DAL_3900. The code
        /// -3000 is also used by ObjectTypes.OBJECT_TYPE_DNE.
        /// </summary>
        public static readonly ResultInfo APPLICATION_ID_DOES_NOT_EXIST = new ResultInfo(-3000, "The application ID used is not defined in the database, please choose a valid application ID!", "DAL_3000");
        public static readonly ResultInfo UNIT_ID_DOES_NOT_EXIST = new ResultInfo(-3100, "The unit ID used is not defined in the database, please choose a valid unit ID!", "DAL_3100");
        public static readonly ResultInfo TEXT_LOCALIZATION_DOES_NOT_EXIST = new ResultInfo(-3200, "No text localization exists in the database", "DAL_3200");
        public static readonly ResultInfo ARCHIVEDATABASE_ID_DOES_NOT_EXIST = new ResultInfo(-3300, "The archive database ID used is not defined in the database, please choose a valid archive database ID!", "DAL_3300");
        public static readonly ResultInfo ARCHIVEDOBJECTPROPERTY_ID_DOES_NOT_EXIST = new ResultInfo(-3400, "The archived object property ID used is not defined in the database, please choose a valid archived object property ID!", "DAL_3400");
        public static readonly ResultInfo SYSTEM_TYPE_SETTING_DOES_NOT_EXIST = new ResultInfo(-3500, "The system type setting identifier used is not defined in the database, please choose a valid system type setting identifier!", "DAL_3500");
        public static readonly ResultInfo ICON_ID_DOES_NOT_EXIST = new ResultInfo(-3600, "The icon ID used is not defined in the database, please choose a valid icon ID!", "DAL_3600");
        public static readonly ResultInfo OBJECT_LOCALIZATION_DOES_NOT_EXIST = new ResultInfo(-3700, "No object localization exists in the database", "DAL_3700");
        public static readonly ResultInfo ILLEGAL_OPERATION = new ResultInfo(-3800, "Illegal operation", "DAL_3800");
        public static readonly ResultInfo OBJECT_ALREADY_MODIFIED = new ResultInfo(-3900, "Object has been already modified, please refresh your definition.", "DAL_3900");
        
        /// <summary>
        /// Groups validation outcomes for object values and definitions. Codes -1, -2 and -3 here
        /// equal those of UNEXPECTED_ERROR, NOT_FOUND and EXCEPTION_ERROR, so compare results
        /// against the field, not the number.
        /// </summary>
        public class Objects
        {
            public Objects() { }
            public static readonly ResultInfo VALUE_OUT_OF_RANGE = new ResultInfo(-1, "Value is out of range, check min and max limits of the property definition.", "B0_1");
            public static readonly ResultInfo INVALID_VALUE_TYPE = new ResultInfo(-2, "Value type is invalid.", "BO_2");
            public static readonly ResultInfo VALUE_DOES_NOT_MATCH_PATTERN = new ResultInfo(-3, "Value does not match the pattern.", "BO_3");
            public static readonly ResultInfo EMPTY_NAME = new ResultInfo(-1000, "A name should be specified!", "BLL_1000");
            public static readonly ResultInfo CACHE_ERROR = new ResultInfo(-1001, "A problem with the BLL cache has been detected.", "BLL_1001");
            /// <summary>
            /// The sequence skips -1002. The key BLL_1002 is used by the top-level
            /// INVALID_PARAMETERS, whose code is -7.
            /// </summary>
            public static readonly ResultInfo DUPLICATE_VALUES = new ResultInfo(-1003, "Duplicate values have been found.", "BLL_1003");
            public static readonly ResultInfo PROPERTY_TYPE_ID_DOES_NOT_EXIST = new ResultInfo(-1004, "Property type id is not valid.", "BLL_1004");
            public static readonly ResultInfo MIN_GREATER_THAN_MAX = new ResultInfo(-1005, "Min value could not be greater than max.", "BLL_1005");
            public static readonly ResultInfo PROPERTY_TYPE_ID_NOT_AN_ENUMERATION = new ResultInfo(-1006, "Property type id is not an enumeration.", "BLL_1006");
            public static readonly ResultInfo INVALID_MIN_VALUE = new ResultInfo(-1007, "Min value is invalid.", "BLL_1007");
            public static readonly ResultInfo INVALID_MAX_VALUE = new ResultInfo(-1008, "Max value is invalid.", "BLL_1008");
            public static readonly ResultInfo STRING_TOO_LONG = new ResultInfo(-1009, "String is too long.", "BLL_1009");
            public static readonly ResultInfo WRONG_TYPE_FOR_LIST_REFERENCED_OBJECT = new ResultInfo(-1010, "Wrong Type used for list of referenced objects.", "BLL_1010");
        }

        /// <summary>
        /// Applications.EMPTY_NAME reuses -2000, the same code as the top-level NAME_ALREADY_EXIST.
        /// </summary>
        public class Applications
        {
            public Applications() { }
            // Application
            public static readonly ResultInfo EMPTY_NAME = new ResultInfo(-2000, "A name should be specified!", "BLL_2000");
        }

        /// <summary>
        /// With -2100 and BLL_2100, Units keeps the step of one hundred between Applications
        /// (-2000) and Localization (-2200).
        /// </summary>
        public class Units
        {
            public Units() { }
            // Unit
            public static readonly ResultInfo EMPTY_NAME = new ResultInfo(-2100, "A name should be specified!", "BLL_2100");

        }

        public class Localization
        {
            public Localization() { }
            public static readonly ResultInfo EMPTY_DESCRIPTION = new ResultInfo(-2200, "A description should be specified!", "BLL_2200");
        }

        public class ObjectTypes
        {
            public ObjectTypes() { }
            /// <summary>
            /// The %1 in the message marks where an id belongs; nothing in this class fills it in,
            /// so the text stays literal unless a caller substitutes it.
            /// </summary>
            public static readonly ResultInfo OBJECT_TYPE_DNE = new ResultInfo(-3000, "The Object Type does not exist for id %1", "BLL_3000");
        }

        public class ServiceCommunication
        {
            public ServiceCommunication() { }
            public static readonly ResultInfo NO_SERVICE_FOUND = new ResultInfo(-4000, "No service found", "BLL_4000");
            /// <summary>
            /// Uses the same %1 placeholder as OBJECT_TYPE_DNE, here for a guid.
            /// </summary>
            public static readonly ResultInfo NO_SERVICE_FOUND_GUID = new ResultInfo(-4001, "No service found for guid %1", "BLL_4001");
        }

        public class Billing
        {
            public Billing() { }
            /// <summary>
            /// Both billing keys repeat the constant names instead of following the BLL_ prefix
            /// pattern.
            /// </summary>
            public static readonly ResultInfo OBJECT_HAS_NO_CONTRACT = new ResultInfo(-5000, "Object has no contract", "OBJECT_HAS_NO_CONTRACT");
            /// <summary>
            /// The message has composite-format placeholders, so the final text needs string.Format
            /// with the charge name as {0} and the formula as {1}.
            /// </summary>
            public static readonly ResultInfo CHARGE_EVALUATION_ERROR = new ResultInfo(-5001, "An error occured when evaluating the charge '{0}': check the validity of the formula '{1}'", "CHARGE_EVALUATION_ERROR");
        }



    }
}
