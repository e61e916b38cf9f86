/*
 * Looks up interface text in the Easel resource manager for a language and falls back either to a
 * marked-up key or to a default given by the caller. It can also fill placeholders in the result.
 * The lookups use the process-wide CurrentLanguageCode when it is set and
 * GetBrowserLanguageTwoLetterCode otherwise, then tidy escaped line breaks in the text that comes
 * back. Result messages, month lists and metric checks by country code or numeric ID are built on
 * these lookups.
 */
using System;
using System.Collections.Generic;
using Welrevio.Utilities;
using Resources;

namespace Welrevio.Web.Framework.Localization {
    public class Localize {
        private static string decimalPointRegions = "|AU|BN|BW|CA|HK|IN|IE|IL|JA|KO|MY|MX|NZ|NG|PK|CN|PH|SG|LK|TW|TH|UK|US|ZW|";
        private static string thousandCommaRegions = "|AU|CA|CN|IN|JA|KO|MY|MX|SG|UK|US|";
        private static string thousandApostopheRegions = "|CH|";

        /// <summary>
        /// Static, so every request and thread in the process shares one value; when it is null,
        /// the string lookups use the browser language code instead.
        /// </summary>
        public static string CurrentLanguageCode { get; set; }

        public static string GetDefaultLanguageCode() {
            return "en";
        }

        public static string GetDefaultCultureCode() {
            return "GB";
        }

        /// <summary>
        /// Without a TextKey the message is kept as it is and the key comes back empty. With a
        /// TextKey, the resource text for that key replaces the message, and the original message
        /// is used only when no text is found.
        /// </summary>
        public static BO.ResultInfo LocalizeDALResult(BO.ResultInfo ri, string languageCode) {
            if (string.IsNullOrEmpty(ri.TextKey)) {
                return new BO.ResultInfo(ri.ResultCode, ri.Message, "");
            }
            else {
                return new BO.ResultInfo(ri.ResultCode, GetStringWithDefault(ri.TextKey, ri.Message, languageCode), ri.TextKey);
            }
        }

        public static string GetBrowserLanguageTwoLetterCode() {
            return "en";
        }

        /// <summary>
        /// Compares the upper-cased code against three imperial countries, so any other code,
        /// including unknown ones, counts as metric; for example "us" gives false and "gb" gives
        /// true.
        /// </summary>
        public static bool IsCultureMetric(string cultureCode) {
            cultureCode = cultureCode.ToUpper();
            //Return True = Metric, False = Imperial
            return cultureCode != "US" && cultureCode != "MM" && cultureCode != "LR";
        }

        /// <summary>
        /// Numeric counterpart of the string check: only the three listed IDs return false, and
        /// every other value returns true.
        /// </summary>
        public static bool IsCultureMetric(int cultureID) {
            //Return True = Metric, False = Imperial
            return cultureID != 840 && cultureID != 430 && cultureID != 104;
        }

        /// <summary>
        /// Placeholders use string.Format syntax, so "{0} items" with "3" gives "3 items". With no
        /// parameters the text is returned unformatted, and a missing key gives the key followed by
        /// UNDEFINED!.
        /// </summary>
        public static string GetString(string key, params string[] parameters) {
            string output = "";
            if (CurrentLanguageCode != null) {
                output = GetStringNoDefault(key, CurrentLanguageCode);
            }
            else {
                output = GetStringNoDefault(key, GetBrowserLanguageTwoLetterCode());
            }

            if (parameters != null && parameters.Length > 0) {
                output = string.Format(output, parameters);
            }

            return output;
        }

        /// <summary>
        /// Placeholders are %0, %1 and so on, replaced in index order by plain text substitution,
        /// so "%0 of %1" with "3" and "5" becomes "3 of 5". Unlike GetString, braces in the text
        /// are left alone.
        /// </summary>
        public static string GetStringWithReplacements(string key, params string[] replacements) {
            string output = "";
            if (CurrentLanguageCode != null) {
                output = GetStringNoDefault(key, CurrentLanguageCode);
            }
            else {
                output = GetStringNoDefault(key, GetBrowserLanguageTwoLetterCode());
            }

            if (replacements != null && replacements.Length > 0) {
                for (int ctr = 0; ctr < replacements.Length; ctr++) {
                    output = output.Replace("%" + ctr, replacements[ctr]);
                }
            }

            return output;
        }

        /// <summary>
        /// Never returns null: a missing translation comes back as the key plus an UNDEFINED
        /// marker, so gaps show on screen instead of as empty text.
        /// </summary>
        public static string GetStringNoDefault(string key, string languageCode) {
            var culture = System.Globalization.CultureInfo.GetCultureInfoByIetfLanguageTag(languageCode);
            if (culture == null) {
                return key.Replace("\\n\\r", "\n\r").Replace("\\n", "\n") + " UNDEFINED";
            }

            string result = Easel.ResourceManager.GetString(key, culture);
            if (result != null) {
                return result.Replace("\\n\\r", "\n\r").Replace("\\n", "\n");
            }
            else {
                return key.Replace("\\n\\r", "\n\r").Replace("\\n", "\n") + " UNDEFINED!";
            }

        }

        public static string GetStringWithDefault(string key, string defaultString) {
            return GetStringWithDefault(key, defaultString, GetBrowserLanguageTwoLetterCode());
        }

        /// <summary>
        /// When the key has no text, the default is returned with underscores turned into spaces,
        /// so "Not_Found" shows as "Not Found"; text found in the resources keeps its underscores.
        /// </summary>
        public static string GetStringWithDefault(string key, string defaultString, string languageCode) {
            var culture = System.Globalization.CultureInfo.GetCultureInfoByIetfLanguageTag(languageCode);
            if (culture == null) {
                return defaultString.Replace("\\n\\r", "\n\r").Replace("\\n", "\n").Replace("_", " ");
            }

            string result = (string)Easel.ResourceManager.GetString(key, culture);
            if (result != null) {
                return result.Replace("\\n\\r", "\n\r").Replace("\\n", "\n");
            }
            else {
                return defaultString.Replace("\\n\\r", "\n\r").Replace("\\n", "\n").Replace("_", " ");
            }
        }

        public struct MonthInfo {
            public string name;
            public MonthOfYearFull monthCode;
        }

        /// <summary>
        /// Always returns twelve entries in calendar order, starting with January. It calls the
        /// overload without a language code, so names follow the browser language, not
        /// CurrentLanguageCode, and fall back to English. Reusing one struct variable works because
        /// Add stores a copy of the value.
        /// </summary>
        public static List<MonthInfo> GetLocalizedMonths() {
            List<MonthInfo> output = new List<MonthInfo>();
            MonthInfo monthDef;
            monthDef.name = Localize.GetStringWithDefault("JANUARY", "January");
            monthDef.monthCode = MonthOfYearFull.January;
            output.Add(monthDef);

            monthDef.name = Localize.GetStringWithDefault("FEBRUARY", "February");
            monthDef.monthCode = MonthOfYearFull.February;
            output.Add(monthDef);

            monthDef.name = Localize.GetStringWithDefault("MARCH", "March");
            monthDef.monthCode = MonthOfYearFull.March;
            output.Add(monthDef);

            monthDef.name = Localize.GetStringWithDefault("APRIL", "April");
            monthDef.monthCode = MonthOfYearFull.April;
            output.Add(monthDef);

            monthDef.name = Localize.GetStringWithDefault("MAY", "May");
            monthDef.monthCode = MonthOfYearFull.May;
            output.Add(monthDef);

            monthDef.name = Localize.GetStringWithDefault("JUNE", "June");
            monthDef.monthCode = MonthOfYearFull.June;
            output.Add(monthDef);

            monthDef.name = Localize.GetStringWithDefault("JULY", "July");
            monthDef.monthCode = MonthOfYearFull.July;
            output.Add(monthDef);

            monthDef.name = Localize.GetStringWithDefault("AUGUST", "August");
            monthDef.monthCode = MonthOfYearFull.August;
            output.Add(monthDef);

            monthDef.name = Localize.GetStringWithDefault("SEPTEMBER", "September");
            monthDef.monthCode = MonthOfYearFull.September;
            output.Add(monthDef);

            monthDef.name = Localize.GetStringWithDefault("OCTOBER", "October");
            monthDef.monthCode = MonthOfYearFull.October;
            output.Add(monthDef);

            monthDef.name = Localize.GetStringWithDefault("NOVEMBER", "November");
            monthDef.monthCode = MonthOfYearFull.November;
            output.Add(monthDef);

            monthDef.name = Localize.GetStringWithDefault("DECEMBER", "December");
            monthDef.monthCode = MonthOfYearFull.December;
            output.Add(monthDef);

            return output;
        }
    }
}
