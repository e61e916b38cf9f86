using System;
using System.Runtime.Serialization;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;

namespace Welrevio.BO.UI
{
    /// <summary>
    /// Class for containing the application theme "style information"
    /// </summary>
    [Serializable]
    [DataContract]
    public class Style : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.UI.Style";

        public override int ObjectTypeID
        {
            get { return -61; }
        }

        [SystemTypeSetting("", "", "1.0", true)]
        public string UNIQUE_NAME
        {
            get { return "true"; }
        }

        /// <summary>
        /// Gets/sets the stations bg color
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(StylePropertyDefinitionsID.BackGroundColor, "", true)]
        public string BackgroundColor { get; set; }

        /// <summary>
        /// Gets/sets the stations fg color
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(StylePropertyDefinitionsID.ForeGroundColor, "", true)]
        public string ForegroundColor { get; set; }

        /// <summary>
        /// Gets/sets the stations font name
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(StylePropertyDefinitionsID.FontName, "", true)]
        public string FontName { get; set; }

        /// <summary>
        /// Gets/sets the stations font size
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(StylePropertyDefinitionsID.FontSize, "", true)]
        public int FontSize { get; set; }

        /// <summary>
        /// Gets/sets the stations bold state
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(StylePropertyDefinitionsID.Bold, "", true)]
        public bool Bold { get; set; }

        /// <summary>
        /// Gets/sets the stations italic state
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(StylePropertyDefinitionsID.Italic, "", true)]
        public bool Italic { get; set; }
        /// <summary>
        /// Gets/sets the stations blinking state
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(StylePropertyDefinitionsID.Blinking, "", true)]
        public bool Blinking { get; set; }
    }
}
