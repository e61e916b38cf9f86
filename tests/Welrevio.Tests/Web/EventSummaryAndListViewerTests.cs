/*
 * Tests that the Event Summary acknowledges alarms, stores comments and re-validates users, and
 * that the List Viewer writes tag values. Each test first starts alarms or defines tags directly
 * on the runtime (LantaRel*Service and native_functions) in this domain. OverCMRuntime then opens
 * the six CM runtime services on http hosts and runs a WebAppsRunner method in a separate
 * application domain. Each runner method calls SignIn first, so the apps reach the runtime through
 * these hosts and act as web_operator. Audited snapshots the audit trail's length under
 * native_functions.SyncRoot and returns only the entries added during the job, so entries from
 * earlier tests don't count.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Principal;
using System.ServiceModel;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Welrevio.Apps.Viewer.EventSummary.Models;
using Welrevio.Apps.Viewer.EventSummary.Services;
using Welrevio.Apps.Viewer.ListViewer.Controllers;
using Welrevio.Apps.Viewer.ListViewer.Services;
using Welrevio.BO;
using Welrevio.BO.Apps.EventSummary;
using Welrevio.BO.CMDefinitions;
using Welrevio.BO.Interfaces;
using Welrevio.BO.Util;
using Welrevio.CGPlugins.EventViewer;
using Welrevio.LANTAREL;
using Xunit;
using ZalmeTor;

namespace Welrevio.Tests.Web
{
    /// <summary>
    /// The Event Summary (008) and the List Viewer (031) in the web apps' domain, reaching the CM runtime
    /// services (003) through ServiceConnection over http; the services run over the runtime stand-in here.
    /// </summary>
    public partial class WebAppsTests
    {
        /// <summary>
        /// The signed-in name: assertions expect it as acknowledger, audit author and comment
        /// prefix, and the re-validation test registers it as a runtime user.
        /// </summary>
        private const string User = "web_operator";

        public partial class WebAppsRunner
        {
            /// <summary>Connects the apps to the CM runtime services and signs the user in.</summary>
            private static void SignIn(Uri[] runtime)
            {
                // One connection per runtime contract; the app services in this domain call the
                // runtime through these, so SignIn has to run before any ServiceEventSummary or
                // ServiceListViewer call.
                Connect<ILantaRelAlarmService>(runtime);
                Connect<ILantaRelConfigService>(runtime);
                Connect<ILantaRelGeneralService>(runtime);
                Connect<ILantaRelNetworkService>(runtime);
                Connect<ILantaRelSecurityService>(runtime);
                Connect<ILantaRelTagService>(runtime);
                // A hand-built request with no file name and an empty query; TextWriter.Null
                // discards whatever the response writes.
                HttpContext.Current = new HttpContext(new HttpRequest(string.Empty, "http://localhost/", string.Empty), new HttpResponse(TextWriter.Null));
                // A GenericPrincipal with null roles; this name is the one the runtime records, as
                // the "acked by web_operator" assertions show.
                HttpContext.Current.User = new GenericPrincipal(new GenericIdentity(User), null);
            }

            private static void Connect<TContract>(Uri[] runtime)
            {
                // Picks the one runtime address whose path is "/" plus the contract's type name,
                // e.g. "/ILantaRelTagService"; Single throws when no address or several addresses
                // match.
                HttpHost.Connect<TContract>(runtime.Single(address => address.AbsolutePath == "/" + typeof(TContract).Name));
            }

            /// <summary>The password as the acknowledge dialog sends it, encrypted with the runtime's public key.</summary>
            private static string Encrypted(string password)
            {
                // Item1 and Item2 are read as the base64 modulus and exponent of the runtime's RSA
                // key.
                Tuple<string, string> key = ServiceEventSummary.GetManager().PublicKeyGet();
                using (var rsa = new RSACryptoServiceProvider())
                {
                    rsa.ImportParameters(new RSAParameters { Modulus = Convert.FromBase64String(key.Item1), Exponent = Convert.FromBase64String(key.Item2) });
                    // false selects PKCS#1 v1.5 padding instead of OAEP; the UTF-8 password bytes
                    // are encrypted and returned as base64.
                    return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(password), false));
                }
            }

            public bool AcknowledgeSelected(Uri[] runtime, string[] rows)
            {
                SignIn(runtime);
                // AcknowledgeSelected reads the widget's configuration from the core service (SQL Server)
                // and hands it to Acknowledge
                var configure = EventSummaryConfigure.CreateNewWithDefaultValues(5);
                // The freshly built configuration replaces the one the widget would read, with
                // acknowledging allowed.
                configure.AllowAcknowledgeAlarm = true;
                // Acknowledge is a non-public instance method, so it is invoked by reflection. Its
                // arguments are the configuration, the ack type, the parsed rows (a lazy
                // sequence), a token (empty here) and one more empty string.
                var result = (ResultInfo)typeof(ServiceEventSummary).GetMethod("Acknowledge", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ServiceEventSummary.GetManager(),
                    new object[] { configure, AcknowledgeType.CM_ACK_ALERT, rows.Select(VfiLrmFlatMetaColumns.Parse), string.Empty, string.Empty });
                return result.IsSuccessful;
            }

            public string[] CommentWrittenAndRead(Uri[] runtime, string row, string comment)
            {
                SignIn(runtime);
                VfiLrmFlatMetaColumns alarm = VfiLrmFlatMetaColumns.Parse(row);
                // The first element is what CommentPersist returns and the second what CommentGet
                // reads back for the same alarm, so the test can compare the stored text with the
                // returned text.
                return new[] { ServiceEventSummary.GetManager().CommentPersist(alarm, comment), ServiceEventSummary.GetManager().CommentGet(alarm) };
            }

            /// <summary>Re-signs in with each password, then acknowledges the row with the given token and with the last token issued.</summary>
            public string[] ReValidateUserAndAcknowledge(Uri[] runtime, string wrongPassword, string password, string row, string token)
            {
                SignIn(runtime);
                // Turns a refusal into its message key. Through reflection the MaestroException
                // arrives wrapped in a TargetInvocationException, so its inner exception is cast.
                // Any other exception still propagates and fails the test.
                Func<Func<string>, string> refusal = job =>
                {
                    try { return job(); }
                    catch (TargetInvocationException e) { return ((MaestroException)e.InnerException).MessageKey; }
                    catch (MaestroException e) { return e.MessageKey; }
                };
                var configure = EventSummaryConfigure.CreateNewWithDefaultValues(5);
                MethodInfo acknowledge = typeof(ServiceEventSummary).GetMethod("Acknowledge", BindingFlags.NonPublic | BindingFlags.Instance);
                // Passes the token as Acknowledge's fourth argument and maps the ResultInfo to
                // "acknowledged" or "failed".
                Func<string, string> acknowledgeWith = t => ((ResultInfo)acknowledge.Invoke(ServiceEventSummary.GetManager(),
                    new object[] { configure, AcknowledgeType.CM_ACK_ALERT, new[] { VfiLrmFlatMetaColumns.Parse(row) }, t, string.Empty })).IsSuccessful ? "acknowledged" : "failed";
                // Order matters. A wrong password should be refused (PASSWORD_CHECK_FAILED), and a
                // token the runtime never issued should not acknowledge
                // (YOU_ARE_REQUIRED_TO_SIGN_IN). Only the token ReValidateUser returns for the
                // right password should acknowledge; that call also issues the last token.
                return new[] {
                    refusal(() => ServiceEventSummary.GetManager().ReValidateUser(User, Encrypted(wrongPassword))),
                    refusal(() => acknowledgeWith(token)),
                    refusal(() => acknowledgeWith(ServiceEventSummary.GetManager().ReValidateUser(User, Encrypted(password)))),
                };
            }

            /// <summary>Asks the controller for a write by GET, then writes each value through the List Viewer's service.</summary>
            public string[] PutTagValueFromString(Uri[] runtime, uint tag, string[] values)
            {
                SignIn(runtime);
                // A query-string request with tagId and value=7, carrying the signed-in user; no
                // HTTP method is set, so it goes as a GET.
                var byGet = new HttpContextWrapper(new HttpContext(new HttpRequest(string.Empty, "http://localhost/", "tagId=" + tag + "&value=7"), new HttpResponse(TextWriter.Null)) { User = HttpContext.Current.User });
                // InvokeAction returns false when no action method of that name accepts the
                // request. The test expects that for GET, so the value 7 never reaches the tag.
                string get = new ControllerActionInvoker().InvokeAction(new ControllerContext(byGet, new RouteData { Values = { { "controller", "AppsListViewer" } } }, new AppsListViewerController()), "PutTagValueFromString") ? "written by GET" : "no action for GET";
                return new[] { get }.Concat(values.Select(value =>
                {
                    try
                    {
                        // Writes each value in turn; a refused value does not stop the later ones.
                        ServiceListViewer.GetManager().PutTagValueFromString(tag, value);
                        return "written";
                    }
                    catch (MaestroException e)
                    {
                        // The key and its parameters joined with spaces, e.g. "150" against limits
                        // 0 and 100 gives "NUMERIC_VALUE_BETWEEN_X_AND_Y 0 100".
                        return e.MessageKey + " " + string.Join(" ", e.Params);
                    }
                })).ToArray();
            }
        }

        /// <summary>Serves the CM runtime services over the runtime stand-in of this domain to the web apps in theirs.</summary>
        private static T OverCMRuntime<T>(Func<WebAppsRunner, Uri[], T> job)
        {
            // The hosts live in this domain, over the same runtime the test set up, while the web
            // apps run in the other domain and call them over http.
            ServiceHost[] hosts =
            {
                HttpHost.Open<ILantaRelAlarmService>(typeof(LantaRelAlarmService)),
                HttpHost.Open<ILantaRelConfigService>(typeof(LantaRelConfigService)),
                HttpHost.Open<ILantaRelGeneralService>(typeof(LantaRelGeneralService)),
                HttpHost.Open<ILantaRelNetworkService>(typeof(LantaRelNetworkService)),
                HttpHost.Open<ILantaRelSecurityService>(typeof(LantaRelSecurityService)),
                HttpHost.Open<ILantaRelTagService>(typeof(LantaRelTagService)),
            };
            try
            {
                // Only the first base address of each host is passed on; SignIn matches them to
                // contracts by path.
                Uri[] runtime = hosts.Select(host => host.BaseAddresses[0]).ToArray();
                return InOwnDomain(r => job(r, runtime));
            }
            finally
            {
                // Closed in finally so that a failing job does not leave the ports held for later
                // tests.
                foreach (ServiceHost host in hosts)
                    host.Close();
            }
        }

        /// <summary>An alarm row as the event summary grid posts it.</summary>
        private static string Row(uint alarmId)
        {
            // EventId carries the alarm id and Station the local station's name; the other columns
            // are empty or false.
            return BOUtil.Serialize(new Dictionary<string, string>
            {
                { "EventId", alarmId.ToString() }, { "IsOnlineOrOffline", "1" }, { "Station", native_functions.LocalStation.Name },
                { "CommentId", "" }, { "StartTime", "" }, { "AckTime", "" }, { "Zone", "" }, { "Family", "" }, { "Text", "" },
                { "RequiresSignIn", "false" }, { "RequiresComment", "false" }, { "RequiresClass", "false" },
                { "ResponseClassIsSet", "false" }, { "ResponseClass", "0" },
            });
        }

        private static uint StartAlarm(string text)
        {
            uint id;
            // Started straight on the alarm service in this domain, before the web apps exist; the
            // out id is what Row puts into EventId.
            new LantaRelAlarmService().CMStartAlarm(new CmStartAlarm { Family = "WebApps", Text = text }, out id);
            return id;
        }

        private static string AlarmState(uint alarmId)
        {
            CmAlertShort alert;
            new LantaRelAlarmService().CMGetAlertShort(alarmId, out alert);
            // E.g. "Pump overload: acked by web_operator", or "Filter clogged: not acked" when the
            // alert is not acknowledged.
            return alert.m_szText + (alert.m_Attr.Acked ? ": acked by " + alert.m_szAckId : ": not acked");
        }

        /// <summary>The entries the job adds to the runtime's audit trail.</summary>
        private static string[] Audited(Action job)
        {
            // The count is taken under the same lock the runtime uses, so entries written
            // concurrently are not miscounted.
            int start;
            lock (native_functions.SyncRoot)
                start = native_functions.AuditTrail.Count;
            job();
            lock (native_functions.SyncRoot)
            {
                // Formats each entry as user, action type, then Info1 when the entry has no tag
                // info. Otherwise it adds tag name, previous and new value, formatted with the
                // invariant culture so 42.5 keeps its dot, e.g. "web_operator TAG_ASSIGN_ACTION
                // ListViewer.Boiler.Setpoint 0 -> 42.5".
                return native_functions.AuditTrail.Skip(start).Select(e => e.Item2 + " " + e.Item3.ActionType + " " + (e.Item3.TagInfo == null ? e.Item3.CommonInfo.Info1
                    : string.Format(CultureInfo.InvariantCulture, "{0} {1} -> {2}", e.Item3.TagInfo.TagName, e.Item3.TagInfo.PreviousTagValue, e.Item3.TagInfo.TagValue))).ToArray();
            }
        }

        [Fact]
        public void EventSummary_AcknowledgeSelected_AcknowledgesTheSelectedAlarmsAsTheUserWithAnAuditEntryEach()
        {
            // Three alarms, of which only the first two are selected; the third checks that
            // unselected alarms stay unacknowledged.
            uint overload = StartAlarm("Pump overload"), dryRun = StartAlarm("Pump dry run"), clogged = StartAlarm("Filter clogged");
            bool acknowledged = false;

            string[] audit = Audited(() => acknowledged = OverCMRuntime((r, runtime) => r.AcknowledgeSelected(runtime, new[] { Row(overload), Row(dryRun) })));

            Assert.True(acknowledged);
            Assert.Equal(new[] { "Pump overload: acked by web_operator", "Pump dry run: acked by web_operator", "Filter clogged: not acked" },
                new[] { overload, dryRun, clogged }.Select(AlarmState));
            // One audit entry per acknowledged alarm, in the order the rows were selected, and
            // none for the unselected one.
            Assert.Equal(new[] { "web_operator ACK_ALARM_ACTION Pump overload", "web_operator ACK_ALARM_ACTION Pump dry run" }, audit);
        }

        [Fact]
        public void EventSummary_CommentWritten_IsReadBack()
        {
            uint alarm = StartAlarm("Chiller pressure high");

            string[] result = OverCMRuntime((r, runtime) => r.CommentWrittenAndRead(runtime, Row(alarm), "valve checked"));

            // Both the returned and the read-back comment carry the user prefix.
            Assert.Equal(new[] { "web_operator: valve checked", "web_operator: valve checked" }, result);
        }

        [Fact]
        public void EventSummary_ReValidateUser_RefusesAWrongPassword_AndOnlyTheTokenOfTheUsersOwnAcknowledgesAnAlarmRequiringSignIn()
        {
            // Registers the user with a password in the runtime for ReValidateUser to check; the
            // finally block removes it again so other tests see no such user.
            lock (native_functions.SyncRoot)
                native_functions.Users[User] = new CmRuntimeUser { Name = User, Password = "s3cret" };
            uint alarm;
            // ForceSignIn on the alert's extended attributes makes this alarm require a sign-in
            // before acknowledging.
            new LantaRelAlarmService().CMStartAlarm(new CmStartAlarm { Family = "WebApps", Text = "Door forced", AlertEx = new CmAlert2 { AttrEx = new CmAlertAtt2 { ForceSignIn = true } } }, out alarm);
            try
            {
                string[] result = OverCMRuntime((r, runtime) => r.ReValidateUserAndAcknowledge(runtime, "wrong", "s3cret", Row(alarm), "validated-session"));

                Assert.Equal(new[] { "PASSWORD_CHECK_FAILED", "YOU_ARE_REQUIRED_TO_SIGN_IN", "acknowledged" }, result);
                Assert.Equal("Door forced: acked by web_operator", AlarmState(alarm));
            }
            finally
            {
                lock (native_functions.SyncRoot)
                    native_functions.Users.Remove(User);
            }
        }

        [Fact]
        public void ListViewer_PutTagValueFromString_IsNoActionForGet_AndWritesTheValueWithAnAuditEntry_AndRefusesOneOutsideTheLimits()
        {
            // The expected refusal "NUMERIC_VALUE_BETWEEN_X_AND_Y 0 100" shows the tag's limits
            // are 0 and 100.
            CmRuntimeTag tag = native_functions.DefineTag("ListViewer.Boiler.Setpoint", native_functions.LocalStation.Id, 1, 0, 100);
            string[] result = null;

            string[] audit = Audited(() => result = OverCMRuntime((r, runtime) => r.PutTagValueFromString(runtime, tag.Id, new[] { "42.5", "150" })));

            Assert.Equal(new[] { "no action for GET", "written", "NUMERIC_VALUE_BETWEEN_X_AND_Y 0 100" }, result);
            double value; uint seconds; ushort mili;
            // Reads the value back from the runtime in this domain to confirm that 42.5 was stored
            // and that the refused 150 did not overwrite it.
            new LantaRelTagService().CMGetGateVal(0, tag.Id, out value, out seconds, out mili);
            Assert.Equal(42.5, value);
            // A single entry: neither the GET attempt nor the refused 150 adds one, and the
            // previous value is 0.
            Assert.Equal(new[] { "web_operator TAG_ASSIGN_ACTION ListViewer.Boiler.Setpoint 0 -> 42.5" }, audit);
        }
    }
}
