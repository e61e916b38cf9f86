/*
 * Starts the web application: registers the apps' areas, serves the views embedded in the app
 * assemblies, composes the apps with the MEF engine (which registers their routes) and maps the
 * host's own start page, where a user signs in and out. ProtectionModule (the web-client licence
 * limit) is registered in Web.config.
 */
using System;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.Security;
using Welrevio.Apps.Core.Infrastructure;
using Welrevio.Apps.Viewer.ListViewer.CMService;
using Welrevio.BO.Applications;
using Welrevio.BO.Security;
using Welrevio.BO.Security.Maestro;
using Welrevio.BO.Util;
using Welrevio.Web.Framework;
using Welrevio.Web.Framework.EmbeddedViews;
using Welrevio.Web.Framework.Filters;
using NLog;

namespace Welrevio.WebHost
{
    public class Global : HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            AreaRegistration.RegisterAllAreas();

            HostingEnvironment.RegisterVirtualPathProvider(new EmbeddedViewVirtualPathProvider(new EmbeddedViewResolver().GetEmbeddedViews()));
            ViewEngines.Engines.Add(new EmbeddedViewEngine());

            GlobalFilters.Filters.Add(new MaestroExceptionFilterAttribute());

            EngineContext.InitializeMEF(false);
            EngineContext.Current.Application.TypeApplication = TypeApplication.MaestroApplication;

            RouteTable.Routes.MapRoute("Default", "{action}", new { controller = "Home", action = "Index" }, new { action = "Index|SignIn|SignOut" }, new[] { typeof(HomeController).Namespace });
        }
    }

    public class HomeController : Controller
    {
        private static Logger _log = LogManager.GetCurrentClassLogger();
        private readonly Func<CMServiceClient> _cmService;

        /// <summary>Checks passwords with the CM service (001) at Web.config's endpoint BasicHttpBinding_ICMService.</summary>
        public HomeController() : this(() => new CMServiceClient("BasicHttpBinding_ICMService"))
        {
        }

        public HomeController(Func<CMServiceClient> cmService)
        {
            _cmService = cmService;
        }

        public ActionResult Index()
        {
            return View("Welrevio.WebHost.Views.Home.Index", EngineContext.Current);
        }

        /// <summary>
        /// Signs the user in when the CM runtime accepts the password (encrypted with its public key),
        /// and writes what the apps read in the Maestro mode: the forms ticket, Session["Environment"]
        /// and Session["logonSession"]. A refusal is shown on the start page.
        /// </summary>
        [HttpPost]
        public ActionResult SignIn(string userName, string password)
        {
            if (!Logon(userName, password))
            {
                ViewBag.Refusal = "Sign-in refused: the CM runtime does not accept this user name and password.";
                return Index();
            }

            // Mono's FormsAuthentication.Timeout, which the manager reads for the ticket's expiry, is 0 until initialized.
            FormsAuthentication.Initialize();
            var authentication = new FormAuthenticationManager();
            try
            {
                authentication.SignIn(userName, false);
            }
            catch (Exception ex)
            {
                // The ticket is written before SignIn reads the runtime's user from the CM runtime
                // services over net.tcp, which Mono cannot carry; then CurrentUser stays empty.
                _log.Warn(ex, "The CM runtime's user object could not be read");
            }
            UserMaestro user = authentication.GetAuthenticatedUser();
            var culture = user == null ? BOUtil.GetCulture(null, null) : BOUtil.GetCulture(user.LanguageCode, user.CultureCode);
            Session["Environment"] = new EnvironmentMaestro { UserId = user == null ? -1 : user.ID, UserName = userName, CurrentUser = user, Culture = culture, CultureCode = culture.Name };
            Session["logonSession"] = new LogonSession(userName, Request.UserHostAddress);
            return RedirectToAction("Index");
        }

        /// <summary>Asks the CM runtime, through the CM service, to log the user on with the password encrypted by its public key (RSA, PKCS#1 v1.5).</summary>
        private bool Logon(string userName, string password)
        {
            if (string.IsNullOrEmpty(userName))
                return false;
            try
            {
                using (CMServiceClient client = _cmService())
                using (var rsa = new RSACryptoServiceProvider())
                {
                    var key = client.GetPublicRsaKeys();
                    rsa.ImportParameters(new RSAParameters { Modulus = Convert.FromBase64String(key.Modulus), Exponent = Convert.FromBase64String(key.Exponent) });
                    client.Logon(userName, Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(password ?? string.Empty), false)));
                    return true;
                }
            }
            catch (FaultException ex)
            {
                _log.Info(ex, "Logon refused for " + userName);
                return false;
            }
        }

        [HttpPost]
        public ActionResult SignOut()
        {
            new FormAuthenticationManager().SignOut();
            Session.Abandon();
            return RedirectToAction("Index");
        }
    }
}
