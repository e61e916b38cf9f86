/*
 * Sits between callers and the archive data access object: reads go straight through to it, while
 * writes are split across several archive databases by their configured date ranges.
 * AppendArchivedValues clears the pending dictionaries and lets AppendUniqueArchivedValues sort
 * each incoming series, per database, into numeric and string values to insert or overwrite. It
 * then hands those dictionaries to ImportArchivedValues and ImportStringValues, which compare the
 * row counts the DAO reports with the counts they expect. UpdateStatus has the same shape:
 * SearchRanges computes one date window per overlapping database, and UpdateArchivedStatus applies
 * a status to numeric and string rows in each window. GetManager creates one shared instance, and
 * that instance holds the pending dictionaries between these steps, so each step reads what the
 * step before it left there.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using Welrevio.BO;
using Welrevio.BO.DataManipulators;
using Welrevio.BO.Objects;
using Welrevio.DALArchive;
using System.Runtime.CompilerServices;

namespace Welrevio.BLLArchive
{
    /// <summary>
    /// Callers cannot construct this class directly; they obtain the one instance through
    /// GetManager.
    /// </summary>
    public sealed class BLLArchiveManager
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
    
        #region " Attributes "

        /// <summary>
        /// Numeric values waiting to be inserted, keyed by the archive database whose date range
        /// holds them. AppendUniqueArchivedValues fills it, ImportArchivedValues consumes it, and
        /// initLists replaces it with an empty dictionary.
        /// </summary>
        private Dictionary<BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig, ObjectArchiveValues> _myNumericValuesToCreate = new Dictionary<BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig, ObjectArchiveValues>();
        /// <summary>
        /// Numeric values whose timestamps already exist in the target database. An entry is added
        /// only when the incoming series has OverWrite set; these values are sent through
        /// UpdateData instead of ImportData.
        /// </summary>
        private Dictionary<BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig, ObjectArchiveValues> _myNumericValuesToUpdate = new Dictionary<BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig, ObjectArchiveValues>();
        /// <summary>
        /// String counterparts of the two numeric dictionaries above. They are filled by the same
        /// pass over each series and are consumed by ImportStringValues.
        /// </summary>
        private Dictionary<BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig, ObjectArchiveValues> _myStringValuesToCreate = new Dictionary<BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig, ObjectArchiveValues>();
        private Dictionary<BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig, ObjectArchiveValues> _myStringValuesToUpdate = new Dictionary<BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig, ObjectArchiveValues>();
        /// <summary>
        /// Date windows to restamp with a status, one array per archive database. SearchRanges
        /// rebuilds it on every call and UpdateStatus empties it afterwards, so no window carries
        /// over from one call to the next.
        /// </summary>
        private Dictionary<BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig, UpdateStatusParam[]> _myStatusToUpdate = new Dictionary<BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig, UpdateStatusParam[]>();

        #endregion

        #region " Singleton Pattern "

        /// <summary>
        /// Set by the first GetManager call; every later call returns this same object.
        /// </summary>
        private static BLLArchiveManager _instance = null;
       
        #endregion

        #region " Private Methods "

        /// <summary>
        /// Uses whatever configurations the static property already holds and never asks the DAO to
        /// update them. A failed initialisation throws ConfigurationErrorsException, so the caller
        /// never receives a half-initialised manager.
        /// </summary>
        private BLLArchiveManager()
        {
            ObjectDAO = DaoFactory.GetObjectDao();
            ResultInfo result = ObjectDAO.InitializeDatabases(_archiveDatabaseConfigs, false);
            if (result.IsFailure)
            {
                throw new ConfigurationErrorsException(result.Message);
            }
        }

        /// <summary>
        /// Stores the configurations in the static property that SearchRanges and
        /// AppendUniqueArchivedValues iterate, then initialises those databases. The toUpdate flag
        /// is passed straight to the DAO, and a failure result is turned into a
        /// ConfigurationErrorsException that carries the DAO's message.
        /// </summary>
        private BLLArchiveManager(BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig[] myConfigs, bool toUpdate = false)
        {
            ObjectDAO = DaoFactory.GetObjectDao((string)null);
            _archiveDatabaseConfigs = myConfigs;
            ResultInfo result = ObjectDAO.InitializeDatabases(myConfigs, toUpdate);
            if (result.IsFailure)
            {
                throw new ConfigurationErrorsException(result.Message);
            }
        }

        /// <summary>
        /// Set once in a constructor. Every read and write in this class goes through it.
        /// </summary>
        private IObjectHistoryDao ObjectDAO { get; set; }

        /// <summary>
        /// Static, so the array set by the most recent constructor is the one all later range
        /// lookups use. Configurations are visited in array order.
        /// </summary>
        private static BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig[] _archiveDatabaseConfigs { get; set; }

        /// <summary>
        /// Drops all pending inserts and overwrites. Both AppendArchivedValues overloads call it
        /// before and after each series, so values from one series are never imported together with
        /// another's. The status dictionary is reset elsewhere.
        /// </summary>
        private void initLists()
        {
            _myNumericValuesToCreate = new Dictionary<BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig, ObjectArchiveValues>();
            _myNumericValuesToUpdate = new Dictionary<BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig, ObjectArchiveValues>();
            _myStringValuesToCreate = new Dictionary<BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig, ObjectArchiveValues>();
            _myStringValuesToUpdate = new Dictionary<BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig, ObjectArchiveValues>();
        }


        /// <summary>
        /// Returns true when at least one configured database overlaps the series. As a side effect
        /// it leaves one UpdateStatusParam per overlapping database in _myStatusToUpdate. A null,
        /// empty or value-less series returns false and leaves the dictionary empty.
        /// </summary>
        private bool SearchRanges(ObjectArchiveValues myValues)
        {
            _myStatusToUpdate = new Dictionary<BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig, UpdateStatusParam[]>();
            if (myValues == null || myValues.HistoryValues == null || !myValues.HistoryValues.Any())
            {
                return false;
            }
            // The series' own time span, used both for the overlap test and for clamping.
            DateTime start = myValues.HistoryValues.Min(e => e.Timestamp);
            DateTime end = myValues.HistoryValues.Max(e => e.Timestamp);
            foreach (BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig archiveDatabaseConfig in _archiveDatabaseConfigs)
            {
                // A null bound leaves that side of a database's range open, so a configuration
                // with both bounds null overlaps every series.
                if (archiveDatabaseConfig.EndDate != null && archiveDatabaseConfig.EndDate < start)
                {
                    //The database range is not included in this set of data
                    continue;
                }
                else if (archiveDatabaseConfig.StartDate != null && archiveDatabaseConfig.StartDate > end)
                {
                    //The database range is not included in this set of data
                    continue;
                }
                // Clamps the database range to the data. For example, with data spanning t2..t8
                // and a range t1..t5, startDate becomes t2 and endDate stays t5. A range starting
                // at t4 keeps t4. A null bound stays null at this point.
                DateTime? startDate = archiveDatabaseConfig.StartDate != null && archiveDatabaseConfig.StartDate < start ? start : archiveDatabaseConfig.StartDate;
                DateTime? endDate = archiveDatabaseConfig.EndDate != null && archiveDatabaseConfig.EndDate > end ? end : archiveDatabaseConfig.EndDate;
                // Open bounds become the SQL date limits instead of the data span. An open-ended
                // database therefore gets a status window reaching to the SQL minimum or maximum,
                // not just to the series' first or last timestamp.
                if (startDate == null)
                {
                    startDate = Constants.MIN_SQL_DATETIME;
                }
                if (endDate == null)
                {
                    endDate = Constants.MAX_SQL_DATETIME;
                }
                // The dictionary was just recreated and each configuration is visited once, so the
                // append branches below only run when the array holds equal configurations more
                // than once.
                if (!_myStatusToUpdate.ContainsKey(archiveDatabaseConfig))
                {
                    _myStatusToUpdate.Add(archiveDatabaseConfig, new[] { new UpdateStatusParam() { ObjectPropertyID = myValues.ObjectPropertyID, TimezoneID = myValues.TimezoneID, StartDate = (DateTime)startDate, EndDate = (DateTime)endDate } });
                }
                else
                {
                    if (_myStatusToUpdate[archiveDatabaseConfig] == null || !_myStatusToUpdate[archiveDatabaseConfig].Any())
                    {
                        _myStatusToUpdate[archiveDatabaseConfig] = new[] { new UpdateStatusParam() { ObjectPropertyID = myValues.ObjectPropertyID, TimezoneID = myValues.TimezoneID, StartDate = (DateTime)startDate, EndDate = (DateTime)endDate } };
                    }
                    else
                    {
                        var aux = _myStatusToUpdate[archiveDatabaseConfig].ToList();
                        aux.Add(new UpdateStatusParam() { ObjectPropertyID = myValues.ObjectPropertyID, TimezoneID = myValues.TimezoneID, StartDate = (DateTime)startDate, EndDate = (DateTime)endDate });
                        _myStatusToUpdate[archiveDatabaseConfig] = aux.ToArray();
                    }
                }
            }
            // Any entry means at least one database overlapped the series.
            return _myStatusToUpdate.Any();
        }

        /// <summary>
        /// Splits one series across the configured databases and, for each one, sorts the values in
        /// its range into four pending dictionaries: numeric or string, insert or overwrite.
        /// Existing rows are detected by timestamp alone. Returns true if any dictionary gained an
        /// entry, and false for a null or empty series.
        /// </summary>
        private bool AppendUniqueArchivedValues(ObjectArchiveValues myValues)
        {
            List<ObjectHistoryValue> lst = null;
            ObjectArchiveValues values = null;

            if (myValues == null || myValues.HistoryValues == null || !myValues.HistoryValues.Any())
            {
                return false;
            }
            lst = new List<ObjectHistoryValue>();
            DateTime start = myValues.HistoryValues.Min(e => e.Timestamp);
            DateTime end = myValues.HistoryValues.Max(e => e.Timestamp);
            foreach (BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig archiveDatabaseConfig in _archiveDatabaseConfigs)
            {
                // These filters are declared inside the loop, so they start null on every pass.
                // The null checks below therefore always build fresh delegates that capture this
                // pass's window and existing rows.
                Func<ObjectHistoryValue, bool> inRangeFilter = null;
                Func<ObjectHistoryValue, bool> newNumericFilter = null;
                Func<ObjectHistoryValue, bool> newStringFilter = null;
                Func<ObjectHistoryValue, bool> existingNumericFilter = null;
                Func<ObjectHistoryValue, bool> existingStringFilter = null;

                // Same overlap test and clamping as in SearchRanges, including the SQL-limit
                // fallback for open bounds.
                if (archiveDatabaseConfig.EndDate != null && archiveDatabaseConfig.EndDate < start)
                {
                    //The database range is not included in this set of data
                    continue;
                }
                else if (archiveDatabaseConfig.StartDate != null && archiveDatabaseConfig.StartDate > end)
                {
                    //The database range is not included in this set of data
                    continue;
                }
                DateTime? startDate = archiveDatabaseConfig.StartDate != null && archiveDatabaseConfig.StartDate < start ? start : archiveDatabaseConfig.StartDate;
                DateTime? endDate = archiveDatabaseConfig.EndDate != null && archiveDatabaseConfig.EndDate > end ? end : archiveDatabaseConfig.EndDate;
                if (startDate == null)
                {
                    startDate = Constants.MIN_SQL_DATETIME;
                }
                if (endDate == null)
                {
                    endDate = Constants.MAX_SQL_DATETIME;
                }
                int propertyID = myValues.ObjectPropertyID;
                var historyValues = myValues.HistoryValues;
                if (inRangeFilter == null)
                {
                    // Both bounds are inclusive, so a value stamped exactly at a database's start
                    // or end belongs to that database. If two ranges share a boundary instant, the
                    // value goes to both.
                    inRangeFilter = e => e.Timestamp <= endDate && e.Timestamp >= startDate;
                }
                // Values are kept in their input order. If none fall in the window, the database
                // is skipped with nothing queued.
                values = new ObjectArchiveValues(propertyID, historyValues.Where(inRangeFilter).ToList());
                if (values != null && values.HistoryValues != null && values.HistoryValues.Any())
                {
                    values.TimezoneID = myValues.TimezoneID;
                    // Looks up rows already stored for the intersection of the window and the data
                    // span. For a window of MIN..t5 over data t2..t8, the query covers t2..t5. The
                    // remaining arguments are a zero status, zero and no thresholds.
                    ObjectHistoryValue[] existingvalues = this.ObjectDAO.GetArchivedValues(myValues.ObjectPropertyID, myValues.TimezoneID, (DateTime)((startDate > start) ? startDate : start), (DateTime)((endDate < end) ? endDate : end), 0, 0, null, null);
                    if ((existingvalues == null) || !existingvalues.Any<ObjectHistoryValue>())
                    {
                        // When there are no numeric rows, it falls back to string rows, so a
                        // property stored only as strings still gets the duplicate check below.
                        existingvalues = this.ObjectDAO.GetStringValues(myValues.ObjectPropertyID, myValues.TimezoneID, (DateTime)((startDate > start) ? startDate : start), (DateTime)((endDate < end) ? endDate : end), 0);
                    }
                    if ((existingvalues != null) && existingvalues.Any<ObjectHistoryValue>())
                    {
                        var newNumericSource = values.HistoryValues;
                        if (newNumericFilter == null)
                        {
                            newNumericFilter = delegate (ObjectHistoryValue x) {
                                // A value counts as new when no stored row has its timestamp and
                                // it carries a numeric array. The timestamp projection is
                                // evaluated again for every incoming value, so the cost grows with
                                // incoming count times stored count.
                                return !existingvalues.Select<ObjectHistoryValue, DateTime>(y => y.Timestamp).Contains(x.Timestamp) && (x.Value != null);
                            };
                        }
                        lst = newNumericSource.Where(newNumericFilter).ToList<ObjectHistoryValue>();
                        if ((lst != null) && lst.Any<ObjectHistoryValue>())
                        {
                            if (!this._myNumericValuesToCreate.ContainsKey(archiveDatabaseConfig))
                            {
                                this._myNumericValuesToCreate.Add(archiveDatabaseConfig, new ObjectArchiveValues(myValues.ObjectPropertyID, lst) { TimezoneID = myValues.TimezoneID });
                            }
                            else
                            {
                                // Appends to the list already held for this database. Because the
                                // dictionaries are cleared before each series, this only happens
                                // with repeated configurations.
                                this._myNumericValuesToCreate[archiveDatabaseConfig].HistoryValues.AddRange(lst);
                            }
                        }
                        var newStringSource = values.HistoryValues;
                        if (newStringFilter == null)
                        {
                            newStringFilter = delegate (ObjectHistoryValue x) {
                                // Same timestamp test as the numeric filter, but it selects values
                                // that carry a string array. A value with both arrays is queued in
                                // both dictionaries.
                                return !existingvalues.Select<ObjectHistoryValue, DateTime>(y => y.Timestamp).Contains(x.Timestamp) && (x.StringValue != null);
                            };
                        }
                        lst = newStringSource.Where(newStringFilter).ToList<ObjectHistoryValue>();
                        if ((lst != null) && lst.Any<ObjectHistoryValue>())
                        {
                            if (!this._myStringValuesToCreate.ContainsKey(archiveDatabaseConfig))
                            {
                                this._myStringValuesToCreate.Add(archiveDatabaseConfig, new ObjectArchiveValues(myValues.ObjectPropertyID, lst) { TimezoneID = myValues.TimezoneID });
                            }
                            else
                            {
                                this._myStringValuesToCreate[archiveDatabaseConfig].HistoryValues.AddRange(lst);
                            }
                        }
                        // Incoming values whose timestamp is already stored go to the overwrite
                        // dictionaries only when the series asks for it. Otherwise they are left
                        // out, and nothing reports them.
                        if (myValues.OverWrite)
                        {
                            var existingNumericSource = values.HistoryValues;
                            if (existingNumericFilter == null)
                            {
                                existingNumericFilter = delegate (ObjectHistoryValue x) {
                                    // The inverse of the new-value test: a matching timestamp plus
                                    // a numeric array.
                                    return existingvalues.Select<ObjectHistoryValue, DateTime>(y => y.Timestamp).Contains(x.Timestamp) && (x.Value != null);
                                };
                            }
                            lst = existingNumericSource.Where(existingNumericFilter).ToList<ObjectHistoryValue>();
                            if ((lst != null) && lst.Any<ObjectHistoryValue>())
                            {
                                if (!this._myNumericValuesToUpdate.ContainsKey(archiveDatabaseConfig))
                                {
                                    this._myNumericValuesToUpdate.Add(archiveDatabaseConfig, new ObjectArchiveValues(myValues.ObjectPropertyID, lst) { TimezoneID = myValues.TimezoneID });
                                }
                                else
                                {
                                    this._myNumericValuesToUpdate[archiveDatabaseConfig].HistoryValues.AddRange(lst);
                                }
                            }
                            var existingStringSource = values.HistoryValues;
                            if (existingStringFilter == null)
                            {
                                existingStringFilter = delegate (ObjectHistoryValue x) {
                                    return existingvalues.Select<ObjectHistoryValue, DateTime>(y => y.Timestamp).Contains(x.Timestamp) && (x.StringValue != null);
                                };
                            }
                            lst = existingStringSource.Where(existingStringFilter).ToList<ObjectHistoryValue>();
                            if ((lst != null) && lst.Any<ObjectHistoryValue>())
                            {
                                if (!this._myStringValuesToUpdate.ContainsKey(archiveDatabaseConfig))
                                {
                                    this._myStringValuesToUpdate.Add(archiveDatabaseConfig, new ObjectArchiveValues(myValues.ObjectPropertyID, lst) { TimezoneID = myValues.TimezoneID });
                                }
                                else
                                {
                                    this._myStringValuesToUpdate[archiveDatabaseConfig].HistoryValues.AddRange(lst);
                                }
                            }
                        }
                        // Skips the insert-all branch below, which is only for windows with no
                        // stored rows at all.
                        continue;
                    }
                    // With nothing stored, every value is an insert. Here the numeric array must
                    // be non-empty, whereas the branch above only requires it to be non-null.
                    lst = values.HistoryValues.Where(x => ((x.Value != null) && x.Value.Any<double?>())).ToList<ObjectHistoryValue>();
                    if ((lst != null) && lst.Any<ObjectHistoryValue>())
                    {
                        if (!this._myNumericValuesToCreate.ContainsKey(archiveDatabaseConfig))
                        {
                            this._myNumericValuesToCreate.Add(archiveDatabaseConfig, new ObjectArchiveValues(myValues.ObjectPropertyID, lst) { TimezoneID = myValues.TimezoneID });
                        }
                        else
                        {
                            this._myNumericValuesToCreate[archiveDatabaseConfig].HistoryValues.AddRange(lst);
                        }
                    }
                    // Likewise, only values with a non-empty string array are queued as string
                    // inserts.
                    lst = values.HistoryValues.Where(x => ((x.StringValue != null) && x.StringValue.Any<string>())).ToList<ObjectHistoryValue>();
                    if ((lst != null) && lst.Any<ObjectHistoryValue>())
                    {
                        if (!this._myStringValuesToCreate.ContainsKey(archiveDatabaseConfig))
                        {
                            this._myStringValuesToCreate.Add(archiveDatabaseConfig, new ObjectArchiveValues(myValues.ObjectPropertyID, lst) { TimezoneID = myValues.TimezoneID });
                        }
                        else
                        {
                            this._myStringValuesToCreate[archiveDatabaseConfig].HistoryValues.AddRange(lst);
                        }
                    }
                }
            }
            // True when any of the four dictionaries has an entry. Entries left from an earlier
            // series would also count, which is why callers clear them first.
            return (((this._myNumericValuesToCreate.Any<KeyValuePair<BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig, ObjectArchiveValues>>() || this._myNumericValuesToUpdate.Any<KeyValuePair<BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig, ObjectArchiveValues>>()) || this._myStringValuesToCreate.Any<KeyValuePair<BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig, ObjectArchiveValues>>()) || this._myStringValuesToUpdate.Any<KeyValuePair<BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig, ObjectArchiveValues>>());
        }

        /// <summary>
        /// Applies statusID to every window SearchRanges produced. Each window is sent to the
        /// numeric and string status updates on that database's connection string. The result is
        /// false only when a DAO call throws; the loop then stops, after earlier calls have already
        /// run.
        /// </summary>
        private bool UpdateArchivedStatus(Dictionary<BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig, UpdateStatusParam[]> valuestoupdate, int statusID)
        {
            bool result;
            try
            {
                bool success = true;
                foreach (BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig config in valuestoupdate.Keys)
                {
                    foreach (UpdateStatusParam param in valuestoupdate[config])
                    {
                        // Both the numeric and the string status update run for every window,
                        // whichever kind of value the series carried.
                        int updatedCount = this.ObjectDAO.UpdateStatusArchivedValues(config.ConnectionString, param.ObjectPropertyID, param.TimezoneID, param.StartDate, param.EndDate, statusID);
                        updatedCount += this.ObjectDAO.UpdateStatusArchivedStringValues(config.ConnectionString, param.ObjectPropertyID, param.TimezoneID, param.StartDate, param.EndDate, statusID);
                    }
                }
                result = success;
            }
            catch (Exception exception)
            {
                logger.Error("Error while trying to update archived status ('{0}')", exception.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Sends pending numeric inserts, then pending overwrites, one database at a time. Each
        /// database gets a single DAO call with a one-element list. A database is marked failed
        /// when the row count returned differs from the number of numeric elements queued. A
        /// mismatch does not stop the other databases; an exception stops everything and returns
        /// false.
        /// </summary>
        private bool ImportArchivedValues(Dictionary<BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig, ObjectArchiveValues> values, Dictionary<BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig, ObjectArchiveValues> valuestoupdate)
        {
            bool success;
            List<ObjectArchiveValues> toImport;
            int expectedCount;
            int index;
            int importedCount;
            List<ObjectArchiveValues> toUpdate;
            int expectedUpdateCount;
            int updateIndex;
            int updatedCount;
            try
            {
                success = true;
                foreach (BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig config in values.Keys)
                {
                    toImport = new List<ObjectArchiveValues>();
                    toImport.Add(values[config]);
                    expectedCount = 0;
                    index = 0;
                    // The expected count is the total number of numeric elements, not the number
                    // of history values. For example, two values carrying arrays of length 3 and 2
                    // expect 5 rows from ImportData.
                    while (index < values[config].HistoryValues.Count)
                    {
                        if (values[config].HistoryValues[index].Value != null)
                        {
                            expectedCount += values[config].HistoryValues[index].Value.Length;
                        }
                        index++;
                    }
                    // A database whose queued values carry no numeric elements is not sent to the
                    // DAO at all.
                    if (expectedCount > 0)
                    {
                        importedCount = this.ObjectDAO.ImportData(config.ConnectionString, toImport);
                        if (importedCount != expectedCount)
                        {
                            // Only insert mismatches are logged. The overwrite loop below just
                            // records the failure.
                            logger.Info("The number of imported archived values ({0}) does not match the expected number ({1})", importedCount, expectedCount);
                            success = false;
                        }
                    }
                }
                // Overwrites are counted the same way and must match the count UpdateData returns.
                foreach (BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig updateConfig in valuestoupdate.Keys)
                {
                    toUpdate = new List<ObjectArchiveValues>();
                    toUpdate.Add(valuestoupdate[updateConfig]);
                    expectedUpdateCount = 0;
                    updateIndex = 0;
                    while (updateIndex < valuestoupdate[updateConfig].HistoryValues.Count)
                    {
                        if (valuestoupdate[updateConfig].HistoryValues[updateIndex].Value != null)
                        {
                            expectedUpdateCount += valuestoupdate[updateConfig].HistoryValues[updateIndex].Value.Length;
                        }
                        updateIndex++;
                    }
                    if (expectedUpdateCount > 0)
                    {
                        updatedCount = this.ObjectDAO.UpdateData(updateConfig.ConnectionString, toUpdate);
                        if (updatedCount != expectedUpdateCount)
                        {
                            success = false;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Only the exception message is logged, and the method returns false even if some
                // databases were already written.
                logger.Error("Error while trying to import archived values ('{0}')", exception.Message);
                success = false;
            }
            return success;
        }

        /// <summary>
        /// String twin of ImportArchivedValues. Expected counts are the summed lengths of the
        /// StringValue arrays, and the data goes through ImportString and UpdateString instead.
        /// </summary>
        private bool ImportStringValues(Dictionary<BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig, ObjectArchiveValues> values, Dictionary<BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig, ObjectArchiveValues> valuestoupdate)
        {
            bool success;
            List<ObjectArchiveValues> toImport;
            int expectedCount;
            int index;
            int importedCount;
            List<ObjectArchiveValues> toUpdate;
            int expectedUpdateCount;
            int updateIndex;
            int updatedCount;
            try
            {
                success = true;
                foreach (BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig config in values.Keys)
                {
                    toImport = new List<ObjectArchiveValues>();
                    toImport.Add(values[config]);
                    expectedCount = 0;
                    index = 0;
                    // For example, values carrying string arrays of length 1 and 4 expect
                    // ImportString to report 5.
                    while (index < values[config].HistoryValues.Count)
                    {
                        if (values[config].HistoryValues[index].StringValue != null)
                        {
                            expectedCount += values[config].HistoryValues[index].StringValue.Length;
                        }
                        index++;
                    }
                    if (expectedCount > 0)
                    {
                        importedCount = this.ObjectDAO.ImportString(config.ConnectionString, toImport);
                        if (importedCount != expectedCount)
                        {
                            logger.Info("The number of imported string values ({0}) does not match the expected number ({1})", importedCount, expectedCount);
                            success = false;
                        }
                    }
                }
                foreach (BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig updateConfig in valuestoupdate.Keys)
                {
                    toUpdate = new List<ObjectArchiveValues>();
                    toUpdate.Add(valuestoupdate[updateConfig]);
                    expectedUpdateCount = 0;
                    updateIndex = 0;
                    while (updateIndex < valuestoupdate[updateConfig].HistoryValues.Count)
                    {
                        if (valuestoupdate[updateConfig].HistoryValues[updateIndex].StringValue != null)
                        {
                            expectedUpdateCount += valuestoupdate[updateConfig].HistoryValues[updateIndex].StringValue.Length;
                        }
                        updateIndex++;
                    }
                    if (expectedUpdateCount > 0)
                    {
                        // A count mismatch marks the call failed without a log entry, as in the
                        // numeric version.
                        updatedCount = this.ObjectDAO.UpdateString(updateConfig.ConnectionString, toUpdate);
                        if (updatedCount != expectedUpdateCount)
                        {
                            success = false;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                logger.Error("Error while trying to import string values ('{0}')", exception.Message);
                success = false;
            }
            return success;
        }

        #endregion

        #region " Public Methods "

        /// <summary>
        /// Synchronized on a static method locks on the type, so two threads cannot both create an
        /// instance. Arguments are used only by the first call; later calls get the existing
        /// manager with its original configurations.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static BLLArchiveManager GetManager(BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig[] myConfigs, bool toUpdate = false)
        {
            if (_instance == null)
            {
                _instance = new BLLArchiveManager(myConfigs, toUpdate);
            }
            return _instance;
        }

        /// <summary>
        /// Writes a named connection string into the executable's configuration file, updating it
        /// if the name is already known and adding it otherwise. Returns a ResultInfo of 1 on
        /// success and -1 on any exception, which is logged.
        /// </summary>
        public static ResultInfo UpdateConfiguration(string databaseName, string connectionString)
        {
            try
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                ConnectionStringsSection csection = config.ConnectionStrings;
                ConnectionStringSettings cstring = new ConnectionStringSettings(databaseName, connectionString);
                // Existence is checked against the connection strings already loaded, and the
                // change is made in the opened file's section.
                if (ConfigurationManager.ConnectionStrings[databaseName] != null)
                {
                    csection.ConnectionStrings[databaseName].ConnectionString = connectionString;
                }
                else
                {
                    csection.ConnectionStrings.Add(cstring);
                }
                // Minimal saves only the settings that differ from inherited values.
                config.Save(ConfigurationSaveMode.Minimal);
                // Without this refresh, later ConnectionStrings reads in this process would still
                // see the cached value.
                ConfigurationManager.RefreshSection("connectionStrings");
            }
            catch (Exception e)
            {
                logger.ErrorException("Update configuration failed", e);
                return new ResultInfo(-1);
            }
            return new ResultInfo(1);
        }

        /// <summary>
        /// Like the other read methods below, this passes its arguments straight to the DAO, with
        /// no range splitting or checks here.
        /// </summary>
        public int[] GetStatus(int objectPropertyID, int timezoneID, DateTime startDate, DateTime endDate)
        {
            return ObjectDAO.GetStatus(objectPropertyID, timezoneID, startDate, endDate);
        }

        public ObjectHistoryValue[] GetAggregatedValues(
            int objectPropertyID,
            int timezoneID,
            DateTime startDate,
            DateTime endDate,
            int statusID,
            AggregationMethods aggregationMethod,
            int? granularity,
            bool isDemandProperty,
            bool isOnChange,
            BO.CustomPeriods.Period dayfilter,
            double? lowThreshold,
            double? highThreshold)
        {
            // The aggregation method, granularity, day filter and thresholds are forwarded
            // unchanged.
            return ObjectDAO.GetAggregatedValues(objectPropertyID, timezoneID, startDate, endDate, statusID, aggregationMethod, granularity, isDemandProperty, isOnChange, dayfilter,
                lowThreshold, highThreshold
            );
        }

        public ObjectHistoryValue GetArchivedValue(
            int objectPropertyID,
            int timezoneID,
            DateTime date)
        {
            // Returns whatever single value the DAO finds for this property, timezone and date.
            return ObjectDAO.GetArchivedValue(objectPropertyID, timezoneID, date);
        }


        public ObjectHistoryValue[] GetArchivedValues(
            int objectPropertyID,
            int timezoneID,
            DateTime startDate,
            DateTime endDate,
            int statusID,
            double? lowThreshold = null,
            double? highThreshold = null)
        {
            // Fills the DAO's extra integer argument with 0. The thresholds default to null when
            // the caller omits them.
            return ObjectDAO.GetArchivedValues(objectPropertyID, timezoneID, startDate, endDate, statusID, 0, lowThreshold, highThreshold);
        }

        public ObjectHistoryValue[] GetStringValues(
            int objectPropertyID,
            int timezoneID,
            DateTime startDate,
            DateTime endDate,
            int statusID)
        {
            // Reads string rows for the range with the given status, as the DAO returns them.
            return ObjectDAO.GetStringValues(objectPropertyID, timezoneID, startDate, endDate, statusID);
        }

        public ObjectHistoryValue GetStringValue(
                    int objectPropertyID,
            int timezoneID,
            DateTime date)
        {
            // String counterpart of GetArchivedValue.
            return ObjectDAO.GetStringValue(objectPropertyID, timezoneID, date);
        }

        public int? GetPeriodStatus(int objectPropertyID, int timezoneID, DateTime startDate, DateTime endDate)
        {
            // Nullable, so the DAO can return no status for the period.
            return ObjectDAO.GetPeriodStatus(objectPropertyID, timezoneID, startDate, endDate);
        }

        public void CalculateObjectPropertyStatistics(int objectPropertyID, ref BO.Data.ObjectPropertyStatistics stats)
        {
            // Passed by reference, so the DAO can fill in or replace the caller's statistics
            // object.
            ObjectDAO.CalculateObjectPropertyStatistics(objectPropertyID, ref stats);
        }

        public double?[] GetPeriodicValues(
            int objectPropertyID,
            int timezoneID,
            DateTime startDate,
            DateTime endDate,
            int statusID,
            int? granularity)
        {
            // Granularity is nullable and is forwarded as given.
            return ObjectDAO.GetPeriodicValues(
                objectPropertyID,
                timezoneID,
                startDate,
                endDate,
                statusID,
                granularity);
        }

        public int GetTotalTimeForRange(
            int objectPropertyID,
            DateTime startDate,
            DateTime endDate,
            int timeZoneID,
            int statusID,
            double lowerValue,
            bool lowerIncluded,
            double upperValue,
            bool upperIncluded)
        {
            // The bounds and their inclusion flags are passed unchanged.
            return ObjectDAO.GetTotalTimeForRange(objectPropertyID, startDate, endDate,
                timeZoneID,
                statusID,
                lowerValue,
                lowerIncluded,
                upperValue,
                upperIncluded);
        }

        /// <summary>
        /// Processes each series on its own, importing its values before moving to the next.
        /// Returns true only if every series had data and every import matched its expected counts.
        /// One failing series does not stop the rest.
        /// </summary>
        public bool AppendArchivedValues(ObjectArchiveValues[] myValuesArray)
        {
            bool success = true;
            foreach (ObjectArchiveValues myValues in myValuesArray)
            {
                this.initLists();
                if (this.AppendUniqueArchivedValues(myValues))
                {
                    // The && chain short-circuits: when the numeric import reports false, the
                    // string import for that series is not called. Once success is false it stays
                    // false.
                    success = this.ImportArchivedValues(this._myNumericValuesToCreate, this._myNumericValuesToUpdate)
                        && this.ImportStringValues(this._myStringValuesToCreate, this._myStringValuesToUpdate)
                        && success;
                    continue;
                }
                // A series that lands in no database, or has nothing new to write, marks the whole
                // call as failed.
                logger.Info("No data to process for Object Property ID#{0}", myValues.ObjectPropertyID);
                success = false;
            }
            // Leaves the dictionaries empty, so the shared instance holds no values between calls.
            this.initLists();
            return success;
        }

        /// <summary>
        /// Single-series version. It returns false when there is nothing to write, and also when
        /// either import reports a mismatch or error.
        /// </summary>
        public bool AppendArchivedValues(ObjectArchiveValues myValues)
        {
            this.initLists();
            bool success = this.AppendUniqueArchivedValues(myValues);
            if (success)
            {
                success = this.ImportArchivedValues(this._myNumericValuesToCreate, this._myNumericValuesToUpdate);
                // String values are imported only after the numeric import succeeds.
                success = success && this.ImportStringValues(this._myStringValuesToCreate, this._myStringValuesToUpdate);
            }
            this.initLists();
            return success;
        }

        /// <summary>
        /// Restamps every row of the series' property and timezone inside each overlapping
        /// database's window with the given status. Returns false when no database overlaps, or
        /// when a DAO call throws.
        /// </summary>
        public bool UpdateStatus(ObjectArchiveValues myValues, int status)
        {
            bool success = this.SearchRanges(myValues);
            if (success)
            {
                success = this.UpdateArchivedStatus(this._myStatusToUpdate, status);
            }
            // Clears the windows whatever the outcome, so no stale window is applied by a later
            // call.
            this._myStatusToUpdate = new Dictionary<BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig, UpdateStatusParam[]>();
            return success;
        }

        #endregion

        /// <summary>
        /// One status window for one database. SearchRanges sets all four fields, so the -1 and
        /// current-time defaults are never sent to the DAO.
        /// </summary>
        private class UpdateStatusParam
        {
            public int ObjectPropertyID = -1;
            public int TimezoneID = -1;
            public DateTime StartDate = DateTime.UtcNow;
            public DateTime EndDate = DateTime.UtcNow;
            public UpdateStatusParam()
            {
            }
        }
    }
}
