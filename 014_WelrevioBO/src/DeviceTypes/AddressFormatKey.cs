/*
 * A named address component that holds a value, a maximum length and a validator string, all
 * serialized as data members. The parameterless constructor turns null strings into empty ones,
 * while the full constructor stores its arguments as given.
 */
using System.Runtime.Serialization;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;

namespace Welrevio.BO.DeviceTypes
{
    [DataContract]
    public class AddressFormatKey : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.DeviceTypes.AddressFormatKey";

        #region Ctor
        public AddressFormatKey()
        {
            SetDefaults();
        }

        /// <summary>
        /// This constructor skips SetDefaults, unlike the parameterless one, so a null Value or
        /// Validator passed in stays null. When omitted, MaxLength defaults to 0 and Validator to
        /// an empty string.
        /// </summary>
        public AddressFormatKey(string Name, string Value, int MaxLength = 0, string Validator = "")
        {
            this.Value = Value;
            this.Name = Name;
            this.MaxLength = MaxLength;
            this.Validator = Validator;
        }
        #endregion

        #region Override Properties
        public override int ObjectTypeID
        {
            get
            {
                return -601;
            }
        }

        /// <summary>
        /// Declared with new, so it hides the base UNIQUE_NAME: the constant "false" is seen only
        /// through an AddressFormatKey reference, and a base-typed reference reads the base member.
        /// </summary>
        [SystemTypeSetting("", "", "1.0", true)]
        public new string UNIQUE_NAME
        {
            get { return "false"; }
        }

        #endregion

        #region AddressFormatKey

        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.MaxLength, nameof(CommonSystemPropertyDefinitionsID.MaxLength), true)]
        public int MaxLength { get; set; }

        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Validator, nameof(CommonSystemPropertyDefinitionsID.Validator), true)]
        public string Validator { get; set; }

        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Value, nameof(CommonSystemPropertyDefinitionsID.Value), true)]
        public string Value { get; set; }

        /// <summary>
        /// Replaces a null Value or Validator with an empty string, so string operations on them
        /// need no null check.
        /// </summary>
        private void SetDefaults()
        {
            if (Value == null)
            {
                this.Value = "";
            }
            if (Validator == null)
            {
                this.Validator = "";
            }
        }
        #endregion
    }
}
