/*
 * Describes the value types a property may hold: each private static instance pairs a
 * PropertyTypeID with a CLR type, a description, a text key and optional Min/Max bounds. The
 * static lookups find instances by reflecting over the class's private static fields, so the
 * second partial part is the whole catalogue. An instance classifies its CLR type as enumeration,
 * array, date, numeric or string. IsValidValue uses that classification to check a value, or each
 * element of an array value, against the type's bounds and an optional PropertyDefinitionRule.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Welrevio.BO.Property
{
    [DataContract]
    public partial class PropertyType
    {
        [DataMember]
        public int TypeID { get; private set; }
        [DataMember]
        public string TypeName { get; private set; }
        [DataMember]
        private string Description { get; set; }
        [DataMember]
        private string TextKey { get; set; }
        /// <summary>
        /// The CLR type the lookups match on; several entries share one, for example typeof(string)
        /// backs String, LongString and MaxString.
        /// </summary>
        [DataMember]
        private Type Type { get; set; }
        /// <summary>
        /// For numeric types Min and Max bound the converted value; for string-like types they
        /// bound the text length. Null means no bound.
        /// </summary>
        [DataMember]
        public double? Min { get; set; }
        [DataMember]
        public double? Max { get; set; }

        private PropertyType(PropertyTypeID propertyTypeID, string description, string textKey, Type type, double? min = null, double? max = null)
        {
            this.TypeID = (int)propertyTypeID;
            // TypeName is the enum member name, which GetPropertyTypes uses as its dictionary key.
            this.TypeName = Enum.GetName(typeof(PropertyTypeID), propertyTypeID);
            this.Description = description;
            this.TextKey = textKey;
            this.Type = type;
            this.Min = min;
            this.Max = max;
        }

        public static Dictionary<string, string> GetPropertyTypes()
        {
            var result = new Dictionary<string, string>();

            Type type = typeof(PropertyType);
            // Despite the variable name, this reads the non-public static fields, which hold the
            // catalogue instances declared in the second part.
            FieldInfo[] publicStaticFields = type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Static);

            PropertyType item;
            foreach (FieldInfo field in publicStaticFields)
            {
                // Each private static field is taken to be a PropertyType, since the cast result
                // is dereferenced at once. Only entries with a non-negative TypeID are returned,
                // keyed by TypeName with Description as value; Add throws if two entries share a
                // TypeName.
                item = field.GetValue(null) as PropertyType;
                if (item.TypeID >= 0)
                {
                    result.Add(item.TypeName, item.Description);
                }
            }
            return result;
        }

        public static int GetPropertyType(Type type)
        {
            Type flds = typeof(PropertyType);
            FieldInfo[] publicStaticFields = flds.GetFields(BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Static);

            // CLR types are compared exactly, and only a type backing exactly one entry resolves.
            // typeof(string) backs three entries and typeof(string[]) two, so they get the
            // fallback 21, like a type backing none.
            var items = publicStaticFields.Where(e => (e.GetValue(null) as PropertyType).Type == type);
            if (items.Count() == 1)
            {
                var item = items.First().GetValue(null) as PropertyType;

                return item.TypeID;
            }

            return 21;
        }
        public static PropertyType GetPropertyType(int propertyTypeID)
        {
            Type type = typeof(PropertyType);
            FieldInfo[] publicStaticFields = type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Static);

            PropertyType item;
            // Returns the first entry whose TypeID matches, or null when no entry does.
            foreach (FieldInfo field in publicStaticFields)
            {
                item = field.GetValue(null) as PropertyType;
                if (item.TypeID == propertyTypeID)
                {
                    return item;
                }
            }
            return null;
        }

        public static PropertyType GetPropertyType(PropertyTypeID propertyTypeID)
        {
            return GetPropertyType((int)propertyTypeID);
        }

        public bool IsEnumeration()
        {
            // typeof(Enum) is what the Enumeration entry uses; any concrete enum type also counts.
            return (this.Type.IsEnum || this.Type == typeof(Enum));
        }

        public bool IsArray()
        {
            return this.Type.IsArray;
        }

        public bool IsDateTime()
        {
            // Null and enumeration types are not dates; for arrays the element type decides, so
            // DateTime[] counts.
            if (this.Type == null || this.Type.IsEnum || this.Type == typeof(Enum))
                return false;

            Type flds = this.Type;
            if (this.Type.IsArray)
                flds = this.Type.GetElementType();

            return (Type.GetTypeCode(flds) == TypeCode.DateTime);
        }
        public bool IsNumerical()
        {
            // Enumerations must be excluded before the type-code test, because GetTypeCode of an
            // enum type reports its underlying integer code and would make it numerical.
            if (this.Type == null || this.Type.IsEnum || this.Type == typeof(Enum))
                return false;

            Type flds = this.Type;
            if (this.Type.IsArray)
                flds = this.Type.GetElementType();

            switch (Type.GetTypeCode(flds))
            {
                case TypeCode.Boolean:
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.UInt16:
                case TypeCode.Int16:
                case TypeCode.UInt32:
                case TypeCode.Int32:
                case TypeCode.UInt64:
                case TypeCode.Int64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }
        public bool IsString()
        {
            if (this.Type == null)
                return false;

            Type flds = this.Type;
            if (this.Type.IsArray)
                flds = this.Type.GetElementType();

            // Numeric type codes are never Object, so this returns false exactly for numeric
            // types. Everything else, including DateTime, enumerations and the Any entry's object
            // type, is treated as a string.
            if (IsNumerical() && (Type.GetTypeCode(flds) != TypeCode.Object))
                return false;

            return true;
        }
        /// <summary>
        /// Returns SUCCESS or the first failing result; checking stops at the first element that
        /// fails.
        /// </summary>
        public ResultInfo IsValidValue(object value, PropertyDefinitionRule propertyDefinitionRule)
        {

            // A null value always passes, whatever the type and rule.
            if (value == null) 
                return Results.SUCCESS;

            var rule = propertyDefinitionRule;
            //if rule = null => then we use the default rule
            if (rule == null)
            {
                // With no rule, a default-constructed PropertyDefinitionRule supplies Length, Min,
                // Max and Pattern, and the type's own bounds still apply.
                rule = new PropertyDefinitionRule();
            }

            double numValue;

            Array value2Check = null;
            // An array value is accepted only for an array type and may not exceed rule.Length
            // elements. A single value is wrapped so one loop handles both cases, and a non-array
            // value for an array type is checked as a single element.
            if (value.GetType().IsArray)
            {
                if (this.IsArray())
                {
                    if (rule.Length != null && (value as Array).Length > rule.Length)
                    {
                        return Results.Objects.VALUE_OUT_OF_RANGE;
                    }
                    value2Check = value as Array;
                }
                else
                {
                    return Results.Objects.INVALID_VALUE_TYPE;
                }
            }
            else
            {
                value2Check = new object[] { value };
            }

            foreach (var v in value2Check)
            {
                if (this.IsNumerical())
                {
                    try
                    {
                        // Values whose text is empty skip the numeric checks. Type bounds are
                        // tested before rule bounds. Example: the Byte entry has bounds 0..255, so
                        // value 300 gives 300 > 255 and VALUE_OUT_OF_RANGE.
                        if (!string.IsNullOrEmpty(v.ToString()))
                        {
                            numValue = Convert.ToDouble(v);
                            if (this.Min != null && numValue < this.Min)
                                return Results.Objects.VALUE_OUT_OF_RANGE;
                            if (this.Max != null && numValue > this.Max)
                                return Results.Objects.VALUE_OUT_OF_RANGE;
                            if (rule.Min != null && numValue < rule.Min)
                                return Results.Objects.VALUE_OUT_OF_RANGE;
                            if (rule.Max != null && numValue > rule.Max)
                                return Results.Objects.VALUE_OUT_OF_RANGE;
                        }

                    }
                    catch (Exception ex)
                    {
                        // Conversion failures, such as text that is not a number, and a null array
                        // element (whose ToString throws) come back as an EXCEPTION_ERROR result
                        // carrying the exception message instead of propagating.
                        return new ResultInfo(Results.EXCEPTION_ERROR.ResultCode, ex.Message, "");
                    }
                }
                // IsString is false for every numeric type, so each element goes through at most
                // one of the two branches.
                if (this.IsString())
                {
                    try
                    {
                        // Bounds apply to the length of the text. Example: the String entry allows
                        // 0..255, so a 300-character value fails; a DateTime value is checked by
                        // the length of its ToString text.
                        if (this.Min != null && v.ToString().Length < this.Min)
                            return Results.Objects.VALUE_OUT_OF_RANGE;
                        if (this.Max != null && v.ToString().Length > this.Max)
                            return Results.Objects.VALUE_OUT_OF_RANGE;

                        if (rule.Min != null && v.ToString().Length  < rule.Min)
                            return Results.Objects.VALUE_OUT_OF_RANGE;
                        if (rule.Max != null && v.ToString().Length  > rule.Max)
                            return Results.Objects.VALUE_OUT_OF_RANGE;

                        if (!string.IsNullOrEmpty(rule.Pattern))
                        {
                            // The match is unanchored and case-insensitive, so the pattern only
                            // has to match somewhere in the text unless it anchors itself with ^
                            // and $.
                            Match m = Regex.Match(v.ToString(), rule.Pattern, RegexOptions.IgnoreCase);
                            // Report whether we got any matches
                            if (!m.Success)
                                return Results.Objects.VALUE_DOES_NOT_MATCH_PATTERN;
                        }
                    }
                    catch (Exception ex)
                    {
                       return  new ResultInfo(Results.EXCEPTION_ERROR.ResultCode, ex.Message, "");
                    }
                }
            }


            return Results.SUCCESS;
        }
    }
    public partial class PropertyType
    {
        /// <summary>
        /// The catalogue of known types. The lookup methods find these through reflection over
        /// private static fields, so each private static field in this class must be a
        /// PropertyType, and declaring a new one here registers it.
        /// </summary>
        private static readonly PropertyType _any = new PropertyType(PropertyTypeID.Any, "Any numerical and string value", "PROPERTY_TYPE_ANY", typeof(object));

        /// <summary>
        /// On array entries Min and Max apply to each element, not to the array length, which
        /// rule.Length governs.
        /// </summary>
        private static readonly PropertyType _boolean = new PropertyType(PropertyTypeID.Boolean, "Boolean ==> [0..1]", "PROPERTY_TYPE_BOOLEAN", typeof(Boolean), 0, 1);
        private static readonly PropertyType _boolean_array = new PropertyType(PropertyTypeID.Boolean_Array, "Array of Boolean", "PROPERTY_TYPE_BOOLEAN_ARRAY", typeof(Boolean[]), 0, 1);
        private static readonly PropertyType _byte = new PropertyType(PropertyTypeID.Byte, "Byte ==> [0..255]", "PROPERTY_TYPE_BYTE", typeof(Byte), Byte.MinValue, Byte.MaxValue);
        private static readonly PropertyType _byte_array = new PropertyType(PropertyTypeID.Byte_Array, "Array of Byte", "PROPERTY_TYPE_BYTE_ARRAY", typeof(Byte[]), Byte.MinValue, Byte.MaxValue);
        private static readonly PropertyType _sbyte = new PropertyType(PropertyTypeID.SByte, "SByte ==> [-128..127]", "PROPERTY_TYPE_SBYTE", typeof(SByte), SByte.MinValue, SByte.MaxValue);
        private static readonly PropertyType _sbyte_array = new PropertyType(PropertyTypeID.SByte_Array, "Array of SByte", "PROPERTY_TYPE_SBYTE_ARRAY", typeof(SByte[]), SByte.MinValue, SByte.MaxValue);
        private static readonly PropertyType _uint16 = new PropertyType(PropertyTypeID.UInt16, "UInt16 ==> [0..65535]", "PROPERTY_TYPE_UINT16", typeof(UInt16), UInt16.MinValue, UInt16.MaxValue);
        private static readonly PropertyType _uint16_array = new PropertyType(PropertyTypeID.UInt16_Array, "Array of UInt16", "PROPERTY_TYPE_UINT16_ARRAY", typeof(UInt16[]), UInt16.MinValue, UInt16.MaxValue);
        private static readonly PropertyType _int16 = new PropertyType(PropertyTypeID.Int16, "Int16 ==> [-32768..32767]", "PROPERTY_TYPE_INT16", typeof(Int16), Int16.MinValue, Int16.MaxValue);
        private static readonly PropertyType _int16_array = new PropertyType(PropertyTypeID.Int16_Array, "Array of Int16", "PROPERTY_TYPE_INT16_ARRAY", typeof(Int16[]), Int16.MinValue, Int16.MaxValue);
        private static readonly PropertyType _uint32 = new PropertyType(PropertyTypeID.UInt32, "UInt32 ==> [0..4294967295]", "PROPERTY_TYPE_UINT32", typeof(UInt32), UInt32.MinValue, UInt32.MaxValue);
        private static readonly PropertyType _uint32_array = new PropertyType(PropertyTypeID.UInt32_Array, "Array of UInt32", "PROPERTY_TYPE_UINT32_ARRAY", typeof(UInt32[]), UInt32.MinValue, UInt32.MaxValue);
        private static readonly PropertyType _int32 = new PropertyType(PropertyTypeID.Int32, "Int32 ==> [-2147483648..2147483647]", "PROPERTY_TYPE_INT32", typeof(Int32), Int32.MinValue, Int32.MaxValue);
        private static readonly PropertyType _int32_array = new PropertyType(PropertyTypeID.Int32_Array, "Array of Int32", "PROPERTY_TYPE_INT32_ARRAY", typeof(Int32[]), Int32.MinValue, Int32.MaxValue);
        private static readonly PropertyType _uint64 = new PropertyType(PropertyTypeID.UInt64, "UInt64 ==> [0..18446744073709551615]", "PROPERTY_TYPE_UINT64", typeof(UInt64), UInt64.MinValue, UInt64.MaxValue);
        private static readonly PropertyType _uint64_array = new PropertyType(PropertyTypeID.UInt64_Array, "Array of UInt64", "PROPERTY_TYPE_UINT64_ARRAY", typeof(UInt64[]), UInt64.MinValue, UInt64.MaxValue);
        private static readonly PropertyType _int64 = new PropertyType(PropertyTypeID.Int64, "Int64 ==> [-9223372036854775808..9223372036854775807]", "PROPERTY_TYPE_INT64", typeof(Int64), Int64.MinValue, Int64.MaxValue);
        private static readonly PropertyType _int64_array = new PropertyType(PropertyTypeID.Int64_Array, "Array of Int64", "PROPERTY_TYPE_INT64_ARRAY", typeof(Int64[]), Int64.MinValue, Int64.MaxValue);
        /// <summary>
        /// Float is backed by decimal; its bounds are the decimal limits converted to double.
        /// </summary>
        private static readonly PropertyType _float = new PropertyType(PropertyTypeID.Float, "Float/Decimal", "PROPERTY_TYPE_FLOAT", typeof(decimal), (double)decimal.MinValue, (double)decimal.MaxValue);
        private static readonly PropertyType _float_array = new PropertyType(PropertyTypeID.Float_Array, "Array of float", "PROPERTY_TYPE_FLOAT_ARRAY", typeof(Decimal[]), (double)decimal.MinValue, (double)decimal.MaxValue);

        /// <summary>
        /// For string entries Min and Max are lengths: String allows up to 255 characters,
        /// LongString and MaxString up to 1000.
        /// </summary>
        private static readonly PropertyType _string = new PropertyType(PropertyTypeID.String, "String", "PROPERTY_TYPE_STRING", typeof(string), 0, 255);
        private static readonly PropertyType _longString = new PropertyType(PropertyTypeID.LongString, "Long String", "PROPERTY_TYPE_LONG_STRING", typeof(string), 0, 1000);
        private static readonly PropertyType _maxString = new PropertyType(PropertyTypeID.MaxString, "Max String", "PROPERTY_TYPE_MAX_STRING", typeof(string), 0, 1000);

        private static readonly PropertyType _string_array = new PropertyType(PropertyTypeID.String_Array, "Array of string", "PROPERTY_TYPE_STRING_ARRAY", typeof(string[]), 0, 255);
        private static readonly PropertyType _longString_array = new PropertyType(PropertyTypeID.LongString_Array, "Array of long strings", "PROPERTY_TYPE_LONGSTRING_ARRAY", typeof(string[]), 0, 1000);

        /// <summary>
        /// Enumeration and DateTime values are validated as strings, so 0..255 here limits the
        /// length of their text.
        /// </summary>
        private static readonly PropertyType _enumeration = new PropertyType(PropertyTypeID.Enumeration, "Enumeration of string", "PROPERTY_TYPE_ENUMERATION", typeof(Enum), 0, 255);

        private static readonly PropertyType _datetime = new PropertyType(PropertyTypeID.DateTime, "DateTime", "PROPERTY_TYPE_DATETIME", typeof(DateTime), 0, 255);
        private static readonly PropertyType _datetime_array = new PropertyType(PropertyTypeID.DateTime_Array, "Array of DateTime", "PROPERTY_TYPE_DATETIME_ARRAY", typeof(DateTime[]), 0, 255);
    }
}
