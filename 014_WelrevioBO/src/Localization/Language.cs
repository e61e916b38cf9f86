/*
 * Serializable language entry with two ISO 639 code strings and an availability flag. The
 * parameterless constructor delegates to the full one with ID -1, an empty name, empty codes and
 * Available set to true.
 */
using System.Runtime.Serialization;
using Welrevio.BO.SystemTypes;

namespace Welrevio.BO.Localization
{
    [DataContract]
    public class Language : EntityBase
    {
        public const string ClassName = "Welrevio.BO.Localization.Language";

        #region Ctor
        public Language()
            : this(-1, string.Empty, string.Empty, string.Empty, true)
        {
        }

        /// <summary>
        /// Stores each argument as given, without validation.
        /// </summary>
        public Language(int id, string name, string iso_639_1, string iso_639_2, bool available)
        {
            this.ID = id;
            this.Name = name;
            this.Iso_639_1 = iso_639_1;
            this.Iso_639_2 = iso_639_2;
            this.Available = available;
        }
        #endregion

        #region Override properties

        public override int ObjectTypeID
        {
            get
            {
                return -3;
            }
        }

        /// <summary>
        /// Unlike the other UNIQUE_NAME overrides shown, this one returns "true".
        /// </summary>
        [SystemTypeSetting("", "", "1.0", true)]
        public new string UNIQUE_NAME
        {
            get { return "true"; }
        }
        #endregion

        #region Properties
        [DataMember]
        public string Iso_639_1 { get; set; }

        [DataMember]
        public string Iso_639_2 { get; set; }
       
        [DataMember]
        public bool Available { get; set; }
        #endregion
    }
}
