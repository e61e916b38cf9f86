/*
 * Declares the WCF contract of the archive service, whose operations read and write archived
 * values of an object property. Value reads come in three kinds (raw, aggregated by an
 * AggregationMethods with an optional granularity, or string), and each kind comes in three forms:
 * a whole ArchivedValues, a GridResultInfo filtered by GridSettings, or a GridResultInfo for one
 * pageIndex. Value reads take a user Guid and object and property ids. Most numeric reads also
 * take a date range, a statusID, a Period dayFilter and nullable low and high thresholds. Writes
 * go through the two Append operations, which return a ResultInfo.
 */
using System;
using System.ServiceModel;
using Welrevio.BO.Archiving;
using Welrevio.BO.CustomPeriods;
using Welrevio.BO.Data;
using Welrevio.BO.DataManipulators;
using Welrevio.BO.Objects;
using Welrevio.BO.Services;
using Welrevio.BO.UI.Grid;

namespace Welrevio.BO.Interfaces
{
    /// <summary>
    /// The second attribute passes the service name, this interface type and the same trailing
    /// arguments as the Billing and Cm2Rensanix contracts.
    /// </summary>
    [ServiceContract]
    [ServiceWelrevio("Archive", typeof(IArchiveService), 8050, false, DorreLioType.Unknown)]
    public interface IArchiveService
    {
        /// <summary>
        /// Takes only an application id, unlike the value reads, which are keyed by a user Guid and
        /// an object-property pair.
        /// </summary>
        [OperationContract]
        ArchivedObjectProperty[] GetArchivedObjectPropertiesByApplication(int applicationID);

        /// <summary>
        /// The grid form of the previous call adds a language id and GridSettings, and its
        /// GridResultInfo has one type argument rather than two.
        /// </summary>
        [OperationContract]
        GridResultInfo<ArchivedObjectProperty> GetFilteredArchivedObjectProperties(int applicationID, int languageId, GridSettings gridSettings);

        /// <summary>
        /// Takes the GetArchivedValues parameters plus an AggregationMethods and a nullable
        /// granularity, which are inserted before byPassObjectPropertyExistency.
        /// </summary>
        [OperationContract]
        ArchivedValues GetAggregatedValues(Guid userGuid, int objectID, int propertyID, int timezoneID, int unitID, DateTime startDate, DateTime endDate, Period dayFilter, int statusID, AggregationMethods aggregationMethod, int? granularity, bool byPassObjectPropertyExistency, double? lowThreshold, double? highThreshold);

        /// <summary>
        /// Takes a single date instead of a range, yet returns a grid result.
        /// </summary>
        [OperationContract]
        GridResultInfo<ObjectHistoryValue, ArchivedValues> GetArchivedValue(Guid userGuid, int objectID, int propertyID, int timezoneID, DateTime date);

        [OperationContract]
        ArchivedValues GetArchivedValues(Guid userGuid, int objectID, int propertyID, int timezoneID, int unitID, DateTime startDate, DateTime endDate, Period dayFilter, int statusID, bool byPassObjectPropertyExistency, double? lowThreshold, double? highThreshold);

        /// <summary>
        /// Returns nothing; WCF carries the ref argument to the service and back, and the returned
        /// content replaces the caller's variable.
        /// </summary>
        [OperationContract]
        void CalculateObjectPropertyStatistics(int objectID, int propertyID, ref ObjectPropertyStatistics stats);

        /// <summary>
        /// String reads take a nullable timezoneID and no unit, dayFilter or thresholds.
        /// </summary>
        [OperationContract]
        ArchivedValues GetStringValues(Guid userGuid, int objectID, int propertyID, int? timezoneID, DateTime startDate, DateTime endDate, int statusID);

        [OperationContract]
        GridResultInfo<ObjectHistoryValue, ArchivedValues> GetFilteredAggregatedValues(Guid userGuid, int objectID, int propertyID, int timezoneID, int unitID, DateTime startDate, DateTime endDate, Period dayFilter, int statusID, AggregationMethods aggregationMethod, int? granularity, GridSettings gridSettings, double? lowThreshold, double? highThreshold);

        /// <summary>
        /// Unlike GetFilteredAggregatedValues, timezoneID and unitID are nullable here.
        /// </summary>
        [OperationContract]
        GridResultInfo<ObjectHistoryValue, ArchivedValues> GetFilteredArchivedValues(Guid userGuid, int objectID, int propertyID, int? timezoneID, int? unitID, DateTime startDate, DateTime endDate, Period dayFilter, int statusID, GridSettings gridSettings, double? lowThreshold, double? highThreshold);

        /// <summary>
        /// In the paged forms, an int pageIndex takes the place of GridSettings.
        /// </summary>
        [OperationContract]
        GridResultInfo<ObjectHistoryValue, ArchivedValues> GetArchivedValuesByPage(Guid userGuid, int objectID, int propertyID, int? timezoneID, int? unitID, DateTime startDate, DateTime endDate, Period dayFilter, int statusID, int pageIndex, double? lowThreshold, double? highThreshold);

        /// <summary>
        /// Takes a maxCount and no date range or timezone.
        /// </summary>
        [OperationContract]
        ArchivedValues GetLastArchivedValues(Guid userGuid, int objectID, int propertyID, int? unitID, int statusID, int maxCount, Period dayFilter, double? lowThreshold, double? highThreshold);
                
        [OperationContract]
        GridResultInfo<ObjectHistoryValue, ArchivedValues> GetArchivedStringValuesByPage(Guid userGuid, int objectID, int propertyID, int? timezoneID, DateTime startDate, DateTime endDate, int statusID, int pageIndex);

        [OperationContract]
        GridResultInfo<ObjectHistoryValue, ArchivedValues> GetFilteredStringValues(Guid userGuid, int objectID, int propertyID, int? timezoneID, DateTime startDate, DateTime endDate, int statusID, GridSettings gridSettings);

        /// <summary>
        /// Unlike GetAggregatedValues, timezoneID and unitID are nullable here.
        /// </summary>
        [OperationContract]
        GridResultInfo<ObjectHistoryValue, ArchivedValues> GetAggregatedValuesByPage(Guid userGuid, int objectID, int propertyID, int? timezoneID, int? unitID, DateTime startDate, DateTime endDate, Period dayFilter, int statusID, AggregationMethods aggregationMethod, int? granularity, int pageIndex, double? lowThreshold, double? highThreshold);

        /// <summary>
        /// The result is a nullable int, so null can come back distinct from any status id.
        /// </summary>
        [OperationContract]
        int? GetPeriodStatus(Guid userGuid, int objectID, int propertyID, int timezoneID, DateTime startDate, DateTime endDate);

        /// <summary>
        /// Returns an array of nullable doubles, so individual entries may be null.
        /// </summary>
        [OperationContract]
        Nullable<double>[] GetPeriodicValues(Guid userGuid, int objectID, int propertyID, int timezoneID, DateTime startDate, DateTime endDate, int statusID, int? granularity);

        /// <summary>
        /// Takes a batch of ArchivedValues and reports through one ResultInfo;
        /// AppendSingleArchivedValue takes one.
        /// </summary>
        [OperationContract]
        ResultInfo AppendArchivedValues(ArchivedValues[] myValuesArray);

        [OperationContract]
        ResultInfo AppendSingleArchivedValue(ArchivedValues myValue);

        /// <summary>
        /// Each bound has its own inclusion flag, so the range can be open or closed at either end;
        /// the total comes back as an int.
        /// </summary>
        [OperationContract]
        int GetTotalTimeForRange(Guid userGuid, int objectID, int propertyID, DateTime startDate, DateTime endDate, int timeZoneID, int statusID, double lowerValue, bool lowerIncluded, double upperValue, bool upperIncluded);
    }
}
