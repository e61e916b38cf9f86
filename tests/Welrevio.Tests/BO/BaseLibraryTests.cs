/*
 * Unit tests for small base-library pieces that need no database or service: result codes and
 * their message formatting, grid search with sorting and paging, wildcard matching, choosing a
 * binding by protocol, event-summary filter bounds, array property validation and the timeout
 * resource manager. Each test class stands alone. Only the TimeoutResourceManager tests share
 * state, through the process-wide GetManager instance, so each of them keys its members by a fresh
 * Guid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using Welrevio.BO;
using Welrevio.BO.Apps.EventSummary;
using Welrevio.BO.Property;
using Welrevio.BO.UI.Grid;
using Welrevio.BO.Util;
using Welrevio.BO.Utilities;
using Welrevio.Utilities.Lifetime;
using Xunit;

namespace Welrevio.Tests.BaseLibraries
{
    public class ResultInfoTests
    {
        [Fact]
        public void ResultsTellSuccessFailureCreationAndExistence()
        {
            // The Results constants carry their own outcome flags. NO_UPDATE_NEEDED still counts
            // as a success, and NAME_ALREADY_EXIST is both a failure and an already-exists result.
            Assert.True(Results.SUCCESS.IsSuccessful);
            Assert.True(Results.NOT_FOUND.IsFailure);
            Assert.True(Results.NO_UPDATE_NEEDED.IsSuccessful);
            Assert.True(Results.NAME_ALREADY_EXIST.AlreadyExists);
            Assert.True(Results.NAME_ALREADY_EXIST.IsFailure);

            // A creation result keeps the new object's ID, here 7, and reports both success and
            // creation.
            ResultInfo created = ResultInfo.SuccessfulCreateResultInfo(7);
            Assert.True(created.IsSuccessful && created.IsCreation);
            Assert.Equal(7, created.ObjectID);
        }

        [Fact]
        public void FormatFillsTheMessageAndKeepsTheOutcome()
        {
            // Format fills the message placeholders from the array in order: "Energy" becomes the
            // charge name and "@1@*2" the formula.
            ResultInfo result = Results.Billing.CHARGE_EVALUATION_ERROR.Format(new[] { "Energy", "@1@*2" });

            Assert.Equal("An error occured when evaluating the charge 'Energy': check the validity of the formula '@1@*2'", result.Message);
            // The result code and the failure flag carry over unchanged from the constant.
            Assert.Equal(-5001, result.ResultCode);
            Assert.True(result.IsFailure);
            // The shared constant keeps its {0} placeholder, so Format returns a new result and
            // does not change the constant in place.
            Assert.Contains("{0}", Results.Billing.CHARGE_EVALUATION_ERROR.Message);
        }
    }

    public class GridResultInfoTests
    {
        private class Row
        {
            public string Name { get; set; }
            public int Value { get; set; }
        }

        /// <summary>
        /// Seven rows named tag1 to tag7 with values 10 to 70, read by every grid test and never
        /// changed.
        /// </summary>
        private static readonly List<Row> Rows = Enumerable.Range(1, 7).Select(i => new Row { Name = "tag" + i, Value = i * 10 }).ToList();

        [Fact]
        public void SearchesSortsAndPages()
        {
            // Trace: the rule Value gt 20 keeps 30 to 70, which is 5 records. Sorted descending
            // that gives pages 70,60 | 50,40 | 30, so 3 pages. PageIndex counts from 1 here, so
            // page 2 is 50,40.
            GridSettings settings = new GridSettings { PageIndex = 2, PageSize = 2, SortColumn = "Value", SortOrder = "desc" };
            settings.AppendRule("20", "Value", "gt", "and");

            GridResultInfo<Row> result = GridResultInfo<Row>.CreateGridResultInfo(Rows, settings);

            Assert.Equal(5u, result.TotalRecords);
            Assert.Equal(3u, result.TotalPages);
            Assert.Equal(new[] { 50, 40 }, result.ResultArray.Select(r => r.Value));
        }

        [Fact]
        public void WithoutSettingsEveryRecordIsOnOnePage()
        {
            // Null settings mean no filter, no sort and no paging, so all seven rows come back on
            // a single page.
            GridResultInfo<Row> result = GridResultInfo<Row>.CreateGridResultInfo(Rows, null);

            Assert.Equal(7, result.ResultArray.Count);
            Assert.Equal(1u, result.TotalPages);
        }

        [Fact]
        public void OrRulesKeepARecordMatchingAnyRule()
        {
            // With "or" rules a row passes if any rule matches. The first rule keeps tag1 and the
            // "ew" rule on "7" keeps tag7, and the result stays in source order.
            GridSettings settings = GridSettings.CreateSearchByFieldValue("Name", "tag1", "or");
            settings.AppendRule("7", "Name", "ew", "or");

            GridResultInfo<Row> result = GridResultInfo<Row>.CreateGridResultInfo(Rows, settings);

            Assert.Equal(new[] { "tag1", "tag7" }, result.ResultArray.Select(r => r.Name));
        }
    }

    public class WildCardExpressionTests
    {
        /// <summary>
        /// The cases show that ? matches one character and * matches any run. A match may sit
        /// anywhere in the input ("b?d" inside "abcde"), case is ignored, and '.' and '_' are taken
        /// literally.
        /// </summary>
        [Theory]
        [InlineData("abcde", "b?d", true)]
        [InlineData("Report.TXT", "*.txt", true)]
        [InlineData("abc", "a.c", false)]
        [InlineData("tag_1", "tag_*", true)]
        public void MatchesAnywhereIgnoringCaseWithLiteralPunctuation(string input, string pattern, bool expected)
        {
            Assert.Equal(expected, WildCardExpression.IsMatch(input, pattern));
        }
    }

    public class ServiceUtilTests
    {
        [Fact]
        public void ProtocolChoosesTheBindingAndFallsBackToNetTcp()
        {
            // The protocol name matches without regard to case, so "NET.PIPE" picks named pipes.
            // Any other value, null included, yields NetTcpBinding.
            Assert.IsType<NetNamedPipeBinding>(ServiceUtil.GetCommunicationBinding("NET.PIPE"));
            Assert.IsType<NetTcpBinding>(ServiceUtil.GetCommunicationBinding("https"));
            Assert.IsType<NetTcpBinding>(ServiceUtil.GetCommunicationBinding(null));
        }
    }

    public class EventSummaryAlarmFilterTests
    {
        [Fact]
        public void DisabledPeriodsLeaveTheHistoricalQueryOpen()
        {
            // the default filter has the end and acknowledge periods disabled
            EventSummaryAlarmFilter filter = EventSummaryAlarmFilter.CreateNewWithDefaultValues(1);

            // With those periods disabled, the lower end-time bound is 0 and the upper
            // acknowledge-time bound is uint.MaxValue, so neither bound excludes any record.
            Assert.Equal(0u, filter.ExtractLower(new FilterCustomGrid()).ulEndTime);
            Assert.Equal(uint.MaxValue, filter.ExtractHigher(new FilterCustomGrid()).ulAckTime);
        }
    }

    public class PropertyTypeTests
    {
        [Fact]
        public void ArrayValueWithoutALengthRuleIsValid()
        {
            PropertyType int32Array = PropertyType.GetPropertyType(PropertyTypeID.Int32_Array);

            // A two-element array passes with no rule and with a default rule. It fails only
            // against the rule built with 1 and an empty string.
            Assert.True(int32Array.IsValidValue(new[] { 1, 2 }, null).IsSuccessful);
            Assert.True(int32Array.IsValidValue(new[] { 1, 2 }, new PropertyDefinitionRule()).IsSuccessful);
            Assert.True(int32Array.IsValidValue(new[] { 1, 2 }, new PropertyDefinitionRule(null, null, 1, "")).IsFailure);
        }
    }

    public class TimeoutResourceManagerTests
    {
        [Fact]
        public void CleanupRunsTheMembersActionOnce()
        {
            // A fresh Guid keeps this member apart from any other member on the shared singleton.
            Guid id = Guid.NewGuid();
            List<bool> calls = new List<bool>();
            TimeoutResourceManager.GetManager.Add(id, shuttingDown => calls.Add(shuttingDown));

            // The first cleanup runs the action with false and removes the member. The second call
            // then finds nothing, so true is never recorded.
            TimeoutResourceManager.GetManager.Cleanup(id, false);
            TimeoutResourceManager.GetManager.Cleanup(id, true);

            Assert.Equal(new[] { false }, calls);
        }

        [Fact]
        public void StaleMembersAreCleanedAndRefreshedOnesKept()
        {
            TimeoutResourceManager manager = TimeoutResourceManager.GetManager;
            Guid stale = Guid.NewGuid(), kept = Guid.NewGuid();
            bool staleCleaned = false, keptCleaned = false;
            manager.Add(stale, _ => staleCleaned = true);
            manager.Add(kept, _ => keptCleaned = true);
            // The timeout is 300 ms and ten 100 ms sleeps take about one second. The member that
            // is never refreshed goes stale, while the refreshed one never goes 300 ms without a
            // refresh.
            manager.SetTimeout(TimeSpan.FromMilliseconds(300));

            for (int i = 0; i < 10; i++)
            {
                Thread.Sleep(100);
                manager.RefreshMembership(kept);
            }
            // The long timeout is restored so that the shared manager does not keep expiring
            // members after this test.
            manager.SetTimeout(TimeSpan.FromMinutes(5));

            Assert.True(staleCleaned);
            Assert.False(keptCleaned);

            bool? shutdownFlag = null;
            // The kept member is added again with a new action. CleanupForced(true) passes its
            // shutting-down flag on to that action.
            manager.Add(kept, flag => shutdownFlag = flag);
            manager.CleanupForced(true);
            Assert.True(shutdownFlag);
        }
    }
}
