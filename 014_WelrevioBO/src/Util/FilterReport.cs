/*
 * Holds the settings one report request runs with. One of two chaining setters fills it, and each
 * picks the application type and overwrites every setting that application uses. RensanixFilter sets
 * every field for MAESTRO. CMFilter sets the CONTROLMAESTRO subset, pins timezone, language and
 * granularity to fixed values, and leaves UserGuid untouched. Both return the same instance, so
 * new FilterReport().CMFilter(...) works as one expression.
 */
using System.Collections.Generic;
using System;
using Welrevio.BO.Applications;
using Welrevio.BO.DataManipulators;
using Welrevio.BO.UI.Grid;

namespace Welrevio.BO.Util
{
    public class FilterReport
    {
        /// <summary>
        /// Copies each argument onto this instance without validating it. The lists and
        /// GridSettings are stored by reference, so later changes made by the caller show through
        /// here.
        /// </summary>
        public FilterReport RensanixFilter(string reportIdentifier, List<string> contextObjects, List<int> periodPropertiesSelected, Guid userGuid, int timezoneId, int languageId, int? cultureInfoLCID, String specificCustomPeriod, int evaluationPeriodIndex, Granularity granularity, GridSettings gridSettings)
        {
            this.ApplicationType = TypeApplication.MAESTRO;
            this.ReportIdentifier = reportIdentifier;
            this.ContextObjects = contextObjects;
            this.PeriodPropertiesSelected = periodPropertiesSelected;
            this.UserGuid = userGuid;
            this.TimezoneId = timezoneId;
            this.LanguageId = languageId;
            this.CultureInfoLCID = cultureInfoLCID;
            this.SpecificCustomPeriod = specificCustomPeriod;
            this.EvaluationPeriodIndex = evaluationPeriodIndex;
            this.Granularity = granularity;
            this.GridSettings = gridSettings;

            return this;
        }

        /// <summary>
        /// UserGuid is not assigned here, so on a reused instance it keeps whatever an earlier
        /// RensanixFilter call set.
        /// </summary>
        public FilterReport CMFilter(String reportIdentifier, List<string> contextObjects, List<int> periodPropertiesSelected, int? cultureInfoLCID, String specificCustomPeriod, int evaluationPeriodIndex, GridSettings gridSettings)
        {
            this.ApplicationType = TypeApplication.CONTROLMAESTRO;
            this.ReportIdentifier = reportIdentifier;
            this.ContextObjects = contextObjects;
            this.PeriodPropertiesSelected = periodPropertiesSelected;
            this.TimezoneId = -1; // Not used!
            this.LanguageId = -1; // Not used!
            this.CultureInfoLCID = cultureInfoLCID;
            this.SpecificCustomPeriod = specificCustomPeriod;
            this.EvaluationPeriodIndex = evaluationPeriodIndex;
            this.Granularity = Granularity.WHOLE_PERIOD; // Not used in CM!
            this.GridSettings = gridSettings;

            return this;
        }

        public TypeApplication ApplicationType { get; set; }
        public String ReportIdentifier { get; set; }
        public List<string> ContextObjects { get; set; }
        public List<int> PeriodPropertiesSelected { get; set; }
        public Guid UserGuid { get; set; }
        public int TimezoneId { get; set; }
        public int LanguageId { get; set; }
        public int? CultureInfoLCID { get; set; }
        public String SpecificCustomPeriod { get; set; }
        public int EvaluationPeriodIndex { get; set; }
        public Granularity Granularity { get; set; }
        public GridSettings GridSettings { get; set; }
    }
}
