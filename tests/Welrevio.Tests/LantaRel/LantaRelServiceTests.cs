/*
 * Calls the LANTAREL tag, alarm, event, history, config, network and general services directly in
 * the test process and checks their results against the runtime state that native_functions holds.
 * Tags are first defined through native_functions and then read and written through the services.
 * Subscription tests put the nested CallbackChannel into an OperationContextScope while making a
 * request. Messages the services send later are queued on that channel and read back with a
 * bounded wait. The station-config test saves the current settings and restores them in a finally
 * block, because that state is shared by other tests.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using Welrevio.BO;
using Welrevio.BO.CMDefinitions;
using Welrevio.BO.Interfaces;
using Welrevio.LANTAREL;
using Xunit;
using ZalmeTor;

namespace Welrevio.Tests.LantaRel
{
    /// <summary>
    /// The CM runtime services (003) called in-process, as WCF's dispatcher would, over the wrapper (002)
    /// and the runtime stand-in. Tags are runtime configuration, so they are defined in the runtime first.
    /// </summary>
    public class LantaRelServiceTests
    {
        /// <summary>
        /// Limits both the wait for a callback message and the polling for an expired lease.
        /// </summary>
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Defines the tag on the local station with the given format and lower and upper limits,
        /// and returns the new tag's ID.
        /// </summary>
        private static uint DefineTag(string name, uint format, double lower, double upper)
        {
            return native_functions.DefineTag(name, native_functions.LocalStation.Id, format, lower, upper).Id;
        }

        [Fact]
        public void TagValueIsWrittenAndReadBackInBothFormsWithinItsLimits()
        {
            // The limits 0 to 100 set here are read back later, and a write of 150 is expected to
            // be rejected.
            DefineTag("Plant.Boiler.Temperature", 1, 0, 100);
            var tags = new LantaRelTagService();

            uint id;
            Assert.True(tags.CMGetGateIdEx("Plant.Boiler.Temperature", out id).IsSuccessful);
            // The two zero arguments are the time stamp's seconds and milliseconds.
            Assert.True(tags.CMPutGateVal(id, 0, 21.47, 0, 0).IsSuccessful);

            double value; uint seconds; ushort mili; string text;
            Assert.True(tags.CMGetGateVal(0, id, out value, out seconds, out mili).IsSuccessful);
            Assert.Equal(21.47, value);
            // The write passed zero seconds, yet the read returns a positive value, so the service
            // is expected to supply a time stamp itself.
            Assert.True(seconds > 0);
            Assert.True(tags.CMGetGateStr(0, id, out text, out seconds, out mili).IsSuccessful);
            // The value 21.47 reads back as the text "21.5" for a tag defined with format 1.
            Assert.Equal("21.5", text);

            // This time an explicit stamp of 1000 seconds and 5 milliseconds is given. It is
            // expected to be stored unchanged, and the text "42" is read back as the number 42.
            Assert.True(tags.CMPutGateStr(id, 0, "42", 1000, 5).IsSuccessful);
            tags.CMGetGateVal(0, id, out value, out seconds, out mili);
            Assert.Equal(42, value);
            Assert.Equal(1000u, seconds);
            Assert.Equal((ushort)5, mili);

            double upper, lower;
            Assert.True(tags.CMGetGateLimits(id, out upper, out lower).IsSuccessful);
            Assert.Equal(100, upper);
            Assert.Equal(0, lower);
            // 150 is above the upper limit of 100, so the write fails and the stored value stays
            // at 42.
            Assert.True(tags.CMPutGateVal(id, 0, 150, 0, 0).IsFailure);
            tags.CMGetGateVal(0, id, out value, out seconds, out mili);
            Assert.Equal(42, value);
        }

        [Fact]
        public void UnknownTagIsNotFound()
        {
            var tags = new LantaRelTagService();
            uint id; double value; uint seconds; ushort mili;

            // Compares against the NOT_FOUND code specifically rather than any failure, both for
            // the name lookup and for an ID that was never defined.
            Assert.Equal(Results.NOT_FOUND.ResultCode, tags.CMGetGateIdEx("No.Such.Tag", out id).ResultCode);
            Assert.Equal(Results.NOT_FOUND.ResultCode, tags.CMGetGateVal(0, 999999, out value, out seconds, out mili).ResultCode);
            Assert.True(tags.CMPutGateVal(999999, 0, 1, 0, 0).IsFailure);
        }

        [Fact]
        public void AlarmIsDefinedStartedStampedAcknowledgedAndCommented()
        {
            var alarms = new LantaRelAlarmService();
            ushort station = native_functions.LocalStation.Id;

            uint defId;
            var def = new CmAlertDef { szFamily = "Chiller", text = "Chiller pressure high", severity = 5 };
            // Defining an alarm returns its new definition ID. The definition text and the
            // expression are expected to read back unchanged.
            Assert.True(alarms.CMAddAlarmDef(station, def, "Chiller.Pressure > 8", out defId).IsSuccessful);
            CmAlertDef read; string expression;
            Assert.True(alarms.CMGetAlarmDef(station, defId, out read, out expression).IsSuccessful);
            Assert.Equal("Chiller pressure high", read.text);
            Assert.Equal("Chiller.Pressure > 8", expression);

            uint alarmId;
            Assert.True(alarms.CMStartAlarm(new CmStartAlarm { Family = "Chiller", Text = "Chiller pressure high", Severity = 5, Class = 2 }, out alarmId).IsSuccessful);
            CmAlert alert;
            Assert.True(alarms.CMGetAlert(alarmId, out alert).IsSuccessful);
            Assert.False(alert.Att.Acked);
            // The start time is expected to be filled in when the alarm is started.
            Assert.True(alert.Start.SecondsSince1970 > 0);

            // Stamping with the end cause marks the alarm as ended. The class acknowledgement that
            // follows marks it as acked and records the user.
            Assert.True(alarms.CMStampAlarm(new List<uint> { alarmId }, (ushort)CmMsgAlert.AlarmCauseFlags.CM_END_ALERT, 0, 0, "operator1").IsSuccessful);
            Assert.True(alarms.CMAckClassAlert(alarmId, 3, 0, 0, "operator1").IsSuccessful);
            CmAlertShort shortAlert;
            Assert.True(alarms.CMGetAlertShort(alarmId, out shortAlert).IsSuccessful);
            Assert.True(shortAlert.m_Attr.Ended && shortAlert.m_Attr.Acked);
            Assert.Equal("operator1", shortAlert.m_szAckId);
            // Masks m_ulClass to its low 16 bits, where the class 3 from the acknowledgement is
            // expected.
            Assert.Equal(3u, shortAlert.m_ulClass & 0xffff);

            string commentId, updated, comment, readId;
            // Each write appends a "user: text" line, joined by a newline, and returns the comment
            // ID together with the updated combined text.
            Assert.True(alarms.CMAlarmWriteComment(alarmId, "operator1", "valve checked", out commentId, out updated).IsSuccessful);
            alarms.CMAlarmWriteComment(alarmId, "operator2", "pump restarted", out commentId, out updated);
            Assert.True(alarms.CMAlarmReadComment(alarmId, out comment, out readId).IsSuccessful);
            // After two writes, the comment ID read back equals the ID returned by the last write.
            Assert.Equal(commentId, readId);
            Assert.Equal("operator1: valve checked" + Environment.NewLine + "operator2: pump restarted", comment);
            Assert.True(alarms.CMAlarmReadCommentById(station, commentId, out comment).IsSuccessful);
            // Reading by comment ID returns the full combined text from the last write, not just
            // the last line.
            Assert.Equal(updated, comment);
        }

        [Fact]
        public void AlarmMessagesReachTheCallbackUntilUnrequested()
        {
            var events = new LantaRelEventService();
            var alarms = new LantaRelAlarmService();
            var view = new CallbackChannel();
            uint handle;
            // The scope makes the view the current channel only during the request. Messages sent
            // after the scope ends still reach it, so the service is expected to have kept the
            // callback with the request.
            using (new OperationContextScope(view))
            {
                var filter = new AlarmRequestFilter { m_familyList = new List<string> { "Boiler" } };
                // Subscribes to the Boiler family only. The custom parameters are expected to be
                // echoed in each message, and the final 5 is the lease timeout in minutes.
                Assert.True(events.CMRequestAlarmMessage(filter, out handle, new Dictionary<string, string> { { "grid", "G1" } }, 5).IsSuccessful);
            }

            uint other, alarmId;
            // The Lift alarm does not match the filter. Because the first message taken is the
            // Boiler alarm, the Lift alarm is shown to have produced no message.
            alarms.CMStartAlarm(new CmStartAlarm { Family = "Lift", Text = "not asked for" }, out other);
            alarms.CMStartAlarm(new CmStartAlarm { Family = "Boiler", Text = "Boiler flame lost", Severity = 8 }, out alarmId);
            CmMsgAlert inserted = view.Next();
            Assert.Equal(CmMsgType.CM_ALERT_MSG, inserted.type);
            Assert.Equal(alarmId, inserted.AlertId);
            Assert.Equal((ushort)CmMsgAlert.AlarmCauseFlags.CM_START_ALERT, inserted.Cause);
            Assert.Equal("G1", inserted.CustomsParameters["grid"]);

            // Stamping with the acknowledge cause sends a second message for the same alarm, with
            // the acknowledged flag set.
            alarms.CMStampAlarm(new List<uint> { alarmId }, (ushort)CmMsgAlert.AlarmCauseFlags.CM_ACK_ALERT, 0, 0, "operator1");
            CmMsgAlert acked = view.Next();
            Assert.Equal(alarmId, acked.AlertId);
            Assert.Equal((ushort)CmMsgAlert.AlarmCauseFlags.CM_ACK_ALERT, acked.Cause);
            Assert.True(acked.Att.Acked);

            // The handle counts as active until it is unrequested; after that, confirming it
            // reports NOT_FOUND.
            Assert.True(events.CMRequestAlarmConfirmActive(handle).IsSuccessful);
            Assert.True(events.CMUnrequestAlarmMessage(handle).IsSuccessful);
            Assert.Equal(Results.NOT_FOUND.ResultCode, events.CMRequestAlarmConfirmActive(handle).ResultCode);
            alarms.CMStartAlarm(new CmStartAlarm { Family = "Boiler", Text = "after unrequest" }, out alarmId);
            CmMsg late;
            // Waits half a second to show that an alarm matching the filter no longer reaches the
            // view after the unrequest.
            Assert.False(view.Messages.TryTake(out late, 500));
        }

        [Fact]
        public void RequestWhoseLeaseExpiredIsDropped()
        {
            // A tag with format 0 and zero limits, used only as a subscription target.
            uint tagId = DefineTag("Plant.Lease.Probe", 0, 0, 0);
            var events = new LantaRelEventService();
            uint handle;
            using (new OperationContextScope(new CallbackChannel()))
            {
                // a timeout of 0 minutes: the lease is over as soon as the request's thread looks at it
                Assert.True(events.CMRequestTagMessage(new List<uint> { tagId }, false, out handle, null, 0).IsSuccessful);
            }

            // Polls every 20 milliseconds until the request is gone or the wait runs out; the
            // assertion after the loop then requires NOT_FOUND.
            DateTime until = DateTime.Now + Wait;
            while (events.CMRequestTagConfirmActive(handle).IsSuccessful && DateTime.Now < until)
                Thread.Sleep(20);
            Assert.Equal(Results.NOT_FOUND.ResultCode, events.CMRequestTagConfirmActive(handle).ResultCode);
        }

        [Fact]
        public void HistoryFileIsWrittenThenOpenedReadByGateAndClosed()
        {
            var config = new LantaRelConfigService();
            var history = new LantaRelHistoryService();
            string dir, suffix;
            Assert.True(config.CMGetFilePathSufix(CmPathSupport.PATH_HIS, out dir, out suffix).IsSuccessful);
            // The history file path is built from the configured directory, a file name and the
            // configured suffix.
            string path = dir + "TREND01" + suffix;

            uint h;
            // The write handle is opened with an empty filter, so all three records are written,
            // two for gate 1 and one for gate 2.
            Assert.True(history.CMVfiOpenTag(VfiOpenFlag.VfiOpenWrite, path, new HisFilter(), out h).IsSuccessful);
            var records = new List<VfiHis>
            {
                new VfiHis { gateId = 1, lSecondsSince1970 = 100, dValue = 1.5 },
                new VfiHis { gateId = 2, lSecondsSince1970 = 110, dValue = 7 },
                new VfiHis { gateId = 1, lSecondsSince1970 = 120, dValue = 2.5 },
            };
            Assert.True(history.CMVfiWriteTag(h, 1, 3, records).IsSuccessful);
            Assert.True(history.CMVfiClose(h).IsSuccessful);

            // The read filter selects gate 1, so only the records at seconds 100 and 120 are
            // expected, in file order.
            Assert.True(history.CMVfiOpenTag(VfiOpenFlag.VfiOpenRead, path, new HisFilter { gtId = 1 }, out h).IsSuccessful);
            // count goes in as the maximum number of records to read and comes back as the number
            // actually read: 10 in, 2 out.
            uint count = 10;
            List<VfiHis> buffer;
            Assert.True(history.CMVfiReadTag(h, ref count, out buffer).IsSuccessful);
            Assert.Equal(2u, count);
            Assert.Equal(new[] { 1.5, 2.5 }, buffer.Select(r => r.dValue));
            count = 10;
            // With every matching record consumed, a further read fails and returns a null buffer.
            Assert.True(history.CMVfiReadTag(h, ref count, out buffer).IsFailure);
            Assert.Null(buffer);
            // A write through a handle opened for reading fails.
            Assert.True(history.CMVfiWriteTag(h, 1, 1, records).IsFailure);
            Assert.True(history.CMVfiClose(h).IsSuccessful);
            // The first close releases the handle, so closing it a second time fails.
            Assert.True(history.CMVfiClose(h).IsFailure);
        }

        [Fact]
        public void LocalStationConfigIsSetAndReadBack()
        {
            var network = new LantaRelNetworkService();
            string name, ip, server; ushort id, reserved; uint attr, backup;
            // Saves the current configuration so the finally block can restore it. The IP address
            // and the reserved field are not passed back, because the setter takes neither of
            // them.
            network.CMNetworkGetLocalStationCfg(out name, out id, out ip, out reserved, out attr, out server, out backup);
            var previous = Tuple.Create(name, id, attr, server, backup);
            try
            {
                // Sets the name, station ID 7, attribute 3, server name and backup value 60. All
                // of them are expected to read back unchanged.
                Assert.True(network.CMNetworkSetLocalStationCfg("STN-NORTH", 7, 3, "server-north", 60).IsSuccessful);

                Assert.True(network.CMNetworkGetLocalStationCfg(out name, out id, out ip, out reserved, out attr, out server, out backup).IsSuccessful);
                Assert.Equal("STN-NORTH", name);
                Assert.Equal((ushort)7, id);
                Assert.Equal(3u, attr);
                Assert.Equal("server-north", server);
                Assert.Equal(60u, backup);

                ushort byName; string byId;
                // The new name and ID are expected to resolve to each other in both directions.
                Assert.True(network.CMNetworkGetStationIdByName(out byName, "STN-NORTH").IsSuccessful);
                Assert.Equal((ushort)7, byName);
                Assert.True(network.CMNetworkGetStationNameById(7, out byId).IsSuccessful);
                Assert.Equal("STN-NORTH", byId);
            }
            finally
            {
                network.CMNetworkSetLocalStationCfg(previous.Item1, previous.Item2, previous.Item3, previous.Item4, previous.Item5);
            }
        }

        [Fact]
        public void AuditTrailEntryIsLoggedForTheUser()
        {
            var general = new LantaRelGeneralService();
            var log = new CMATLog { ActionType = CMATActionType.TAG_ASSIGN_ACTION, SourceName = "web" };
            log.TagInfo.TagName = "Plant.Boiler.Setpoint";
            log.TagInfo.TagValue = 55;

            Assert.True(general.CMAuditTrailLog("alice", log).IsSuccessful);
            // Reads the shared audit trail while holding native_functions.SyncRoot, and takes the
            // latest entry logged for alice.
            lock (native_functions.SyncRoot)
            {
                var entry = native_functions.AuditTrail.Last(e => e.Item2 == "alice");
                // The trail is expected to store the same CMATLog instance that was passed in, not
                // a copy.
                Assert.Same(log, entry.Item3);
            }
        }

        /// <summary>The view's side of the duplex channel, as WCF hands it to the service.</summary>
        private class CallbackChannel : DuplexChannel, ICmCallback
        {
            /// <summary>
            /// A thread-safe queue that gathers messages the services deliver, so the test thread
            /// can wait for them.
            /// </summary>
            public readonly BlockingCollection<CmMsg> Messages = new BlockingCollection<CmMsg>();

            /// <summary>
            /// The ICmCallback method the services call to deliver each message.
            /// </summary>
            public void GetMessage(CmMsg message) { Messages.Add(message); }

            public CmMsgAlert Next()
            {
                CmMsg message;
                // Fails the test if no message arrives within Wait, then asserts that the message
                // is an alarm message and returns it as CmMsgAlert.
                Assert.True(Messages.TryTake(out message, Wait), "no message reached the callback");
                return Assert.IsType<CmMsgAlert>(message);
            }

        }
    }
}
