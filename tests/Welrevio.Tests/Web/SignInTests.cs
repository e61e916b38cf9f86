/*
 * Tests signing in through the web host's HomeController against the CM service host that the
 * class fixture provides, run in a separate application domain. SignInThroughTheHost builds an
 * HttpContext with an in-process session, makes it current and calls SignIn with the credentials.
 * It then reads back the forms ticket from the response cookie, the "Environment" and
 * "logonSession" session entries, and the refusal in ViewBag.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.Security;
using System.Web.SessionState;
using Welrevio.Apps.Viewer.ListViewer.CMService;
using Welrevio.BO.Security;
using Welrevio.Tests.CMService;
using Welrevio.Web.Framework;
using Welrevio.WebHost;
using Xunit;

namespace Welrevio.Tests.Web
{
    public partial class WebAppsTests
    {
        public partial class WebAppsRunner
        {
            /// <summary>Posts the sign-in to the host's controller; returns the user of the unexpired ticket, the two session entries' users and the refusal.</summary>
            public string[] SignInThroughTheHost(string cmServiceAddress, string userName, string password)
            {
                // A StringWriter rather than TextWriter.Null, so the response and its cookies can
                // be written.
                var context = new HttpContext(new HttpRequest(string.Empty, "http://localhost/SignIn", string.Empty), new HttpResponse(new StringWriter()));
                // An in-process, cookie-based, new session with a 20-minute timeout that is not
                // read-only, so SignIn can store its entries.
                SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("signin", new SessionStateItemCollection(),
                    new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
                HttpContext.Current = context;

                // The controller gets a factory of CMServiceClient over basic http to the
                // fixture's address.
                var controller = new HomeController(() => new CMServiceClient(new BasicHttpBinding(), new EndpointAddress(cmServiceAddress)));
                controller.ControllerContext = new ControllerContext(new HttpContextWrapper(context), new RouteData(), controller);
                controller.SignIn(userName, password);

                // The ticket is decrypted only when SignIn set the forms cookie; otherwise it is
                // null.
                FormsAuthenticationTicket ticket = context.Response.Cookies.AllKeys.Contains(FormsAuthentication.FormsCookieName)
                    ? FormsAuthentication.Decrypt(context.Response.Cookies[FormsAuthentication.FormsCookieName].Value) : null;
                var environment = context.Session["Environment"] as EnvironmentMaestro;
                var logonSession = context.Session["logonSession"] as LogonSession;
                // An expired ticket counts as no ticket; a missing session entry gives null.
                return new[] {
                    ticket == null || ticket.Expired ? null : ticket.Name,
                    environment == null ? null : environment.UserName,
                    logonSession == null ? null : logonSession.Username,
                    (string)controller.ViewBag.Refusal
                };
            }
        }
    }

    public class SignInTests : IClassFixture<CMServiceHostFixture>
    {
        private readonly CMServiceHostFixture _fixture;

        public SignInTests(CMServiceHostFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void SignIn_TheRightPasswordWritesTicketAndSession_AWrongOneNothing()
        {
            string address = _fixture.Factory.Endpoint.Address.Uri.ToString();
            string user = CMServiceHostFixture.UserName;

            // With the right password, the ticket and both session entries name the user and there
            // is no refusal.
            Assert.Equal(new[] { user, user, user, null }, WebAppsTests.InOwnDomain(r => r.SignInThroughTheHost(address, user, CMServiceHostFixture.Password)));

            string[] refused = WebAppsTests.InOwnDomain(r => r.SignInThroughTheHost(address, user, "wrong"));
            // With a wrong password, no ticket and no session entry is written, but a refusal is
            // set.
            Assert.Equal(new string[] { null, null, null }, refused.Take(3));
            Assert.NotNull(refused[3]);
        }
    }
}
