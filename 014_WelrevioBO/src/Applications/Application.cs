/*
 * Application entity that carries site-wide settings for one application, serializable as a data
 * contract and exported through MEF as IApplication. The constructor stores identity, last-change
 * time, time zone and deleted flag, then seeds eight settings with defaults; the remaining
 * settings stay null until set. Every setting is a string property tagged with SystemTypeSetting,
 * so numeric values such as lengths and timeouts are kept as text and must be parsed by whoever
 * reads them. The Layout and TypeApplication interface members forward to public auto-properties,
 * so both views read and write one value.
 */
using System;
using System.ComponentModel.Composition;
using System.Runtime.Serialization;
using Welrevio.BO.Security;

namespace Welrevio.BO.Applications
{
    [DataContract]
    [Export(typeof(IApplication))]
    public class Application : EntityBase, IApplication
    {
        /// <summary>
        /// ClassName holds the fully qualified type name as a constant string, so it has to be
        /// changed by hand if the class is moved or renamed.
        /// </summary>
        public const string ClassName = "Welrevio.BO.Applications.Application";

        public const string SITESETTINGS_APPLICATIONNAME = "SITESETTINGS_APPLICATIONNAME";

        /// <summary>
        /// Default instance: ID -1, empty name, current UTC time, time zone 29 and not deleted,
        /// chained to the full constructor so the same setting defaults apply.
        /// </summary>
        public Application() : this(-1, string.Empty, DateTime.UtcNow, 29, false) { }

        public Application(int id, string name, DateTime dtLastChange, int TimezoneID, bool bDeleted)
        {
            // ObjectTypeID is also overridden to return -2 unconditionally, so the getter reports
            // -2 whatever is assigned here.
            base.ObjectTypeID = -2;
            base.ID = id;
            this.TimezoneID = TimezoneID;
            Deleted = bDeleted;
            Name = name;
            LastChange = dtLastChange;

            //values by default
            SITESETTINGS_SESSION_TIMEOUT = "30";
            SITESETTINGS_PASSWORD_EXPIRATION = "0";
            SITESETTINGS_PWRULE_LENGTH = "8";
            SITESETTINGS_PAGE_TITLE = "Maestro Energy Management Solution";
            SITESETTINGS_LOCKOUT_ATTEMPTS = "5";
            SITESETTINGS_LOCKOUT_ATTEMPTS_WINDOW = "10";
            SITESETTINGS_LOCKOUT_RESET_PERIOD = "5";
            SITESETTINGS_LOGO = "elution_logo.gif";
        }

        public override int ObjectTypeID
        {
            get
            {
                return -2;
            }
        }

        /// <summary>
        /// TimezoneID is the one setting marked FieldMapping rather than SystemTypeSetting, and it
        /// is an int, not text.
        /// </summary>
        [FieldMapping(true)]
        [DataMember]
        public int TimezoneID { get; set; }

        [SystemTypeSetting("", "", "1.0", true)]
        [DataMember]
        public string SITESETTINGS_LOGO { get; set; }

        [DataMember]
        [SystemTypeSetting("", "", "1.0", true)]
        public string SITESETTINGS_PASSWORD_EXPIRATION { get; set; }

        [SystemTypeSetting("", "", "1.0", true)]
        [DataMember]
        public string SITESETTINGS_LOCKOUT_ATTEMPTS { get; set; }

        [SystemTypeSetting("", "", "1.0", true)]
        [DataMember]
        public string SITESETTINGS_LOCKOUT_ATTEMPTS_WINDOW { get; set; }

        [SystemTypeSetting("", "", "1.0", true)]
        [DataMember]
        public string SITESETTINGS_LOCKOUT_RESET_PERIOD { get; set; }

        [DataMember]
        [SystemTypeSetting("", "", "1.0", true)]
        public string SITESETTINGS_SESSION_TIMEOUT { get; set; }

        /// <summary>
        /// This and the other PWRULE settings except LENGTH, plus start date, rounding precision,
        /// default search, language and currency, get no constructor default and start null.
        /// </summary>
        [SystemTypeSetting("", "", "1.0", true)]
        [DataMember]
        public string SITESETTINGS_PWRULE_HISTORY { get; set; }

        [DataMember]
        [SystemTypeSetting("", "", "1.0", true)]
        public string SITESETTINGS_PWRULE_ONEDAY { get; set; }

        [DataMember]
        [SystemTypeSetting("", "", "1.0", true)]
        public string SITESETTINGS_PWRULE_CONSECUTIVE { get; set; }

        [DataMember]
        [SystemTypeSetting("", "", "1.0", true)]
        public string SITESETTINGS_PWRULE_FORMAT { get; set; }

        [DataMember]
        [SystemTypeSetting("", "", "1.0", true)]
        public string SITESETTINGS_PWRULE_LENGTH { get; set; }

        [SystemTypeSetting("", "", "1.0", true)]
        [DataMember]
        public string SITESETTINGS_PWRULE_DICTIONARY { get; set; }

        [DataMember]
        [SystemTypeSetting("", "", "1.0", true)]
        public string SITESETTINGS_PWRULE_USER_SIMILARITY { get; set; }

        [DataMember]
        [SystemTypeSetting("", "", "1.0", true)]
        public string SITESETTINGS_PWRULE_SEQUENCE { get; set; }

        [DataMember]
        [SystemTypeSetting("", "", "1.0", true)]
        public string SITESETTINGS_PAGE_TITLE { get; set; }

        [SystemTypeSetting("", "", "1.0", true)]
        [DataMember]
        public string SITESETTINGS_START_DATE { get; set; }

        [DataMember]
        [SystemTypeSetting("", "", "1.0", true)]
        public string SITESETTINGS_ROUNDING_PRECISION { get; set; }

        [DataMember]
        [SystemTypeSetting("", "", "1.0", true)]
        public string SITESETTINGS_DEFAULT_SEARCH { get; set; }

        [DataMember]
        [SystemTypeSetting("", "", "1.0", true)]
        public string DEFAULT_LANGUAGE { get; set; }

        [SystemTypeSetting("", "", "1.0", true)]
        [DataMember]
        public string SITESETTINGS_DEFAULT_CURRENCY { get; set; }

        /// <summary>
        /// Gets the password rules.
        /// </summary>
        /// <returns>a collection of password rules.</returns>
        public virtual PasswordRules GetPasswordRules()
        {
            // The base implementation applies no password rules whatever the SITESETTINGS_PWRULE_*
            // values hold; a subclass has to override this to turn those strings into rules.
            return PasswordRules.NO_RULES;
        }

        public string Layout { get; set; }

        string IApplication.Layout
        {
            get
            {
                return Layout;
            }
            set
            {
                Layout = value;
            }
        }

        public TypeApplication TypeApplication { get; set; }

        TypeApplication IApplication.TypeApplication
        {
            get
            {
                return TypeApplication;
            }
            set
            {
                TypeApplication = value;
            }
        }
    }
}
