/*
 * Builds the archive and event-log DAOs through their factories against a SQL Server address where
 * nothing listens, and checks how they behave there. Initializing databases is expected to report
 * a failure. Reads and writes whose timestamps lie outside the one configured date range are
 * expected to return empty, null or zero results without needing a connection.
 */
using System;
using System.Collections.Generic;
using Welrevio.BO.ArchiveDatabaseConfig;
using Welrevio.BO.Objects;
using Xunit;

namespace Welrevio.Tests.DAL
{
    /// <summary>
    /// The archive and event log DAOs as their managers build them, on a server that can't be
    /// reached (no SQL Server runs here).
    /// </summary>
    public class HistoryAndEventLogDaoTests
    {
        /// <summary>
        /// Points at port 1 on localhost with a one-second connect timeout, so a connection attempt
        /// fails quickly when nothing listens there.
        /// </summary>
        private const string Unreachable = "Data Source=localhost,1;Integrated Security=True;Connect Timeout=1";

        /// <summary>
        /// One archive database that covers a single calendar year, so timestamps in the following
        /// year fall outside every configured range.
        /// </summary>
        private static ArchiveDatabaseConfig[] Archive2020()
        {
            return new[] { new ArchiveDatabaseConfig(Unreachable, "Archive2020", string.Empty, new DateTime(2020, 1, 1), new DateTime(2020, 12, 31)) };
        }

        [Fact]
        public void InitializingDatabasesOnAnUnreachableServerReportsAFailure()
        {
            // the managers throw a configuration error on this result
            Assert.True(Welrevio.DALArchive.DaoFactory.GetObjectDao().InitializeDatabases(Archive2020()).IsFailure);
            // Each factory call builds a new DAO, so this check does not depend on the archive DAO
            // above.
            Assert.True(Welrevio.DALEventLog.DaoFactory.GetObjectDao().InitializeDatabases(Archive2020()).IsFailure);
        }

        [Fact]
        public void ReadsAndWritesOutsideEveryConfiguredDatabaseRangeTouchNoServer()
        {
            var history = Welrevio.DALArchive.DaoFactory.GetObjectDao();
            history.InitializeDatabases(Archive2020());
            // The requested month lies after the configured range ends, so no database matches the
            // query and it returns an empty list.
            Assert.Empty(history.GetArchivedValues(1, 0, new DateTime(2021, 1, 1), new DateTime(2021, 2, 1), 0));
            Assert.Null(history.GetPeriodStatus(1, 0, new DateTime(2021, 1, 1), new DateTime(2021, 2, 1)));

            var eventLog = Welrevio.DALEventLog.DaoFactory.GetObjectDao();
            eventLog.InitializeDatabases(Archive2020());
            // The entry's timestamp matches no configured database, so the test expects zero
            // entries to be written.
            Assert.Equal(0, eventLog.SetEntries(new List<ObjectEventLogEntry> { new ObjectEventLogEntry { Timestamp = new DateTime(2021, 1, 1) } }));
            Assert.Empty(eventLog.GetEntries(new DateTime(2021, 1, 1), null, 0, null, null));
        }
    }
}
