using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Web;
using NLog;
using Welrevio.BO.Interfaces;
using Welrevio.BO;
using Welrevio.ProtectionModule.Models;
using Welrevio.Utilities.Service;
using Properties = Welrevio.ProtectionModule.Properties;

/// <summary>
///  This module will solve the number of webclient purchased
/// </summary>
public class ProtectionModule : IHttpModule , System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState {

    //############################ Solve mutiple websocket session ################################
    private static Logger _log = LogManager.GetCurrentClassLogger();
    private static bool isInit = false;
    private static UserConnection userConnections = new UserConnection();
    //! lock object for user connections storage
    private static object userConnections_Lock = new object();
    //############################################################################

    private const string TransportName_WebSockets = "webSockets";
    private const string ASPXAUTH = ".ASPXAUTH";

    private static int counter;
    private static int limite;
    private static Dictionary<Tuple<string, string>, string> webUserDictionary;

    private static Dictionary<Tuple<string, string>, string> webUser;
    //! lock object for the webclient dictionaries and counter
    private static object webUserDictionary_Lock = new object();
    private int timeout = 5;

    /// <summary>
    /// Sets the limit of webclients
    /// </summary>
    private void setLimite() {
        ResultInfo resultMaxClient = null;
        try {
            resultMaxClient = ServiceConnection<ILantaRelGeneralService>.Use(fn => fn.CMGetMaxWebClients(out limite));
        } catch ( Exception ex ) {
            _log.Error( ex, "The web-client limit could not be read" );
        }
        if ( resultMaxClient == null || resultMaxClient.IsFailure )
            limite = -1;
    }

    public ProtectionModule() {
    }

    public void Init( HttpApplication app ) {
        if ( !isInit ) {
            setLimite();
            webUser = new Dictionary<Tuple<string, string>, string>( Math.Max( limite, 0 ) );
            webUserDictionary = new Dictionary<Tuple<string, string>, string>( Math.Max( limite, 0 ) );
            isInit = true;
            counter = 0;
        }

        app.BeginRequest += new EventHandler( this.app_BeginRequest );
        app.PreSendRequestContent += new EventHandler( this.app_PreSendRequestContent );
        app.EndRequest += new EventHandler( this.app_EndRequest );
    }

    public void Dispose() {

    }

    /// <summary>
    /// This method will clear the dictionary of entries that dont have any acitivity in those dictionary for more than the timeout set
    /// </summary>
    private void clearDico() {
        webUser = webUserDictionary;
        for ( int i = webUser.Count - 1; i >= 0; i-- ) {
            var entry = webUser.ElementAt( i );
            var time = entry.Value;
            DateTime date = DateTime.ParseExact( time, "HHmm", null );
            //if entry is greater than the timeout set (normally 5 minute), then remove it 
            if ( DateTime.Now.Subtract( date ).TotalMinutes >= timeout ) {
                webUserDictionary.Remove( entry.Key );
                counter--;
            }

        }
    }

    /// <summary>
    /// Method called the beginning of the request. Will check that the SignalR connection limit per user is not exceeded
    /// </summary>
    private void app_BeginRequest( Object sender, EventArgs e ) {

        HttpApplication app = sender as HttpApplication;
        HttpContext context = app.Context;
        _log.Trace( string.Format( "app_BeginRequest: {0}", context.Request.AppRelativeCurrentExecutionFilePath ) );

        //Called at the beginning of the request
        SignalR_AssertLimit( app );

    }

    /// <summary>
    /// Method called just before "PreSendRequestContent" is fired. Will check if the limit session has been bypass by the key <Host, SessionID>
    /// </summary>
    public void app_PreSendRequestContent( Object s, EventArgs e ) {
        HttpApplication app = s as HttpApplication;
        HttpContext context = app.Context;
        System.Web.SessionState.HttpSessionState Session = context.Session;
        _log.Trace( string.Format( "app_PreSendRequestContent: {0}", context.Request.AppRelativeCurrentExecutionFilePath ) );

        Boolean isPresent = false;
        String sessionID = "", Host = "localhost";
        for ( int i = 0; i < context.Request.Headers.Count; ++i ) {
            if ( context.Request.Headers.GetKey( i ).Equals( "Cookie" ) ) {
                string[] cookieParts = context.Request.Headers.Get( i ).Split( '=' );
                if ( cookieParts.Length > 1 )
                    sessionID = cookieParts[1];
            }
            if ( context.Request.Headers.GetKey( i ).Equals( "Host" ) ) {
                Host = context.Request.Headers.Get( i );
            }

        }

        bool limitExceeded;
        lock ( webUserDictionary_Lock ) {
            //clear dictionary of old session <host, sessionId, time>
            clearDico();

            //key that we will add in dictionary (host, sessionID)
            var key = new Tuple<string, string>( Host, sessionID );

            // test if the pair (Host, sessionID) is in dictionary
            if ( webUserDictionary.ContainsKey( key ) ) {
                //then update the dictionary , e.g update date time
                isPresent = true;
                webUserDictionary[key] = DateTime.Now.ToString( "HHmm" );
            }
            //else add key into dictionary
            else {
                webUserDictionary.Add( key, DateTime.Now.ToString( "HHmm" ) );
                counter++;
            }

            limitExceeded = !isPresent && counter > limite;
            if ( limitExceeded ) {
                String debug = "";
                foreach ( KeyValuePair<Tuple<string, string>, string> x in webUserDictionary ) {
                    debug += x.Key.Item1 + " => " + x.Key.Item2 + "<br/>";
                }
            }
        }

        // if the limit of webclients is exceeded, then hide the page
        if ( limitExceeded ) {
            if ( limite != -1 ) {
                context.Response.Write( "<script type=\"text/javascript\">document.getElementById(\"body\").style.display='none';</script>" );
                context.Response.Write( "<div id=\"message\">You have reach the max webclient</div>" );
            } else {
                context.Response.Write( "<script type=\"text/javascript\">document.getElementById(\"body\").style.display='none';</script>" );
                context.Response.Write( "<div id=\"message\">Demo session ended </div><br/>" );

            }
        }

        try {
            context.Request.Headers.Add( "RensanixProtect", "enable" );
        } catch ( PlatformNotSupportedException ex ) {
            // Request headers are writable only in the IIS integrated pipeline; elsewhere (Mono, classic mode) the marker is not added.
            _log.Trace( ex.Message );
        }

    }

    /// <summary>
    /// This method will remove the SignalR user connection once a restricted connect or an abort request ends
    /// </summary>
    private void app_EndRequest( Object sender, EventArgs e ) {
        var req = ( (HttpApplication)sender ).Context.Request;
        if ( SignalR_IsRestrictedConnect( req ) ) {
            SignalR_RemoveUserConnection( (HttpApplication)sender );
        }
        if ( SignalR_IsAbort( req ) ) {
            SignalR_RemoveUserConnection( (HttpApplication)sender );
        }
    }

    //Various utility methods:
    private bool IsMatch( string matchValue, string url ) {
        int matchValueLength = matchValue.Length;
        if ( !string.IsNullOrEmpty( url ) && url.Length >= matchValueLength && matchValue == url.Substring( 0, matchValueLength ) ) {
            return true;
        }
        return false;
    }

    private bool SignalR_IsRestrictedConnect( HttpRequest req ) {
        var u = req.AppRelativeCurrentExecutionFilePath;
        bool isMatch = IsMatch( "~/signalr/connect", u );
        if ( !isMatch )
            return false;
        var transport = req.QueryString["transport"];
        if ( string.IsNullOrEmpty( transport ) )
            throw new ArgumentNullException( "transport" );
        if ( TransportName_WebSockets == transport )
            return false;
        return true;
    }

    private bool SignalR_IsAbort( HttpRequest req ) {
        var u = req.AppRelativeCurrentExecutionFilePath;
        return IsMatch( "~/signalr/abort", u );
    }

    private Tuple<string, string> GetSignalRIdentifier( HttpApplication app ) {
        var allKeys = app.Request.Cookies.AllKeys;
        if ( allKeys.Where( k => ASPXAUTH == k ).Count() == 0 )
            throw new ArgumentException( "User must be authenticated to use SignalR" );
        string userId = app.Request.Cookies[ASPXAUTH].Value;
        string connectionId = app.Request.QueryString["connectionToken"];
        _log.Trace( string.Format( "GetSignalRIdentifier: ConnectionIds is: {0}", connectionId ) );
        return Tuple.Create( userId, connectionId );
    }

    /// <summary>
    /// if maxlimit reached, then stop the request (someone tried to connect to many session of the same ID
    /// </summary>
    private void SignalR_AssertLimit( HttpApplication app ) {
        _log.Trace( "SignalR_AssertLimit" );
        if ( Properties.Settings.Default.MaxSignalRConnectionsPerClient < 0 )
            return;
        var context = app.Context;
        if ( !SignalR_IsRestrictedConnect( context.Request ) )
            return;
        var id = GetSignalRIdentifier( app );
        bool lockTaken = false;
        try {
            System.Threading.Monitor.Enter( userConnections_Lock, ref lockTaken );
            _log.Trace( string.Format( "SignalR_AssertLimit: ConnectionIds CHECK: {0}", userConnections.DebugInfo( id.Item1 ) ) );
            if ( userConnections.Contains( id ) )
                return;
            if ( userConnections.UserConnectionCount( id.Item1 ) >= Properties.Settings.Default.MaxSignalRConnectionsPerClient )
                throw new InvalidOperationException( string.Format( "The application does not support more than '{0}' connections.", Properties.Settings.Default.MaxSignalRConnectionsPerClient ) );
            userConnections.Add( id );
            _log.Trace( string.Format( "SignalR_AssertLimit: ConnectionIds AFTER ADDED: {0}", userConnections.DebugInfo( id.Item1 ) ) );
        } finally {
            if ( lockTaken )
                System.Threading.Monitor.Exit( userConnections_Lock );
        }
    }

    /// <summary>
    /// Remove a specifc userConnections entry
    /// </summary>
    private void SignalR_RemoveUserConnection( HttpApplication app ) {
        _log.Trace( "SignalR_RemoveLongPolling" );
        var id = GetSignalRIdentifier( app );
        if ( id == null )
            return;
        bool lockTaken = false;
        try {
            System.Threading.Monitor.Enter( userConnections_Lock, ref lockTaken );
            userConnections.Remove( id );
            _log.Trace( string.Format( "SignalR_RemoveLongPolling: ConnectionIds: AFTER REMOVED: {0}", userConnections.DebugInfo( id.Item1 ) ) );
        } finally {
            if ( lockTaken )
                System.Threading.Monitor.Exit( userConnections_Lock );
        }
    }



}
