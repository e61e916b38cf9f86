using Welrevio.BO.Applications;
using Welrevio.BO.CustomGrids;
using Welrevio.BO.DataManipulators;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Welrevio.BO.CustomGrids
{
    /// <summary>
    /// The CustomGrid for CustomReport
    /// </summary>
    [Serializable]
    [DataContract]
    public class CustomGrid : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CustomGrids.CustomGrid";

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomGrid"/> class.
        /// </summary>
        public CustomGrid()
        {
            this.SetDefaults();
        }
        /// <summary>
        /// Sets the defaults.
        /// </summary>
        private void SetDefaults()
        {
            if (this.PeriodsAvailable == null)
            {
                this.PeriodsAvailable = new List<string>();
            }

            if (this.CustomGridColumns == null)
            {
                this.CustomGridColumns = new List<CustomGridColumn>();
            }

            if (this.CustomGridRowsModel == null)
            {
                this.CustomGridRowsModel = new List<CustomGridRowsModel>();
            }

            if (this.GranularitiesAvailable == null)
            {
                this.GranularitiesAvailable = new List<string>();
            }

            if (this.ColumnsSelector == null)
            {
                this.ColumnsSelector = new List<string>();
            }

            if (this.CustomGridActions == null)
            {
                this.CustomGridActions = new List<CustomGridAction>();
            }

            if (this.CustomGridGroupHeaders == null)
            {
                this.CustomGridGroupHeaders = new List<CustomGridGroupHeader>();
            }


            if (this.Columns == null)
            {
                this.Columns = new List<CustomGridColumn>();
            }

            if (this.Rows == null)
            {
                this.Rows = new List<CustomGridRow>();
            }

            if (this.SpecificStyles == null)
            {
                this.SpecificStyles = new Dictionary<string, int>();
            }

            var lastChange = this.LastChange;
        }

        /// <summary>
        /// Deserializations the finalizer.
        /// </summary>
        /// <param name="ctx">The CLT.</param>
        [OnDeserialized]
        private void DeserializationFinalizer(StreamingContext ctx)
        {
            this.SetDefaults();
        }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Versioning)]
        public string Version { get; set; }

        /// <summary>
        /// Gets or sets the icon.
        /// </summary>
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Icon)]
        [DataMember]
        public string Icon { get; set; }

        /// <summary>
        /// Gets the object type id.
        /// </summary>
        /// <value>
        /// The object type id.
        /// </value>
        [DataMember]
        public override int ObjectTypeID
        {
            get
            {
                return -810;
            }
        }

        /// <summary>
        /// Gets the unique name.
        /// </summary>
        /// <value>
        /// The unique name.
        /// </value>
        [SystemTypeSetting]
        public string UNIQUE_NAME
        {
            get
            {
                return "true";
            }
        }

        /// <summary>
        /// Gets or sets the display name.
        /// </summary>
        /// <value>
        /// The display name.
        /// </value>
        [DataMember]
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        public string Identifier { get; set; }

        /// <summary>
        /// Gets or sets the type application.
        /// </summary>
        /// <value>
        /// The type application.
        /// </value>
        [DataMember]
        public TypeApplication TypeApplication { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Description)]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the datasource chosen.
        /// </summary>
        /// <value>
        /// The datasource chosen.
        /// </value>
        [DataMember]
        public string DatasourceChoosen { get; set; }

        /// <summary>
        /// Gets or sets the CustomDataSource.
        /// </summary>
        /// <value>
        /// The CustomDataSource.
        /// </value>
        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.CustomDataSource, SystemObjectTypeReferenceID.CustomDataSourceInCustomReport, false, true, false)]
        public int CustomDataSource { get; set; }

        /// <summary>
        /// Gets or sets the function driven datasource.
        /// </summary>
        /// <value>
        /// The function driven datasource.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Function)]
        public string FunctionDrivenDatasource { get; set; }

        /// <summary>
        /// Gets or sets the sub grid.
        /// </summary>
        /// <value>
        /// The sub grid.
        /// </value>
        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.CustomGrid, SystemObjectTypeReferenceID.CustomGridInCustomGrid, false, true, false)]
        public int SubGrid { get; set; }
        /// <summary>
        /// Gets or sets the custom grid columns.
        /// </summary>
        /// <value>
        /// The custom grid columns.
        /// </value>
        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.CustomGridColumn, SystemObjectTypeReferenceID.CustomGridColumnInCustomGrid, false, true, true)]
        public List<CustomGridColumn> CustomGridColumns { get; set; }

        /// <summary>
        /// Gets or sets the custom grid rows model.
        /// </summary>
        /// <value>
        /// The custom grid rows model.
        /// </value>
        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.CustomGridRowsModel, SystemObjectTypeReferenceID.CustomGridRowsModelInCustomGrid, false, true, true)]
        public List<CustomGridRowsModel> CustomGridRowsModel { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [CSV enabled].
        /// </summary>
        /// <value>
        /// <c>true</c> if [CSV enabled]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(GridPropertyDefinitionsID.CsvEnabled)]
        public bool CsvEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [PDF enabled].
        /// </summary>
        /// <value>
        /// <c>true</c> if [PDF enabled]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(GridPropertyDefinitionsID.PdfEnabled)]
        public bool PdfEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [XLS enabled].
        /// </summary>
        /// <value>
        /// <c>true</c> if [XLS enabled]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(GridPropertyDefinitionsID.XlsEnabled)]
        public bool XlsEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [print enabled].
        /// </summary>
        /// <value>
        /// <c>true</c> if [print enabled]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(GridPropertyDefinitionsID.PrintEnabled)]
        public bool PrintEnabled { get; set; }

        /// <summary>
        /// Gets or sets the grid search tool.
        /// </summary>
        /// <value>
        /// The grid search tool.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(GridPropertyDefinitionsID.GridSearchTool)]
        public GridSearchTool GridSearchTool { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [column chooser enabled].
        /// </summary>
        /// <value>
        /// <c>true</c> if [column chooser enabled]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(GridPropertyDefinitionsID.ColumnChooserEnabled)]
        public bool ColumnChooserEnabled { get; set; }

        /// <summary>
        /// Gets or sets the frozen column position.
        /// </summary>
        /// <value>
        /// The frozen column position.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(GridPropertyDefinitionsID.FrozenColumnPosition)]
        public int FrozenColumnPosition { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="CustomGrid"/> is resizable.
        /// </summary>
        /// <value>
        ///   <c>true</c> if resizable; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(GridPropertyDefinitionsID.Resizable)]
        public bool Resizable { get; set; }
        /// <summary>
        /// Gets or sets the row selection mode.
        /// </summary>
        /// <value>
        /// The row selection mode.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(GridPropertyDefinitionsID.RowSelectionMode)]
        public RowSelectionMode RowSelectionMode { get; set; }

        /// <summary>
        /// Gets or sets the custom grid customizable parameters.
        /// </summary>
        /// <value>
        /// The custom grid customizable parameters.
        /// </value>
        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.CustomGridCustomizableParameters, SystemObjectTypeReferenceID.CustomGridCustomizableParametersInCustomGrid, false, true, true)]
        public CustomGridCustomizableParameters CustomGridCustomizableParameters { get; set; }

        /// <summary>
        /// Gets or sets the periods available.
        /// </summary>
        /// <value>
        /// The periods available.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(ToolbarPropertyDefinitionsID.PeriodsAvailable)]
        public List<string> PeriodsAvailable { get; set; }
        /// <summary>
        /// Gets or sets the granularities available.
        /// </summary>
        /// <value>
        /// The granularities available.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(ToolbarPropertyDefinitionsID.GranularitiesAvailable)]
        public List<string> GranularitiesAvailable { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [identifier column type select is shown].
        /// </summary>
        /// <value>
        /// <c>true</c> if [identifier column type select is shown]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(ToolbarPropertyDefinitionsID.IdentifierColumnsTypeSelectIsShown)]
        public bool IdentifierColumnTypeSelectIsShown { get; set; }

        /// <summary>
        /// Gets or sets the columns selector.
        /// </summary>
        /// <value>
        /// The columns selector.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(ToolbarPropertyDefinitionsID.ColumnsSelector)]
        public List<string> ColumnsSelector { get; set; }

        /// <summary>
        /// Gets or sets the custom grid actions.
        /// </summary>
        /// <value>
        /// The custom grid actions.
        /// </value>
        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.CustomGridAction, SystemObjectTypeReferenceID.CustomGridActionInCustomGrid, false, true, true)]
        public List<CustomGridAction> CustomGridActions { get; set; }

        /// <summary>
        /// Gets or sets the custom grid group headers for columns in the grid.
        /// </summary>
        /// <value>The custom grid group headers.</value>
        [DataMember]
        public List<CustomGridGroupHeader> CustomGridGroupHeaders { get; set; }
        #region Runtime Data
        /// <summary>
        /// The index of the selected evaluations period from the PeriodsAvailable list
        /// </summary>
        [DataMember]
        public int EvaluationPeriodIndex { get; set; }

        /// <summary>
        /// The total number of records available in the result set of the rows model query.
        /// If paging is applied to the grid, typically, only a subset of the result set is displayed.
        /// </summary>
        [DataMember]
        public uint TotalRecords { get; set; }

        /// <summary>
        /// Gets or sets the total pages.
        /// </summary>
        /// <value>
        /// The total pages.
        /// </value>
        [DataMember]
        public uint TotalPages { get; set; }

        /// <summary>
        /// Gets or sets the columns.
        /// </summary>
        /// <value>
        /// The columns.
        /// </value>
        [DataMember]
        public List<CustomGridColumn> Columns { get; set; }
        /// <summary>
        /// Gets or sets the rows.
        /// </summary>
        /// <value>
        /// The rows.
        /// </value>
        [DataMember]
        public List<CustomGridRow> Rows { get; set; }
        /// <summary>
        /// Gets or sets the specific styles.
        /// </summary>
        /// <value>
        /// The specific styles.
        /// </value>
        [DataMember]
        public Dictionary<string, int> SpecificStyles { get; set; }

        /// <summary>
        /// Gets or sets the sub columns.
        /// </summary>
        /// <value>
        /// The sub columns.
        /// </value>
        public List<string> SubColumns { get; set; }
        #endregion
    }
}
