/*
 * Holds the per-grid settings a user can adjust. These include paging, zebra styling, fonts,
 * sorting and resizing permissions, the double-click action, live-event handling, incremental
 * loading, row filters, conditional cell styles, auto-refresh and the select-top choice. The
 * constructor sets two non-default values and then calls SetDefaults. SetDefaults replaces any
 * null collection with an empty list, and the OnDeserialized hook runs it again after loading. As
 * a result, the three lists are non-null right after construction and right after deserialization.
 * Single nested objects such as AutoRefresh and SelectTop get no default and stay null unless
 * assigned or present in the data.
 */
using Welrevio.BO.DataManipulators;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Welrevio.BO.CustomGrids
{
    [Serializable]
    [DataContract]
    public class CustomGridCustomizableParameters : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.CustomGrids.CustomGridCustomizableParameters";

        #region Constructor

        /// <summary>
        /// ActionOnDoubleClick and AllowFieldAutoSizing are set only in the constructor.
        /// SetDefaults, which also runs after deserialization, does not touch them, so loaded data
        /// keeps its own values for these two.
        /// </summary>
        public CustomGridCustomizableParameters()
        {
            this.ActionOnDoubleClick = CustomGridControllerAction.VIEWER_EVENT_ASSIST_HELP;
            this.AllowFieldAutoSizing = true;
            SetDefaults();
        }
        #endregion

        #region Method
        /// <summary>
        /// Each list is created only when it is null, so existing lists, including ones just filled
        /// by deserialization, are kept. For example, data with two row filters and no
        /// CheckedListBoxColumns ends with the two filters, an empty conditional-style list and an
        /// empty column list.
        /// </summary>
        private void SetDefaults()
        {
            if (this.CustomGridRowFilters == null)
            {
                CustomGridRowFilters = new List<CustomGridRowFilter>();
            }

            if (this.CustomGridConditionalCellStyle == null)
            {
                this.CustomGridConditionalCellStyle = new List<CustomGridConditionalCellStyle>();
            }

            if (this.CheckedListBoxColumns == null)
            {
                this.CheckedListBoxColumns = new List<String>();
            }
        }
        /// <summary>
        /// Runs after the serializer has set the data members, so null checks in SetDefaults see
        /// the loaded collections.
        /// </summary>
        [OnDeserialized]
        void DeserializationFinalizer(StreamingContext ctx)
        {
            SetDefaults();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Every instance returns -828. Unlike the column class, this override carries no
        /// DataMember attribute.
        /// </summary>
        public override int ObjectTypeID
        {
            get { return -828; }
        }

        [DataMember]
        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.NumberOfRowsPerPage, "", true)]
        public int NumberOfRowsPerPage { get; set; }

        [DataMember]
        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.ZebraStyle, "", true)]
        public bool ZebraStyle { get; set; }

        /// <summary>
        /// No default is created for AutoRefresh, so code reading it must allow for null.
        /// </summary>
        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.CustomGridAutoRefresh, SystemObjectTypeReferenceID.AutoRefreshInCustomGridCustomizableParameters, false, true, true)]
        public CustomGridAutoRefresh AutoRefresh { get; set; }

        [SystemObjectTypeMapping(CommonSystemTypesID.CustomGridRowFilter, SystemObjectTypeReferenceID.CustomGridRowFilterInCustomGridCustomizableParameters, false, true, true)]
        [DataMember]
        public List<CustomGridRowFilter> CustomGridRowFilters { get; set; }

        [SystemObjectTypeMapping(CommonSystemTypesID.CustomGridConditionalCellStyle, SystemObjectTypeReferenceID.CustomGridConditionalCellStyleInCustomGridCustomizableParameters, false, true, true)]
        [DataMember]
        public List<CustomGridConditionalCellStyle> CustomGridConditionalCellStyle { get; set; }

        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.OnloadExecution, "", true)]
        public bool OnloadExecution { get; set; }

        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.NoContextExecution, "", true)]
        public bool NoContextExecution { get; set; }

        /// <summary>
        /// A plain string list mapped to a grid property definition. It starts empty, never null,
        /// after construction or deserialization.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(GridPropertyDefinitionsID.CheckedListBoxColumns, "", true)]
        public List<string> CheckedListBoxColumns { get; set; }

        [DataMember]
        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.CustomPeriod, "", true)]
        public string CustomPeriod { get; set; }

        [DataMember]
        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.Granularity, "", true)]
        public Granularity Granularity { get; set; }

        [DataMember]
        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.IdentifiersColumnsType, "", true)]
        public IdentifiersColumnsType IdentifiersColumnsType { get; set; }

        /// <summary>
        /// Set and stored as free text. Nothing here checks it against any column's ColumnSelector.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(ToolbarPropertyDefinitionsID.CurrentColumnSelector, "", true)]
        public string CurrentColumnSelector { get; set; } 
	
		/// <summary>
		/// Like AutoRefresh, SelectTop has no default instance and can be null.
		/// </summary>
		[DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.CustomGridSelectTop, SystemObjectTypeReferenceID.CustomGridSelectTopInCustomGridCustomizableParameters, false, true, true)]
        public CustomGridSelectTop SelectTop { get; set; }

        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Accessibility, "", true)]
        public Accessibility Accessibility { get; set; }

        /// <summary>
        /// Mapped to an AppEventSummaryID definition rather than a grid property. It starts at
        /// VIEWER_EVENT_ASSIST_HELP from the constructor.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(AppEventSummaryID.ActionOnDoubleClick, "", true)]
        public CustomGridControllerAction ActionOnDoubleClick { get; set; }

        [DataMember]
        [SystemPropertyMapping(GridPropertyDefinitionsID.CustomFontActivated, "", true)]
        public bool CustomFontActivated { get; set; }

        [DataMember]
        [SystemPropertyMapping(StylePropertyDefinitionsID.FontName, "", true)]
        public string FontName { get; set; }

        /// <summary>
        /// Nullable, so null (no size stored) stays distinct from 0.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(StylePropertyDefinitionsID.FontSize, "", true)]
        public int? FontSize { get; set; }

        [DataMember]
        [SystemPropertyMapping(GridPropertyDefinitionsID.GridDataLoadingMethod, "", true)]
        public GridDataLoadingMethod GridDataLoadingMethod { get; set; }

        /// <summary>
        /// The unsigned type rules out negative batch sizes. No default is set, so it starts at 0.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(GridPropertyDefinitionsID.IncrementalServerLoadingBatchSize, "", true)]
        public uint IncrementalServerLoadingBatchSize { get; set; }

        [DataMember]
        [SystemPropertyMapping(GridPropertyDefinitionsID.ListenLiveEvents, "", true)]
        public bool ListenLiveEvents { get; set; }

        [DataMember]
        [SystemPropertyMapping(GridPropertyDefinitionsID.NewEventPosition, "", true)]
        public NewEventGridPosition NewEventPosition { get; set; }

        [DataMember]
        [SystemPropertyMapping(GridPropertyDefinitionsID.ScrollToNewEventPosition, "", true)]
        public bool ScrollToNewEventPosition { get; set; }

        [DataMember]
        [SystemPropertyMapping(GridPropertyDefinitionsID.AllowModifySorting, "", true)]
        public bool AllowModifySorting { get; set; }

        [DataMember]
        [SystemPropertyMapping(GridPropertyDefinitionsID.AllowMultiSorting, "", true)]
        public bool AllowMultiSorting { get; set; }

        [DataMember]
        [SystemPropertyMapping(GridPropertyDefinitionsID.AllowFieldSizing, "", true)]
        public bool AllowFieldSizing { get; set; }

        /// <summary>
        /// This is the only permission flag that starts true; AllowModifySorting, AllowMultiSorting
        /// and AllowFieldSizing start false.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(GridPropertyDefinitionsID.AllowFieldAutoSizing, "", true)]
        public bool AllowFieldAutoSizing { get; set; }

        #endregion
    }
}
