/*
 * Describes one column of a custom grid as a serializable object. It holds the column's display,
 * formatting, sorting, grouping and summary settings. Most properties carry a
 * SystemPropertyMapping or SystemObjectTypeMapping attribute that ties them to a system property
 * or object-type definition. Defaults come from two paths. The constructor sets UnitID and then
 * calls SetDefaults. The OnDeserialized hook calls SetDefaults again, so an object that a
 * serializer fills without running the constructor still gets the default width. Only Width is
 * repaired on both paths; every other value keeps whatever the constructor or the data supplied.
 */
using Welrevio.BO.DataManipulators;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.Security;
using Welrevio.BO.SystemTypes;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Welrevio.BO.CustomGrids
{
    [Serializable]
    [DataContract]
    public class CustomGridColumn : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.CustomGrids.CustomGridColumn";

        #region Constructor
        public CustomGridColumn()
        {
            // UnitID is set here only, not in SetDefaults, so it is not re-applied after
            // deserialization. A deserialized column keeps the UnitID it was given, or the type
            // default if the serializer skipped the constructor.
            UnitID = -1;
            SetDefaults();
        }
        #endregion

        #region Method
        /// <summary>
        /// A Width of 0 counts as unset. A column read with no width, or with width 0, ends at 150,
        /// while a width of 80 stays 80. The same rule applies whether the call comes from the
        /// constructor or the deserialization hook.
        /// </summary>
        private void SetDefaults()
        {
            var toDisableWarning = LastChange;

            if (this.Width == 0)
            {
                this.Width = 150;
            }

        }
        /// <summary>
        /// The serializer invokes this after all data members are populated, so the Width check
        /// sees the loaded value rather than the type default.
        /// </summary>
        [OnDeserialized]
        void DeserializationFinalizer(StreamingContext ctx)
        {
            SetDefaults();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Every instance returns the constant -812, whatever its state.
        /// </summary>
        [DataMember]
        public override int ObjectTypeID
        {
            get { return -812; }
        }

        /// <summary>
        /// Returns the text "false", not a Boolean, for every instance.
        /// </summary>
        [SystemTypeSettingAttribute("", "", "1.0", true)]
        public string UNIQUE_NAME
        {
            get { return "false"; }
        }
        /// <summary>
        /// Stores the object group as a numeric reference mapped to the ObjectGroup system type.
        /// The readable name is kept separately in ObjectGroupName.
        /// </summary>
        [SystemObjectTypeMapping(CommonSystemTypesID.ObjectGroup, SystemObjectTypeReferenceID.ObjectGroupInObjectInstance, false, true, false)]
        [DataMember]
        public int ObjectGroupID { get; set; }

        /// <summary>
        /// This property has no DataMember, only a JsonProperty name. It takes part in Json.NET
        /// output but not in the data-contract form that the other members use.
        /// </summary>
        [JsonProperty(PropertyName = "ObjectGroupName")]
        public string ObjectGroupName { get; set; }


        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Description, "", true)]
        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// Formatter and FormatterString are two separate data members. Nothing in this class
        /// derives one from the other or keeps them in step. The same holds for
        /// Alignment/AlignmentString and SummaryType/SummaryTypeString.
        /// </summary>
        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.Formatter, "", true)]
        [DataMember]
        public Formatters Formatter { get; set; }

        [DataMember]
        public string FormatterString { get; set; }

        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.Alignment, "", true)]
        [DataMember]
        public Align Alignment { get; set; }

        [DataMember]
        public string AlignmentString { get; set; }

        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.DecimalPlaces, "", true)]
        [DataMember]
        public int DecimalPlaces { get; set; }

        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.DecimalSeparator, "", true)]
        [DataMember]
        public string DecimalSeparator { get; set; }

        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.ThousandsSeparator, "", true)]
        [DataMember]
        public string ThousandsSeparator { get; set; }

        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.Prefix, "", true)]
        [DataMember]
        public string Prefix { get; set; }

        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.Suffix, "", true)]
        [DataMember]
        public string Suffix { get; set; }

        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.GroupingConfiguration, "", true)]
        [DataMember]
        public GroupingConfiguration GroupingConfiguration { get; set; }

        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.SummaryType, "", true)]
        [DataMember]
        public jqGridSummaryType SummaryType { get; set; }

        [DataMember]
        public string SummaryTypeString { get; set; }

        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.Sortable, "", true)]
        [DataMember]
        public bool Sortable { get; set; }

        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.Sort, "", true)]
        [DataMember]
        public SortOrder Sort { get; set; }

        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.SupportedPeriodMode, "", true)]
        [DataMember]
        public PeriodMode SupportedPeriodMode { get; set; }

        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.Hidden, "", true)]
        [DataMember]
        public bool Hidden { get; set; }

        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.Format, "", true)]
        [DataMember]
        public string Format { get; set; }

        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.Average, "", true)]
        [DataMember]
        public bool Average { get; set; }

        /// <summary>
        /// Named ColumnOrder in code but mapped to the common Order property definition, so the
        /// mapping, not the name, decides where it is stored.
        /// </summary>
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Order, "", true)]
        [DataMember]
        public int ColumnOrder { set; get; }

        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.IsIdentifierColumn, "", true)]
        [DataMember]
        public bool IsIdentifierColumn { get; set; }

        [SystemPropertyMapping(GridPropertyDefinitionsID.ColumnSelector, "", true)]
        [DataMember]
        public string ColumnSelector { get; set; }

        /// <summary>
        /// Mapped as an object-type reference to Unit. The constructor starts it at -1.
        /// </summary>
        [SystemObjectTypeMapping(CommonSystemTypesID.Unit, SystemObjectTypeReferenceID.UnitInCustomGridColumn, false, true, false)]
        [DataMember]
        public int UnitID { get; set; }

        /// <summary>
        /// Declared with plain auto accessors. The 150 default is applied from outside the property
        /// by SetDefaults.
        /// </summary>
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Width, "", true)]
        [DataMember]
        public int Width
        {
            set;
            get;
        }

        #endregion
    }
}
