/*
 * Tests of the web framework in separate application domains, plus two direct tests: route
 * registration, the BACnet object read, clearing of cached lists, dashboard layout HTML and the
 * web host's refusal without a licence. Request and Context are minimal HttpRequestBase and
 * HttpContextBase subclasses that give routing and controllers just the members they read.
 * InOwnDomain creates a domain with this domain's setup plus the application path data that
 * System.Web needs. It builds a WebAppsRunner there, reached by proxy since it is a
 * MarshalByRefObject, runs the job and unloads the domain in finally. Runner methods return
 * strings and numbers, which cross back by value.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Principal;
using System.Web;
using System.Web.Caching;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.Script.Serialization;
using Welrevio.Apps.Core.Infrastructure;
using Welrevio.Apps.Viewer.BACnet.Controllers;
using Welrevio.BO;
using Welrevio.BO.Interfaces;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.UI.Grid;
using Welrevio.BO.Util;
using Welrevio.Tests.BLL;
using Welrevio.Web.Framework;
using Xunit;

namespace Welrevio.Tests.Web
{
    public partial class WebAppsTests
    {
        /// <summary>
        /// Always reports POST with an empty form and no path info; the ContentType setter ignores
        /// its value.
        /// </summary>
        public class Request : HttpRequestBase
        {
            private readonly string _path;
            private readonly string _contentType;
            public Request(string path, string contentType) { _path = path; _contentType = contentType; }
            public override string AppRelativeCurrentExecutionFilePath { get { return _path; } }
            public override string PathInfo { get { return string.Empty; } }
            public override string ContentType { get { return _contentType; } set { } }
            public override NameValueCollection Form { get { return new NameValueCollection(); } }
            public override string HttpMethod { get { return "POST"; } }
        }

        /// <summary>
        /// Only Request is overridden; other HttpContextBase members keep their base behaviour,
        /// which throws NotImplementedException.
        /// </summary>
        public class Context : HttpContextBase
        {
            private readonly HttpRequestBase _request;
            public Context(HttpRequestBase request) { _request = request; }
            public override HttpRequestBase Request { get { return _request; } }
        }

        /// <summary>
        /// CallerFilePath supplies this source file's compile-time path; the loop walks up from its
        /// folder to the first one holding Welrevio.slnx.
        /// </summary>
        private static string RepositoryRoot([System.Runtime.CompilerServices.CallerFilePath] string sourceFile = "")
        {
            var dir = new DirectoryInfo(Path.GetDirectoryName(sourceFile));
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "Welrevio.slnx")))
                dir = dir.Parent;
            return dir.FullName;
        }

        // Runs the web apps in an application domain of their own: once MVC or a page has started, a
        // domain's configuration is System.Web's, which outside a web host has no app settings, while
        // the other tests read theirs from App.config.
        public partial class WebAppsRunner : MarshalByRefObject
        {
            public string[] RouteOf(string path)
            {
                // Initializing the engine fills RouteTable.Routes with the apps' routes, which the
                // lookup below relies on.
                EngineContext.InitializeMEF(false);
                RouteData route = RouteTable.Routes.GetRouteData(new Context(new Request(path, null)));
                // Controller, action and id, followed by any incompatible app names. E.g.
                // "~/App/BACnet/Object/65537" gives AppsBACnet, Object and 65537, and the test
                // expects nothing after them.
                return new[] { (string)route.Values["controller"], (string)route.Values["action"], (string)route.Values["id"] }
                    .Concat(EngineContext.Current.IncompatibleApps).ToArray();
            }

            /// <summary>The object as the signed-in user (none: an anonymous request) reads it, or the refusal.</summary>
            public string BACnetObjectAsJson(string devicesFile, int tagId, string user)
            {
                // BACnetWS reads its address setting on first use, before the controller starts System.Web.
                Welrevio.Apps.Viewer.BACnet.Services.BACnetWS.GetManager();
                var url = new Uri(System.Configuration.ConfigurationManager.AppSettings["BACnetApiUrl"]);
                // GetLeftPart(Authority) keeps scheme, host and port, so the API server listens
                // where the setting points and serves the given devices file.
                var api = new BACnetAPI.BACnetApiServer(url.GetLeftPart(UriPartial.Authority) + "/", devicesFile);
                api.Start();
                try
                {
                    // A null user becomes an empty identity name, which GenericIdentity treats as
                    // not authenticated.
                    HttpContext.Current = new HttpContext(new HttpRequest(string.Empty, "http://localhost/", string.Empty), new HttpResponse(TextWriter.Null))
                        { User = new GenericPrincipal(new GenericIdentity(user ?? string.Empty), null) };
                    var controller = new AppsBACnetController();
                    controller.ControllerContext = new ControllerContext(new Context(new Request("~/App/BACnet/Object/" + tagId, "application/json")), new RouteData(), controller);
                    // The action returns a JsonResult, and its Data is serialized to a string so
                    // it can cross back to the test's domain.
                    var result = (JsonResult)controller.Object(tagId);
                    return new JavaScriptSerializer().Serialize(result.Data);
                }
                catch (Welrevio.BO.Security.NotLoggedOnException e)
                {
                    // An anonymous request ends here; the test expects the message "Not logged
                    // on".
                    return e.Message;
                }
                finally
                {
                    // Stopped in finally so the API server's port is released when the read fails
                    // too.
                    api.Stop();
                }
            }
        }

        public partial class WebAppsRunner
        {
            /// <summary>How often the web framework asked the core service for each type's list.</summary>
            public int[] ReadsOfCachedListsAfterTheirTypesChange()
            {
                var reads = new Dictionary<CommonSystemTypesID, int>();
                // GetByFilters is intercepted: the second argument is the filter, whose type is
                // counted; the returned grid is empty.
                Singleton<ICoreService>.Instance = new FakeDao<ICoreService>()
                    .On("GetByFilters", a =>
                    {
                        var type = ((FilterBase)a[1]).CommonSystemTypesID.Value;
                        reads[type] = (reads.ContainsKey(type) ? reads[type] : 0) + 1;
                        return new GridResultInfo<EntityBase> { ResultArray = new List<EntityBase>() };
                    }).Instance;
                try
                {
                    Cache cache = HttpRuntime.Cache;
                    // a change before any request has built the lists
                    DataCacheManager.Clear(cache, (int)CommonSystemTypesID.PropertyDefinition);
                    var lists = new DataCacheManager(cache, new EnvironmentMaestro { Culture = new CultureInfo("en-US"), UserGuid = Guid.NewGuid(), LanguageId = 1 });
                    Action readAll = () => { var d = lists.PropertyDefinitions; var i = lists.Icons; var l = lists.Languages; var o = lists.GetObjectInstances(42); };
                    // The first read of all four lists, each from the core service.
                    readAll();

                    // as the pub/sub messages of changed definitions, icons, languages and instances clear them
                    foreach (var type in new[] { CommonSystemTypesID.PropertyDefinition, CommonSystemTypesID.Icon, CommonSystemTypesID.Language, CommonSystemTypesID.ObjectInstance })
                        DataCacheManager.Clear(cache, (int)type);
                    // Read again after the four clears; each list should come from the core
                    // service a second time, giving 2 per type.
                    readAll();

                    return new[] { CommonSystemTypesID.PropertyDefinition, CommonSystemTypesID.Icon, CommonSystemTypesID.Language, CommonSystemTypesID.ObjectInstance }
                        .Select(t => reads[t]).ToArray();
                }
                finally
                {
                    // Reset in finally so the fake does not outlive the job.
                    Singleton<ICoreService>.Instance = null;
                }
            }
        }

        public partial class WebAppsRunner
        {
            /// <summary>How many users, whose first requests came while other changes cleared the lists, a later change did not reach.</summary>
            public int UsersMissedByAChangeAfterConcurrentFirstRequests(int users)
            {
                // Incremented with Interlocked because the first requests below run in parallel.
                int reads = 0;
                Singleton<ICoreService>.Instance = new FakeDao<ICoreService>()
                    .On("GetByFilters", a => { System.Threading.Interlocked.Increment(ref reads); return new GridResultInfo<EntityBase> { ResultArray = new List<EntityBase>() }; }).Instance;
                try
                {
                    Cache cache = HttpRuntime.Cache;
                    Func<DataCacheManager> firstRequest = () => new DataCacheManager(cache, new EnvironmentMaestro { Culture = new CultureInfo("en-US"), UserGuid = Guid.NewGuid(), LanguageId = 1 });
                    var lists = new DataCacheManager[users];
                    lists[0] = firstRequest();
                    // a change of languages comes after every tenth first request
                    System.Threading.Tasks.Parallel.For(1, users, i =>
                    {
                        lists[i] = firstRequest();
                        // With 2000 users, i runs from 1 to 1999, so 199 language clears
                        // interleave with the first requests.
                        if (i % 10 == 0) DataCacheManager.Clear(cache, (int)CommonSystemTypesID.Language);
                    });

                    // Every user reads Icons once, then again after the single icon clear below.
                    foreach (var l in lists) { var i = l.Icons; }
                    DataCacheManager.Clear(cache, (int)CommonSystemTypesID.Icon);
                    foreach (var l in lists) { var i = l.Icons; }
                    // Zero when reads equals two per user, e.g. 4000 for 2000 users; any smaller
                    // count is the number of reads that a user did not make.
                    return 2 * users - reads;
                }
                finally
                {
                    Singleton<ICoreService>.Instance = null;
                }
            }
        }

        internal static T InOwnDomain<T>(Func<WebAppsRunner, T> run)
        {
            // The new domain copies this domain's setup, so it sees the same base directory and
            // assemblies.
            var domain = AppDomain.CreateDomain("WebApps", null, AppDomain.CurrentDomain.SetupInformation);
            // the application's folder and virtual path, which a web host gives its application's domain:
            // without them System.Web's configuration (read by WCF's http client too) throws
            domain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            domain.SetData(".appVPath", "/");
            try
            {
                // The runner is created inside the new domain; the call returns a proxy, so its
                // methods run there.
                var runner = (WebAppsRunner)domain.CreateInstanceAndUnwrap(typeof(WebAppsRunner).Assembly.FullName, typeof(WebAppsRunner).FullName);
                return run(runner);
            }
            finally
            {
                // Unloading discards the static state the web apps built there, such as routes,
                // HttpContext.Current and singletons.
                AppDomain.Unload(domain);
            }
        }

        [Fact]
        public void EngineRegistersTheAppsRoutes_BACnetObjectResolvesToItsController()
        {
            string[] route = InOwnDomain(r => r.RouteOf("~/App/BACnet/Object/65537"));

            Assert.Equal(new[] { "AppsBACnet", "Object", "65537" }, route.Take(3));
            Assert.Empty(route.Skip(3));
        }

        [Fact]
        public void BACnetObjectAsJson_ReadsTheTagsObjectFromTheStationsBACnetApi_ForASignedInUserOnly()
        {
            // The devices file under stubs/BACnetAPI is what the API server serves; the expected
            // device instance, name and value below come from it.
            string devices = Path.Combine(RepositoryRoot(), "stubs", "BACnetAPI", "devices.json");
            string json = InOwnDomain(r => r.BACnetObjectAsJson(devices, 1, "engineer"));

            Assert.Equal("Not logged on", InOwnDomain(r => r.BACnetObjectAsJson(devices, 1, null)));

            dynamic data = new JavaScriptSerializer().DeserializeObject(json);
            Assert.Equal(1001, data["objectForTag"]["device"]["instance"]);
            Assert.Equal("Supply air setpoint", data["objectForTag"]["object"]["name"]);
            var presentValue = ((object[])data["properties"]).Cast<dynamic>().Single(p => p["name"] == "PRESENT_VALUE");
            Assert.Equal(21.5m, Convert.ToDecimal(presentValue["value"]));
        }

        [Fact]
        public void CachedListsAreReadAgainAfterTheirTypesChange()
        {
            // each of the four lists read once before the changes and once after
            Assert.Equal(new[] { 2, 2, 2, 2 }, InOwnDomain(r => r.ReadsOfCachedListsAfterTheirTypesChange()));
            // and reach every user, also those whose first requests came while lists were cleared
            Assert.Equal(0, InOwnDomain(r => r.UsersMissedByAChangeAfterConcurrentFirstRequests(2000)));
        }

        [Fact]
        public void DashboardLayout_ContainersAreDrawnAtEightyPercentOfTheirPosition_OneWithoutAttributesAtZero()
        {
            var layout = new Welrevio.BO.Dashboards.DashboardLayout();
            layout.Containers.Add(new Welrevio.BO.Dashboards.DashboardLayoutContainer { ID = 1, Attributes = "top:10%;left:20%;width:50%;height:25%" });
            layout.Containers.Add(new Welrevio.BO.Dashboards.DashboardLayoutContainer { ID = 2, Attributes = "" });

            // With Attributes "top:10%;left:20%;width:50%;height:25%", each percentage is drawn as
            // 0.8 times that many pixels: width 40px, height 20px, margin-top 8px, margin-left
            // 16px.
            string html = Welrevio.Web.Framework.Helpers.MaestroHelpers.CustomLayoutBuilder(null, layout);

            Assert.Contains("width:40px; height:20px; background-color:#CECECE; border: 1px solid #5A5E6B; margin-top:8px; margin-left:16px;", html);
            // The container with empty Attributes gets zero for all four sizes.
            Assert.Contains("width:0px; height:0px; background-color:#CECECE; border: 1px solid #5A5E6B; margin-top:0px; margin-left:0px;", html);
        }

        [Fact]
        public void ProtectionModule_WithoutALicence_RefusesTheWebClient()
        {
            string root = RepositoryRoot();
            int port = HttpHost.FreePort();
            // Starts WebServer.exe under mono from starts/WebHost on a free port, with its output
            // redirected.
            var server = Process.Start(new ProcessStartInfo("mono", "bin/WebServer.exe " + port)
            {
                WorkingDirectory = Path.Combine(root, "starts", "WebHost"),
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            try
            {
                string page = null;
                // Polls up to 60 times and sleeps a second after each WebException, waiting about
                // a minute for the server to answer. If it never answers, page stays null and the
                // first Assert.Contains fails.
                for (int i = 0; i < 60 && page == null; i++)
                {
                    try { page = new WebClient().DownloadString("http://localhost:" + port + "/"); }
                    catch (WebException) { System.Threading.Thread.Sleep(1000); }
                }

                Assert.Contains("Event Summary", page);
                Assert.Contains("document.getElementById(\"body\").style.display='none'", page);
                Assert.Contains("Demo session ended", page);
            }
            finally
            {
                // Killed in finally so the server never outlives the test.
                server.Kill();
            }
        }
    }
}
