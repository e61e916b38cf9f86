/*
 * End-to-end tests of CMService over HTTP. A fixture hosts the service in-process on a free
 * localhost port with a basicHttpBinding, registers a runtime user with three permissions in
 * native_functions, and exposes one channel factory that every test in the class shares. Each test
 * opens a channel and logs on, sending the password RSA-encrypted under the server's public key.
 * It then makes its calls inside an operation scope that adds a CMSessionID header built from the
 * session ID and the user name. Tests that rely on runtime folders or environment values set those
 * up first. The last test drives DriverManager against a local HttpListener that sends one JSON
 * reply.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Threading;
using CMServices;
using Welrevio.BLL;
using Welrevio.BO.Network;
using Welrevio.BO.Security;
using Welrevio.BO.Session;
using Welrevio.CMAbstractionLayer;
using Welrevio.LANTAREL;
using Xunit;

namespace Welrevio.Tests.CMService
{
    /// <summary>CMService hosted as 001's Main hosts it: a ServiceHost with a basicHttpBinding endpoint on this machine.</summary>
    public class CMServiceHostFixture : IDisposable
    {
        /// <summary>
        /// Credentials of the runtime user the fixture registers. Logon sends this password
        /// encrypted, and the session header pairs the session ID with this name.
        /// </summary>
        public const string UserName = "cmsvc_operator";
        public const string Password = "cmsvc-pw";

        public ServiceHost Host { get; private set; }
        public ChannelFactory<ICMService> Factory { get; private set; }

        public CMServiceHostFixture()
        {
            // The registry receives its log and its session manager before the host opens, so both
            // are in place for the first call the service handles.
            Welrevio.CMAbstractionLayer.ServiceRegistryAL.GetInstance().SetLogInstance(Welrevio.Log.GetInstance());
            Welrevio.CMAbstractionLayer.ServiceRegistryAL.GetInstance().SetSessionManager(Welrevio.BLL.SessionManager.GetManager());

            // native_functions is shared state, so the user table is changed only under its
            // SyncRoot lock.
            lock (native_functions.SyncRoot)
            {
                var user = new CmRuntimeUser { Id = 4711, Name = UserName, Password = Password };
                // Only these three permissions are granted.
                // DemandPermissionRefusesMissingPermission relies on PlcObjectExport being absent.
                user.Permissions.Add("PlcObjectView");
                user.Permissions.Add("TagFiltersView");
                user.Permissions.Add("ShowEventViewer");
                native_functions.Users[UserName] = user;
            }

            // The port comes from HttpHost.FreePort, and the service answers at /CMService on it.
            var address = new Uri(string.Format("http://localhost:{0}/CMService", HttpHost.FreePort()));
            Host = new ServiceHost(typeof(CMServices.CMService), address);
            Host.AddServiceEndpoint(typeof(ICMService), new BasicHttpBinding(), "");
            Host.Open();
            // The client raises MaxReceivedMessageSize to 1 << 20 = 1,048,576 bytes, above the
            // binding's default of 65,536, so that larger replies such as the tag batches are
            // accepted.
            Factory = new ChannelFactory<ICMService>(new BasicHttpBinding() { MaxReceivedMessageSize = 1 << 20 }, new EndpointAddress(address));
        }

        public void Dispose()
        {
            // The factory is closed before the host.
            Factory.Close();
            Host.Close();
        }
    }

    public class CMServiceTests : IClassFixture<CMServiceHostFixture>
    {
        private readonly CMServiceHostFixture _fixture;

        public CMServiceTests(CMServiceHostFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>
        /// Fetches the server's public key (a base64 modulus and exponent) and encrypts the UTF-8
        /// password with PKCS#1 v1.5 padding, since fOAEP is false. It returns the ciphertext as
        /// base64, the form Logon expects.
        /// </summary>
        private string Encrypt(ICMService client, string password)
        {
            PublicRsaKey key = client.GetPublicRsaKeys();
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.ImportParameters(new RSAParameters { Modulus = Convert.FromBase64String(key.Modulus), Exponent = Convert.FromBase64String(key.Exponent) });
                return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(password), false));
            }
        }

        private Session Logon(ICMService client)
        {
            return client.Logon(CMServiceHostFixture.UserName, Encrypt(client, CMServiceHostFixture.Password));
        }

        /// <summary>Runs the call with the CMSessionID header the list viewer sends.</summary>
        private T WithHeader<T>(ICMService client, string value, Func<T> call)
        {
            // The scope attaches the header to the next outgoing message on this channel. The call
            // must run inside the scope, which is why it is passed in as a delegate.
            using (new OperationContextScope((IContextChannel)client))
            {
                OperationContext.Current.OutgoingMessageHeaders.Add(new MessageHeader<string>(value).GetUntypedHeader(Const.CMSessionID, "ns"));
                return call();
            }
        }

        private static string HeaderOf(Session session)
        {
            // The header value has the form "<sessionID>:<userName>".
            return string.Format("{0}:{1}", session.SessionID, CMServiceHostFixture.UserName);
        }

        private static string RuntimeFolder(string name)
        {
            string path = string.Empty, sufix = string.Empty;
            // Asks the native layer for the folder registered under this name and creates it if it
            // is missing, since the tests write files there.
            native_functions.CMGetPathByName(CMAPI.Instance.Hook, name, ref path, ref sufix);
            Directory.CreateDirectory(path);
            return path;
        }

        [Fact]
        public void LogonThenCallWithSessionHeader()
        {
            ICMService client = _fixture.Factory.CreateChannel();
            // A wrong password comes back as a FaultException rather than as a session.
            Assert.Throws<FaultException>(() => client.Logon(CMServiceHostFixture.UserName, Encrypt(client, "wrong")));

            Session session = Logon(client);
            Assert.NotEqual(Guid.Empty, session.SessionID);
            // With a valid header GetLogFlag answers, here with LogFlag.Nothing.
            Assert.Equal(Welrevio.LogFlag.Nothing, WithHeader(client, HeaderOf(session), () => client.GetLogFlag()));
        }

        [Fact]
        public void OperationWithoutValidSessionIsRefused()
        {
            ICMService client = _fixture.Factory.CreateChannel();
            // The call faults without a header, and also with a header whose session part is not a
            // session ID.
            Assert.Throws<FaultException>(() => client.GetLogFlag());
            Assert.Throws<FaultException>(() => WithHeader(client, "not-a-session:" + CMServiceHostFixture.UserName, () => client.GetLogFlag()));
        }

        [Fact]
        public void DemandPermissionRefusesMissingPermission()
        {
            ICMService client = _fixture.Factory.CreateChannel();
            string header = HeaderOf(Logon(client));
            // PlcObjectView was granted, so this call returns; PlcObjectExport was not, so that
            // call faults. The lambdas return 0 only to fit WithHeader's Func<T>.
            WithHeader(client, header, () => { client.DemandPermission(Permission.PlcObjectView); return 0; });
            Assert.Throws<FaultException>(() => WithHeader(client, header, () => { client.DemandPermission(Permission.PlcObjectExport); return 0; }));
        }

        [Fact]
        public void TagsArePagedInAscendingIdBatches()
        {
            const string prefix = "CMSVC_PAGE_";
            // Defines 1200 tags with zero-padded names on the local station. Their IDs are
            // expected back in this same order.
            var defined = Enumerable.Range(0, 1200).Select(i => native_functions.DefineTag(prefix + i.ToString("0000"), native_functions.LocalStation.Id, 1, 0, 100).Id).ToList();

            ICMService client = _fixture.Factory.CreateChannel();
            string header = HeaderOf(Logon(client));
            var seen = new System.Collections.Generic.List<Welrevio.BO.PlcObject.PlcObjectFilter>();
            while (true)
            {
                // seen.Count is the offset of the next batch, which holds at most 250 items, and
                // paging stops at the first empty batch. The 1200 tags alone need at least five
                // calls.
                var batch = WithHeader(client, header, () => client.GetAvailableFilters(0, false, false, true, false, seen.Count, 250));
                if (batch.Count == 0)
                    break;
                Assert.True(batch.Count <= 250);
                seen.AddRange(batch);
            }

            var mine = seen.Where(f => f.Name.StartsWith(prefix)).ToList();
            // The prefixed tags come back in definition order, and the Distinct count shows that
            // no ID repeats across pages.
            Assert.Equal(defined, mine.Select(f => (uint)f.ID).ToList());
            Assert.Equal(seen.Count, seen.Select(f => f.ID).Distinct().Count());
        }

        [Fact]
        public void ProjectNameIsTheCmpFileOfTheProjectFolder()
        {
            ICMService client = _fixture.Factory.CreateChannel();
            string header = HeaderOf(Logon(client));
            string project = RuntimeFolder("PROJECT");
            // Existing .cmp files are deleted so that the first call sees none.
            foreach (string file in Directory.GetFiles(project, "*.cmp"))
                File.Delete(file);

            // With no .cmp file the service answers "No project name". Once a .cmp file exists,
            // the answer is its file name without the extension.
            Assert.Equal("No project name", WithHeader(client, header, () => client.GetProjectName()));
            File.WriteAllText(Path.Combine(project, "Plant North.cmp"), string.Empty);
            Assert.Equal("Plant North", WithHeader(client, header, () => client.GetProjectName()));
        }

        [Fact]
        public void EventListNamesTheAnnFiles()
        {
            ICMService client = _fixture.Factory.CreateChannel();
            string header = HeaderOf(Logon(client));
            string events = RuntimeFolder("SYSTEM_PATH_EVENTS");
            // The folder is emptied so that only the three files written below are present.
            foreach (string file in Directory.GetFiles(events))
                File.Delete(file);
            File.WriteAllText(Path.Combine(events, "Boiler.ann"), string.Empty);
            File.WriteAllText(Path.Combine(events, "Chiller.v2.ann"), string.Empty);
            File.WriteAllText(Path.Combine(events, "Notes.txt"), string.Empty);

            // Only .ann files are listed, each named without its last extension: "Chiller.v2.ann"
            // gives "Chiller.v2" and Notes.txt is left out. The names are sorted because the list
            // order is not part of the check.
            var names = WithHeader(client, header, () => client.GetEventList()).Select(e => e.Name).OrderBy(n => n).ToList();
            Assert.Equal(new[] { "Boiler", "Chiller.v2" }, names);
        }

        [Fact]
        public void WebRootIsTheRuntimeVariable()
        {
            // The runtime variable is set under the shared lock before the service reads it.
            lock (native_functions.SyncRoot)
                native_functions.EnvironmentValues["WEB_ROOT_DIRECTORY"] = "plantweb";
            ICMService client = _fixture.Factory.CreateChannel();
            string header = HeaderOf(Logon(client));

            Assert.Equal("plantweb", WithHeader(client, header, () => client.GetWebRoot()));
        }

        [Fact]
        public void ShutdownSetsTheSyncEvent()
        {
            var evt = new ManualResetEvent(false);
            // Shutdown is expected to signal this event; the wait allows up to five seconds.
            CMAPI.Instance.SetSyncEvent(evt);
            ICMService client = _fixture.Factory.CreateChannel();
            string header = HeaderOf(Logon(client));

            WithHeader(client, header, () => { client.Shutdown(); return 0; });
            Assert.True(evt.WaitOne(TimeSpan.FromSeconds(5)));
        }

        [Fact]
        public void TagStatusOfTheAnsweringStationsIsKeptWhenAnotherStationFails()
        {
            int port = HttpHost.FreePort();
            var api = new HttpListener();
            api.Prefixes.Add("http://localhost:" + port + "/");
            api.Start();
            // The listener answers a single request, with an OK status for tag 7. Any later
            // request gets no reply.
            api.BeginGetContext(ar =>
            {
                var context = api.EndGetContext(ar);
                byte[] reply = Encoding.UTF8.GetBytes("{\"Status\":\"OK\",\"tagStatus\":[{\"TagId\":7,\"StatusFlags\":[false,false,false,false]}]}");
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }, null);
            try
            {
                // station 1 is not in the station list; station 2 answers for its tag 7
                var stations = new List<Station> { new Station { Number = 2, IPAddress = "localhost:" + port } };
                // Pairs of station number and tag ID: tag 5 on station 1 and tag 7 on station 2.
                var tags = new List<KeyValuePair<int, int>> { new KeyValuePair<int, int>(1, 5), new KeyValuePair<int, int>(2, 7) };

                // Station 1 has no entry in the station list, yet the result still holds the
                // status read from station 2.
                var status = DriverManager.GetManager().ReadTagStatus(null, stations, tags);

                // Keys combine station and tag as (station << 16) | tag, so (2 << 16) | 7 =
                // 131079. That is the only key; station 1's tag 5 has none.
                Assert.Equal(new[] { (2L << 16) | 7 }, status.Keys);
            }
            finally
            {
                api.Close();
            }
        }
    }
}
