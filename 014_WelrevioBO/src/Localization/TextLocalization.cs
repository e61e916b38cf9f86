using System.Runtime.Serialization;
using Welrevio.BO.SystemTypes;

namespace Welrevio.BO.Localization
{
    /// <summary>
    /// Helper class for keeping language-dependent localization about simple texts
    /// <para>For internal use only</para>
    /// </summary>
    [DataContract]
    public class TextLocalization:EntityBase
    {
        public const string ClassName = "Welrevio.BO.Localization.TextLocalization";

        /// <summary>
        /// TextLocalization Constructor
        /// </summary>
        public TextLocalization() 
            : this(string.Empty, -1, string.Empty)
        {
        }

        /// <summary>
        /// TextLocalization Constructor
        /// </summary>
        /// <param name="textkey"></param>
        /// <param name="languageid"></param>
        /// <param name="name"></param>
        public TextLocalization(string textkey, int languageid, string name)
            : base ()
        {           
            this.LanguageID = languageid;
            this.TextKey = textkey;
            this.Name = name;
        }

        public override int ObjectTypeID
        {
            get
            {
                return -53;
            }
        }

        [DataMember]
        public string TextKey { get; set; }
                
        [DataMember]
        public int LanguageID { get; set; }
    }
}
