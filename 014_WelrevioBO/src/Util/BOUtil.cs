/*
 * Collects stateless helpers for the business objects: re-typing grid results, enum and numeric
 * type checks, culture-aware number formatting, reflection-driven property assignment, UTF-8 and
 * Json.NET round trips, culture lookup, granularity lengths and property listing. SetValue
 * converts through Convert<T>, the one-type CreateGridResult forwards to the two-type one, and
 * GetType(SystemTypeAttribute) forwards to the string overload.
 */
using System;
using System.ServiceModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using Welrevio.BO.Util;
using Welrevio.BO.DataManipulators;
using Newtonsoft.Json;
using Welrevio.BO.Property;
using Welrevio.BO.UI.Grid;
using Welrevio.BO.SystemTypes;

namespace Welrevio.BO.Util
{
    public static class BOUtil
    {
        public static GridResultInfo<EntityBase> CreateGridResult<T>(IEnumerable<T> entities, GridSettings gridSettings)
        {
            return CreateGridResult<T, EntityBase>(entities, gridSettings);
        }

        public static GridResultInfo<U> CreateGridResult<T, U>(IEnumerable<T> entities, GridSettings gridSettings)
        {
            GridResultInfo<T> gridResult = GridResultInfo<T>.CreateGridResultInfo(entities, gridSettings, null);

            // GridResultInfo<T> and GridResultInfo<U> are unrelated types, so the status fields
            // are copied into a fresh ResultInfo.
            ResultInfo resultInfo = new ResultInfo(gridResult.ResultCode, gridResult.Message, gridResult.TextKey, gridResult.IsSuccessful, gridResult.IsCreation, false);
            // Cast<U> permits only reference and boxing conversions; ToList runs it at once, so a
            // row that is not a U throws InvalidCastException here.
            GridResultInfo<U> result = new GridResultInfo<U>(resultInfo)
            {
                ObjectID = gridResult.ObjectID,
                ResultArray = gridResult.ResultArray.Cast<U>().ToList(),
                TotalPages = gridResult.TotalPages,
                TotalRecords = gridResult.TotalRecords
            };
            return result;
        }

        /// <summary>
        /// True when no two differently named members share a value; every name is parsed against
        /// every name, so the cost grows with the square of the member count.
        /// FilterBase.TypeToReturn gives false, because Entity and EntityBase both equal 0.
        /// </summary>
        public static bool ValidateAllDistinct(Type enumType)
        {
            return Enum.GetNames(enumType).All((outerName) => Enum.GetNames(enumType).All((innerName) => innerName == outerName || !Enum.Parse(enumType, innerName).Equals(Enum.Parse(enumType, outerName))));
        }

        /// <summary>
        /// Null gives false rather than throwing. Boolean counts as numeric alongside the integer
        /// and floating types; int? has type code Object, so it returns false.
        /// </summary>
        public static bool IsNumeric(Type type)
        {
            if (type == null)
            {
                return false;
            }
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Boolean:
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                case TypeCode.Char:
                default:
                    return false;
            }
        }

        /// <summary>
        /// Format number according to culture settings.
        /// If value is 
        ///     2.5555 and numberOfSignificantDigit = 2 then  NumberFormat(2.5555, 2, myCulture) =  2.6
        ///     0.0333225 and numberOfSignificantDigit = 2 then  NumberFormat(0.0333225, 2, myCulture) =  0.033
        /// </summary>
        public static string NumberFormat(this double value, int numberOfSignificantDigit, CultureInfo culture)
        {
            // Magnitudes below 10^n keep n significant digits; larger ones print without decimals,
            // e.g. 1234.5 with n = 2 gives "1,235" in en-US.
            if(Math.Abs(value) < Math.Pow(10, numberOfSignificantDigit))
            {
                // G rounds to n significant digits but can switch to exponent form: 0.0000123 with
                // n = 2 gives "1.2E-05".
                string valueString = String.Format(CultureInfo.InvariantCulture, "{0:G" + numberOfSignificantDigit + "}", value);
                // The decimal round trip turns exponent text back into plain digits (1.2E-05
                // becomes 0.000012), so the digit count below works.
                valueString = ((decimal)System.Convert.ToDouble(valueString, CultureInfo.InvariantCulture)).ToString(CultureInfo.InvariantCulture);
                int decimalIndex = valueString.IndexOf(".");
                // Digits after the point set the N precision: 0.0333225 with n = 2 gives "0.033",
                // so N3; 57.3 gives "57", so N0.
                string format = (decimalIndex == -1) ? "N0" : "N" + (valueString.Length - valueString.IndexOf(".") - 1);
                return System.Convert.ToDouble(valueString, CultureInfo.InvariantCulture).ToString(format, culture);
            }
            else
            {
                return value.ToString("N0", culture);
            }
        }

        /// <summary>
        /// Built on Convert.ChangeType: unparsable text throws FormatException, and null throws
        /// InvalidCastException for value types but returns null for string.
        /// </summary>
        public static T Convert<T>(object value)
        {
            return (T)System.Convert.ChangeType(value, typeof(T));
        }

        /// <summary>
        /// UTF-8 without a byte order mark; ByteArrayToString reverses it.
        /// </summary>
        public static byte[] StringToByteArray(string str)
        {
            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
            return encoding.GetBytes(str);

        }

        public static string ByteArrayToString(byte[] dBytes)
        {
            System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding();
            return enc.GetString(dBytes);
        }

        public static T Deserialize<T>(this string objectInJSON)
        {
            return JsonConvert.DeserializeObject<T>(objectInJSON);
        }

        public static object DeserializeObjectType(string objectInJSON, Type type)
        {
            return JsonConvert.DeserializeObject(objectInJSON, type);
        }

        public static string Serialize(this object objectInstance)
        {
            return JsonConvert.SerializeObject(objectInstance);
        }

        ///languageCode "en"
        ///cultureCode = "US";
        public static CultureInfo GetCulture(string languageCode, string cultureCode)
        {
            CultureInfo culture = null;
            try
            {
                // No culture code gives the lowercased language, or "en" when that is empty too;
                // otherwise ("EN", "us") becomes "en-US", matching the exact, case-sensitive name
                // test below.
                string cultureId = String.IsNullOrEmpty(cultureCode) ? (String.IsNullOrEmpty(languageCode) ? "en" : languageCode.ToLower()) : (languageCode.ToLower() + "-" + cultureCode.ToUpper());
                foreach (CultureInfo info in CultureInfo.GetCultures(CultureTypes.AllCultures))
                {
                    if (info.Name == cultureId)
                    {
                        culture = info;
                        break;
                    }
                }
                // Fallback for an unknown pair: the first installed Win32 culture whose name ends
                // with the culture code as passed.
                if (culture == null && !String.IsNullOrEmpty(cultureCode))
                {
                    foreach (CultureInfo info in CultureInfo.GetCultures(CultureTypes.InstalledWin32Cultures))
                    {
                        if (info.Name.EndsWith(cultureCode))
                        {
                            culture = info;
                            break;
                        }
                    }
                }
            }
            finally
            {
                // Makes en-US the result when nothing matched; an exception thrown in the try
                // still propagates after this runs.
                if (culture == null)
                {
                    culture = CultureInfo.GetCultureInfo("en-US");
                }
            }
            return culture;
        }

        /// <summary>
        /// Keeps the character at index 0 and then, after each kept one, skips 1 to 4 extra
        /// positions at random, raising each kept character code by one. The fixed seed makes the
        /// output the same for a given input on every call.
        /// </summary>
        public static string DecodeString(string s)
        {
            System.Random random = new System.Random(5514);
            string str = "";
            for (int i = 0; i < s.Length; i++)
            {
                str += (char)(s[i] + 1);
                i += random.Next(1, 5);
            }
            return str;
        }

        /// <summary>
        /// Hour, day and week give seconds (3600, 24 x 3600, 7 x 86400); month and year give
        /// negative month counts, -1 and -12, so the sign must be checked before treating the value
        /// as seconds. NONE gives 0, WHOLE_PERIOD null, and any other value an hour.
        /// </summary>
        public static int? GetGranularityValue(Granularity granularity)
        {
            switch (granularity)
            {
                case Granularity.NONE:
                    return 0;
                case Granularity.HOUR:
                    return 3600;
                case Granularity.DAY:
                    return 86400;
                case Granularity.WEEK:
                    return 604800;
                case Granularity.MONTH:
                    return -1; //Months
                case Granularity.YEAR:
                    return -12; //Year in months
                case Granularity.WHOLE_PERIOD:
                    return null;
            }
            return 3600;
        }

        /// <summary>
        /// Sets a value for the property.
        /// </summary>
        public static void SetValue(object objectInstance, PropertyInfo property, object value, object defaultValue, object[] index)
        {
            TypeCode typeCode;
            // For a nullable target, null or blank text stores null, e.g. "" for an int? property;
            // otherwise the switch uses the underlying type, so "42" becomes 42.
            if (property.PropertyType.IsGenericType && property.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                if (value == null || string.IsNullOrWhiteSpace(value.ToString()))
                {
                    property.SetValue(objectInstance, null, index);
                    return;
                }
                typeCode = Type.GetTypeCode(property.PropertyType.GetGenericArguments()[0]);
            }
            else
            {
                typeCode = Type.GetTypeCode(property.PropertyType);
            }

            // A non-nullable int given "" or "abc" throws FormatException here instead of storing
            // a default.
            switch (typeCode)
            {
                case TypeCode.Boolean:
                    {
                        property.SetValue(objectInstance, Convert<bool>(value), index);

                        return;
                    }
                case TypeCode.Byte:
                    {
                        property.SetValue(objectInstance, Convert<byte>(value), index);

                        return;
                    }
                case TypeCode.Decimal:
                    {
                        property.SetValue(objectInstance, Convert<decimal>(value), index);

                        return;
                    }
                case TypeCode.Double:
                    {
                        property.SetValue(objectInstance, Convert<double>(value), index);
                        return;
                    }
                case TypeCode.Int16:
                    {
                        property.SetValue(objectInstance, Convert<Int16>(value), index);

                        return;
                    }
                case TypeCode.Int32:
                    {
                        property.SetValue(objectInstance, Convert<int>(value), index);

                        return;
                    }
                case TypeCode.Int64:
                    {
                        property.SetValue(objectInstance, Convert<Int64>(value), index);

                        return;
                    }
                case TypeCode.SByte:
                    {
                        property.SetValue(objectInstance, Convert<sbyte>(value), index);

                        return;
                    }
                case TypeCode.Single:
                    {
                        property.SetValue(objectInstance, Convert<float>(value), index);

                        return;
                    }
                case TypeCode.UInt16:
                    {
                        property.SetValue(objectInstance, Convert<UInt16>(value), index);

                        return;
                    }
                case TypeCode.UInt32:
                    {
                        property.SetValue(objectInstance, Convert<UInt32>(value), index);
                        return;
                    }
                case TypeCode.UInt64:
                    {
                        property.SetValue(objectInstance, Convert<UInt64>(value), index);

                        return;
                    }
                case TypeCode.Char:
                    {
                        property.SetValue(objectInstance, Convert<Char>(value), index);
                        return;
                    }
                case TypeCode.String:
                    {
                        property.SetValue(objectInstance, Convert<string>(value), index);
                        return;
                    }
                case TypeCode.DateTime:
                    {
                        // Parsed from the value's text with the invariant culture, so
                        // culture-specific date text may fail or be read differently.
                        property.SetValue(objectInstance, DateTime.Parse(Convert<string>(value), CultureInfo.InvariantCulture), index);

                        return;
                    }
                case TypeCode.Object:
                    {
                        // Guid? reaches this case too, since its underlying Guid has type code
                        // Object; any other object type is only logged, and the property stays
                        // unchanged.
                        if (property.PropertyType == typeof(Guid) || property.PropertyType == typeof(Guid?))
                        {
                            property.SetValue(objectInstance, new Guid(Convert<string>(value)), index);
                        }
                        else
                        {
                            Console.WriteLine("Unexpected property type for property = {0}; type = {1}; base = {2}; IsArray = {3}", property.Name, property.PropertyType.FullName,
                                property.PropertyType.BaseType.FullName, property.PropertyType.IsArray);
                        }
                        return;
                    }
                default:
                    {
                        property.SetValue(objectInstance, defaultValue, null);
                        return;
                    }
            }
        }

        public static Type GetType(SystemTypeAttribute systemType, bool throwOnError = true)
        {
            return GetType(systemType.DllName, systemType.FullyQualifiedClassName, throwOnError);
        }

        public static Type GetType(string dllName, string typeName, bool throwOnError = true)
        {
            // Searches only the executing assembly by full name; with throwOnError false, a
            // missing type yields null.
            Type type = Assembly.GetExecutingAssembly().GetType(typeName, throwOnError);
            return type;
        }

        /// <summary>
        /// Maps public instance and static property names, then field names, each sorted, to their
        /// types' full names; Dictionary.Add throws ArgumentException if a name repeats.
        /// </summary>
        public static Dictionary<string, string> GetProperties(Type type)
        {
            Dictionary<string, string> properties = new Dictionary<string, string>();
            List<PropertyInfo> pInfo = type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).ToList();

            if (pInfo.Count() > 0)
            {
                pInfo.OrderBy(I => I.Name).ToList().ForEach(I =>
                {
                    properties.Add(I.Name, I.PropertyType.FullName);
                });
            }

            FieldInfo[] fieldInfos = type.GetFields(BindingFlags.Public |
                                     BindingFlags.Instance | BindingFlags.Static);
            if (fieldInfos.Count() > 0)
            {
                fieldInfos.OrderBy(I => I.Name).ToList().ForEach(I =>
                {
                    properties.Add(I.Name, I.FieldType.FullName);
                });
            }

            return properties;
        }
    }
}
