/*
 * Backs an alarm and event summary viewer as a stateless singleton that turns user actions into
 * calls on remote alarm, network, configuration and general services through ServiceConnection.
 * Several public actions (acknowledge, force end, help lookup) first load the viewer instance's
 * configuration, reject the call when the matching flag is off, and demand a permission. They then
 * hand off to private helpers that fetch each alarm's short record, apply its rules, and stamp,
 * comment on or audit it. Other members read and write handler names, operator messages, comments,
 * alarm level and alarm definition inhibits, image locations and help pages. User identity and the
 * sign-in token come from HttpContext.Current, so the user-facing actions need a live request, and
 * a token from ReValidateUser is only accepted by an acknowledgement running in that same request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Welrevio.Apps.Core.Infrastructure;
using Welrevio.Apps.Viewer.CustomGrid.Services;
using Welrevio.Apps.Viewer.EventSummary.Models;
using Welrevio.BO;
using Welrevio.BO.Apps;
using Welrevio.BO.Apps.EventSummary;
using Welrevio.BO.CMDefinitions;
using Welrevio.BO.CustomGrids;
using Welrevio.BO.Interfaces;
using Welrevio.BO.Security;
using Welrevio.BO.SystemTypes;
using Welrevio.CGPlugins.EventViewer;
using Welrevio.Utilities.Service;
using Welrevio.Web.Framework;
using NLog;
using Welrevio.Web.Framework.Localization;

namespace Welrevio.Apps.Viewer.EventSummary.Services
{
    /// <summary>
    /// Holds no instance fields, so one shared instance is enough; per-user and per-request data is
    /// read from the current HTTP context each time it is needed.
    /// </summary>
    public class ServiceEventSummary
    {
        /// <summary>
        /// Shared logger, used here for skipped-alarm notices and fetch failures during
        /// acknowledgement.
        /// </summary>
        private static Logger _log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Created once at type initialization and handed out by GetManager; ReValidateUser also
        /// reaches the user name through it.
        /// </summary>
        private static readonly ServiceEventSummary _instance = new ServiceEventSummary();

        public static ServiceEventSummary GetManager()
        {
            return _instance;
        }

        /// <summary>
        /// Host part of the web root URL built in GetWebRoot; needs a current HTTP request, since
        /// HttpContext.Current is null outside one.
        /// </summary>
        public static string GetStationHostname()
        {
            return HttpContext.Current.Server.MachineName;
        }

        /// <summary>
        /// Resolves a station name to its 16-bit id through the network service, writing into the
        /// captured local through the out parameter. Any failed lookup throws, so callers never
        /// receive the initial 0 as if it were a real id.
        /// </summary>
        private UInt16 GetStationIDByName(string name)
        {
            UInt16 stationId = 0;
            ResultInfo rc = ServiceConnection<ILantaRelNetworkService>.Use(fn => fn.CMNetworkGetStationIdByName(out stationId, name));
            if(rc.IsFailure)
                throw new Exception("Could not identify station.");
            return stationId;
        }

        /// <summary>
        /// Builds a resource suffix from the thread culture for the two application types listed.
        /// English gives an empty string, and any other language gives "-" plus its two-letter
        /// code, e.g. a German culture gives "-de". For an application type not listed, lang stays
        /// empty, which is not "en", so the result is a lone "-".
        /// </summary>
        public string GetLanguage()
        {
            string result = string.Empty;
            string lang = string.Empty;
            switch (EngineContext.Current.Application.TypeApplication)
            {
                case Welrevio.BO.Applications.TypeApplication.Maestro:
                    lang = Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName;
                    break;

                case Welrevio.BO.Applications.TypeApplication.MaestroWEB:
                    lang = Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName;
                    break;
            }

            if (lang != "en")
                result = "-" + lang;

            return result;
        }

        /// <summary>
        /// Name of the authenticated request user. It is the actor for stamping, comments, level
        /// inhibits and audit entries, and ReValidateUser compares it with the name it is given.
        /// </summary>
        public string GetUserName()
        {
            return HttpContext.Current.User.Identity.Name; 
        }

        /// <summary>
        /// Returns the public key as a (modulus, exponent) pair from the configuration service. The
        /// call's result is not inspected, and both values start as empty strings before the call
        /// writes them.
        /// </summary>
        public Tuple<string, string> PublicKeyGet()
        {
            string modulus = string.Empty;
            string exponent = string.Empty;
            ServiceConnection<ILantaRelConfigService>.Use(
                    fn => fn.CMGetPublicKey(out modulus, out exponent));
            return Tuple.Create(modulus, exponent);
        }

        private static string GetWebRoot()
        {
            string webFolder = string.Empty;

            ResultInfo result = ServiceConnection<ILantaRelConfigService>.Use(fn => fn.CMGetEnv("WEB_ROOT_DIRECTORY", out webFolder));
            if (!result.IsSuccessful)
                throw new MaestroException("VARIABLE_NOT_DEFINED", "WEB_ROOT_DIRECTORY");

            string hostname = GetStationHostname();
            string root = string.Format("http://{0}/{1}", hostname, webFolder);
            return root;
        }

        /// <summary>
        /// Fetches the short alarm record by event id. Failure throws GetAlertShortException
        /// specifically: Acknowledge catches exactly this type so it can go on with the remaining
        /// alarms, while every other caller lets it propagate.
        /// </summary>
        private CmAlertShort GetAlertShort(UInt32 id)
        {
            CmAlertShort alertShort = new CmAlertShort();
            ResultInfo rc = ServiceConnection<ILantaRelAlarmService>.Use(
                fn => fn.CMGetAlertShort(id, out alertShort));
            if (!rc.IsSuccessful)
                throw new GetAlertShortException(string.Format("Could not retrieve alert info. '{0}'", rc.Message));
            return alertShort;
        }

        /// <summary>
        /// Saves the viewer configuration, then loads the custom grid instance it references,
        /// copies the double-click action into it and saves that too. The two saves are
        /// independent, so if the second fails the first is already stored. Error text is the
        /// localized string for the result's key, falling back to the key itself.
        /// </summary>
        public void ConfigurePersist(Welrevio.Web.Framework.EnvironmentBase environment,
                                     EventSummaryConfigure configure)
        {
            ResultInfo rc = BLLServiceConnection.Client.Set(configure, environment.UserGuid);
            if (rc.IsFailure)
                throw new Exception(Localize.GetStringWithDefault(rc.TextKey, rc.TextKey));

            // set the double click action in the custom grid
            var customGrid = (CustomGridCustomizedInstance)BLLServiceConnection.Client.Get(
                configure.CustomGridInstance, 
                CommonSystemTypesID.CustomGridCustomizedInstance, 
                environment.UserGuid,
                environment.LanguageId);
            // The cast assumes the object stored under that id is a customized grid instance; any
            // other type fails with InvalidCastException before anything is changed.
            customGrid.CustomGridCustomizableParameters.ActionOnDoubleClick = configure.ActionOnDoubleClick;
            rc = BLLServiceConnection.Client.Set(customGrid, environment.UserGuid);
            if (rc.IsFailure)
                throw new Exception(Localize.GetStringWithDefault(rc.TextKey, rc.TextKey));
        }

        /// <summary>
        /// Re-checks the signed-in user's password for alarms that demand sign-in. The supplied
        /// name must equal the request identity, and the password goes to the security service
        /// exactly as given. On success a fresh GUID is stored in HttpContext.Current.Items and
        /// returned. Items lives for one request only, so Acknowledge accepts the token only when
        /// it runs in that same request.
        /// </summary>
        public string ReValidateUser(string userName, string encryptedPassword)
        {
            if (userName == null) throw new ArgumentNullException("userName");
            if (encryptedPassword == null) throw new ArgumentNullException("encryptedPassword");

            if (userName != GetManager().GetUserName())
                throw new MaestroException("USERNAME_IS_DIFFERENT");
            ResultInfo rc = ServiceConnection<ILantaRelSecurityService>.Use(fn => fn.CMVerifyUser(userName, encryptedPassword));
            if(rc.IsFailure)
                throw new MaestroException("PASSWORD_CHECK_FAILED");

            string signInToken = Guid.NewGuid().ToString();
            HttpContext.Current.Items["signInToken"] = signInToken;
            return signInToken;
        }

        /// <summary>
        /// Converts each id into a flat row in input order, using the server's local time zone id.
        /// An unknown id throws out of the loop, so no partial list is ever returned.
        /// </summary>
        public List<VfiLrmFlat> GetAlarms(IEnumerable<UInt32> alarmsIds)
        {
            if (alarmsIds == null) throw new ArgumentNullException("alarmsIds");
            var result = new List<VfiLrmFlat>();
            foreach (var alarmId in alarmsIds)
            {
                var alert = this.GetAlertShort(alarmId);
                result.Add(VfiLrmFlat.ConvertFrom(alert, TimeZoneInfo.Local.Id));
            }
            return result;
        }

        /// <summary>
        /// Entry for acknowledging chosen rows. It loads the instance configuration for the
        /// caller's portal, language and user, and refuses when acknowledging is not allowed. It
        /// then demands the permission and passes every given row on to Acknowledge.
        /// </summary>
        public ResultInfo AcknowledgeSelected(
            Welrevio.Web.Framework.EnvironmentBase environment,
            int instanceId,
            AcknowledgeType acknowledgeType, 
            IEnumerable<VfiLrmFlatMetaColumns> alarmsIds,
            string signInToken,
            string comment)
        {
            var configure = EventViewerRepository.GetManager().ConfigureGet(instanceId, environment.PortalId, environment.LanguageId, environment.UserGuid);

            if (!configure.AllowAcknowledgeAlarm)
                throw new MaestroException("OPERATION_NOT_ALLOWED");

            ServiceCustomGrid.GetManager().DemandPermission((Permission)11);

            return this.Acknowledge(configure, acknowledgeType, alarmsIds, signInToken, comment);
        }

        /// <summary>
        /// Runs the same checks as AcknowledgeSelected but with its own configuration flag and
        /// permission, and then trims the list before handing it to Acknowledge.
        /// </summary>
        public ResultInfo AcknowledgeAll(
            Welrevio.Web.Framework.EnvironmentBase environment,
            int instanceId,
            AcknowledgeType acknowledgeType,
            IEnumerable<VfiLrmFlatMetaColumns> alarmsIds,
            string signInToken,
            string comment)
        {
            var configure = EventViewerRepository.GetManager().ConfigureGet(instanceId, environment.PortalId, environment.LanguageId, environment.UserGuid);

            if (!configure.AllowAcknowledgeAllAlarms)
                throw new MaestroException("OPERATION_NOT_ALLOWED");

            ServiceCustomGrid.GetManager().DemandPermission((Permission)10);

            // Can not acknowledge more than a set value in chunks 
            int count = Math.Min(configure.MaxNumberOfAlarmsForAckAllOperation, 500);
            // Only the first rows in enumeration order go on. A configured maximum of 1000 passes
            // 500 rows, a maximum of 200 passes 200, and zero or a negative maximum passes none,
            // since Take then yields nothing.
            var alarmsToAcknowledge = alarmsIds.Take(count);

            return this.Acknowledge(configure, acknowledgeType, alarmsToAcknowledge, signInToken, comment);
        }

        /// <summary>
        /// Acknowledge<br />
        /// <br />
        /// Alarms with an acknowledge class and a response class set are collected separately<br />
        /// and acknowledged with their class after the plain acknowledgements.<br />
        /// </summary>
        /// <param name="configure"></param>
        /// <param name="acknowledgeType"></param>
        /// <param name="alarmsIds"></param>
        /// <param name="signInToken"></param>
        /// <param name="comment"></param>
        private ResultInfo Acknowledge(
            EventSummaryConfigure configure,
            AcknowledgeType acknowledgeType,
            IEnumerable<VfiLrmFlatMetaColumns> alarmsIds,
            string signInToken,
            string comment)
        {
            // All four arguments must be non-null, but empty is allowed: an empty token never
            // validates, and an empty comment only fails alarms that require a comment.
            if (null == configure) throw new ArgumentNullException("configure");
            if (alarmsIds == null) throw new ArgumentNullException("alarmsIds");
            if (signInToken == null) throw new ArgumentNullException("signInToken");
            if (comment == null) throw new ArgumentNullException("comment");

            // Two batches: plain entries stamped together in one call, and entries carrying a
            // computed class that are acknowledged one at a time afterwards.
            var alarmsToAcknowledge = new List<Tuple<UInt32, CmAlertShort>>();
            var alarmAckWithClass = new List<Tuple<UInt32, CmAlertShort, UInt32>>();

            // The token is checked once for the whole batch against the value ReValidateUser
            // stored in this request's Items.
            bool validateSignInToken = !string.IsNullOrEmpty(signInToken) && signInToken == HttpContext.Current.Items["signInToken"] as string;
            bool anyFails = false;

            // For each row, the current record is fetched, alarms that are not unacknowledged are
            // skipped, and the handler, sign-in and comment rules are enforced. A rule violation
            // throws out of the whole method, since only GetAlertShortException is caught. At that
            // point nothing has been stamped yet, but comments already written for earlier alarms
            // stay written.
            foreach (var alarm in alarmsIds)
            {
                try
                {
                    var alert = this.GetAlertShort(alarm.EventId);

                    if (!alert.IsUnAcked())
                    {
                        _log.Info("Skipping acknowledge - alarm is not UnAck");
                        continue;
                    }

                    if (configure.HandlerNameRequiredBeforeAcknowledge && string.IsNullOrEmpty(alert.m_szHandlerName))
                        throw new MaestroException("YOU_ARE_REQUIRED_TO_INCLUDE_A_HANDLER");

                    if (alert.RequiresSignIn() && !validateSignInToken)
                        throw new MaestroException("YOU_ARE_REQUIRED_TO_SIGN_IN");

                    if (alert.RequiresComment() && string.IsNullOrEmpty(comment))
                        throw new MaestroException("YOU_ARE_REQUIRED_TO_ADD_A_COMMENT");

                    // The comment is persisted per alarm before any acknowledgement is sent, and
                    // it updates the comment id on the record kept in the batch.
                    if (alert.RequiresComment())
                        this.CommentPersist(alarm, comment, alert);

                    if (alert.IsUnAcked())
                    {
                        // An alarm goes to the class batch only when its attribute allows class
                        // acknowledgement and the row carries a response class; every other
                        // unacknowledged alarm is stamped plainly.
                        if (alert.m_Attr.AckClass)
                        {
                            if (alarm.ResponseClassIsSet)
                            {
                                // The new class keeps the upper 16 bits of the alarm's current
                                // class and ORs in the row's response class. For example, current
                                // 0x00050003 with response 0x0002 gives 0x00050002. Any upper bits
                                // set in the response class also carry through.
                                alarmAckWithClass.Add(new Tuple<uint, CmAlertShort, uint>(alarm.EventId, alert, alarm.ResponseClass | (alert.m_ulClass & 0xFFFF0000u)));
                            }
                            else
                            {
                                alarmsToAcknowledge.Add(new Tuple<UInt32, CmAlertShort>(alarm.EventId, alert));
                            }
                        }
                        else
                        {
                            alarmsToAcknowledge.Add(new Tuple<UInt32, CmAlertShort>(alarm.EventId, alert));
                        }
                    }
                    else
                    {
                        _log.Info("Skipping acknowledge (2) - alarm is not UnAck");
                    }
                }
                catch (GetAlertShortException ex)
                {
                    // A missing alarm is logged and flagged, and the loop goes on. The flag turns
                    // the final result into a failure only after all found alarms have been
                    // processed.
                    _log.LogException(LogLevel.Error, string.Format("Failed to fetch alarm '{0}'. Does it exist?", alarm.EventId), ex);
                    anyFails = true;
                    continue;
                }
            }

            // The plain batch is stamped first, with an empty handler, and then the class batch is
            // handled. A failure in the plain stamp throws before any class acknowledgement is
            // attempted.
            this.StampAlertWithAudit(alarmsToAcknowledge, acknowledgeType, "");
            this.AckWithClassAlert(alarmAckWithClass);

            // This partial-failure result is returned only when at least one record could not be
            // fetched; everything that was found has already been acknowledged.
            if (anyFails)
                return new ResultInfo(-1, "One or more of the selected alarms were not found. Are they already processed?", "ONE_OR_MORE_ALARMS_NOT_FOUND");

            return Results.SUCCESS;
        }

        /// <summary>
        /// Stamps every id in one call. Audit entries are written only after that call returns
        /// without throwing, using the records captured earlier, one entry per alarm.
        /// </summary>
        private void StampAlertWithAudit(
            IEnumerable<Tuple<UInt32, CmAlertShort>> alarmsIds,
            AcknowledgeType acknowledgeType,
            string handler)
        {
            if (alarmsIds == null) throw new ArgumentNullException("alarmsIds");
            if (handler == null) throw new ArgumentNullException("handler");

            string user = this.GetUserName();

            IEnumerable<uint> justTheIds = alarmsIds.Select(a => a.Item1);
            this.StampAlert(justTheIds, acknowledgeType, handler);

            this.LogAcktoAT(alarmsIds);
        }

        /// <summary>
        /// Shared by acknowledge, force-end and handler naming. The action type is sent as a
        /// ushort, and handler carries the handler name for that action. The ids are materialized
        /// to a list first, so a lazy Select from callers is evaluated once here. Result code 375
        /// maps to the domain exception keyed AFX_IDS_NOT_STAMP_ALERT; any other failure throws a
        /// generic exception.
        /// </summary>
        private void StampAlert(
            IEnumerable<UInt32> alarmsIds,
            AcknowledgeType acknowledgeType,
            string handler)
        {
            if (alarmsIds == null) throw new ArgumentNullException("alarmsIds");
            if (handler == null) throw new ArgumentNullException("handler");

            string user = GetUserName();
            var alarmsIdsX = alarmsIds.ToList();
            ResultInfo rc = ServiceConnection<ILantaRelAlarmService>.Use(
                fn => fn.CMStampAlarm(alarmsIdsX, (ushort)acknowledgeType, 0, 0, user, null, handler));
            if (rc.ResultCode == 375)
                throw new MaestroException("AFX_IDS_NOT_STAMP_ALERT");
            if (rc.IsFailure)
            {
                throw new Exception("StampAlert Failed");
            }
        }

        /// <summary>
        /// Acknowledges each alarm with its computed class in a separate call and audits it right
        /// away. The first failure throws, so alarms earlier in the list stay acknowledged and
        /// audited while later ones are never attempted. Result codes map to exceptions the same
        /// way as in StampAlert.
        /// </summary>
        private void AckWithClassAlert(IEnumerable<Tuple<UInt32, CmAlertShort, UInt32>> ackClass)
        {
            if (ackClass == null) throw new ArgumentNullException("ackClass");
            string user = this.GetUserName();
            ResultInfo rc;
            foreach (Tuple<UInt32, CmAlertShort, UInt32> alarmId in ackClass)
            {
                UInt32 aClass = alarmId.Item3;
                rc = ServiceConnection<ILantaRelAlarmService>.Use(
                    fn => fn.CMAckClassAlert(alarmId.Item1, aClass, 0, 0, user, null));
                if (rc.ResultCode == 375)
                    throw new MaestroException("AFX_IDS_NOT_STAMP_ALERT");
                if (rc.IsFailure)
                    throw new Exception("AckWithClassAlert Failed");
                this.LogAcktoAT(new Tuple<UInt32, CmAlertShort>(alarmId.Item1, alarmId.Item2));
            }
        }

        /// <summary>
        /// Ends the given alarms with the end-alert action and an empty handler, after the
        /// configuration flag and permission checks. Unlike Acknowledge, it fetches no records,
        /// checks no state and writes no audit entries.
        /// </summary>
        public void ForceEnd(
            Welrevio.Web.Framework.EnvironmentBase environment,
            int instanceId,
            IEnumerable<VfiLrmFlatMetaColumns> alarms)
        {
            if (alarms == null) throw new ArgumentNullException("alarms");

            var configure = EventViewerRepository.GetManager().ConfigureGet(instanceId, environment.PortalId, environment.LanguageId, environment.UserGuid);

            if (!configure.AllowForceEndAlarms)
                throw new MaestroException("OPERATION_NOT_ALLOWED");

            ServiceCustomGrid.GetManager().DemandPermission((Permission)12);

            var alarmsToAcknowledge = alarms.Select(a => a.EventId);
            string handler = string.Empty;
            this.StampAlert(alarmsToAcknowledge, AcknowledgeType.CM_END_ALERT, handler);
        }

        /// <summary>
        /// True only when IMG_ALARM_INDEXING can be read, is non-empty and equals "YES" in any
        /// letter case, and the alarm's image name or zone name is exactly "&lt;auto&gt;"
        /// (case-sensitive). Any unreadable or different setting gives false, which sends
        /// GetImageInfo down the alarm's own image path.
        /// </summary>
        private bool IsAutoEnabled(CmAlertShort alertShort)
        {
            const string autoString = @"<auto>";
            const string imgAlarmIndexing = "IMG_ALARM_INDEXING";

            string YesNo = string.Empty;
            ResultInfo rc = ServiceConnection<ILantaRelConfigService>.Use(
                fn => fn.CMGetEnv(imgAlarmIndexing, out YesNo));

            if (!rc.IsSuccessful)
                return false;

            if (string.IsNullOrEmpty(YesNo))
                return false;

            if (YesNo.ToUpper() != "YES")
                return false;

            return (0 == string.Compare(alertShort.m_szImageName, autoString)
                    || 0 == string.Compare(alertShort.m_szZoneName, autoString));
        }

        /// <summary>
        /// Reads ANN_IMAGE_NAME and returns an empty string whenever the setting cannot be read.
        /// </summary>
        private string GetWindowName()
        {
            string windowName = string.Empty;
            ResultInfo rc = ServiceConnection<ILantaRelConfigService>.Use(
                fn => fn.CMGetEnv("ANN_IMAGE_NAME", out windowName));

            if (!rc.IsSuccessful)
            {
                windowName = string.Empty;
            }

            return windowName;
        }

        /// <summary>
        /// Station and family joined by a colon, e.g. "stn1" and "F100" give "stn1:F100"; this is
        /// the name form passed to the image-zone lookup.
        /// </summary>
        private string GetFullAlarmName(CmAlertShort alertShort)
        {
            return string.Format(@"{0}:{1}", alertShort.m_stnName, alertShort.m_szFamily);
        }

        /// <summary>
        /// Returns where to show an alarm's image, always prefixed with the web root. That root is
        /// resolved before the alarm is fetched, so an unreadable web root fails first. In
        /// automatic mode, the service's image and zone pairs are expanded into entries; a single
        /// entry comes back as CmImageUri, several as the CmImageUriList. Otherwise the alarm's own
        /// image and zone are used, and a missing image name throws.
        /// </summary>
        public CmImageInfo GetImageInfo(uint alarmId)
        {
            var webroot = ServiceEventSummary.GetWebRoot();

            CmAlertShort alertShort = this.GetAlertShort(alarmId);

            if (this.IsAutoEnabled(alertShort))
            {
                string alarmFullname = GetFullAlarmName(alertShort);
                var imageZoneList = new List<Tuple<string, List<string>>>();
                ResultInfo rc = ServiceConnection<ILantaRelAlarmService>.Use(
                    fn => fn.CMGetImageZoneForAlarm(alarmFullname, out imageZoneList));
                if (!rc.IsSuccessful)
                    throw new Exception(String.Format("Could not retrieve alert info. '{0}'", rc.Message));
                if (imageZoneList.Count == 0)
                    throw new Welrevio.BO.MaestroException("AFX_IDS_IMAGE_UNDEFINED");
                var result = new CmImageUriList();
                foreach (var tuple in imageZoneList)
                {
                    // DefaultIfEmpty gives an image with no zones one entry with an empty zone.
                    // For example, image "A" with zones z1 and z2 plus image "B" with none yields
                    // three entries: A/z1, A/z2 and B with "".
                    foreach (var zone in tuple.Item2.DefaultIfEmpty(string.Empty))
                    {
                        result.ImageAndZoneList.Add(new CmImageUri
                        {
                            WebRoot = webroot,
                            ImageName = tuple.Item1,
                            ImageZone = zone
                        });
                    }
                }
                if (result.ImageAndZoneList.Count == 1)
                    return result.ImageAndZoneList[0];
                return result;
            }
            else
            {
                if (string.IsNullOrEmpty(alertShort.m_szImageName))
                    throw new MaestroException("AFX_IDS_IMAGE_UNDEFINED");
                return new CmImageUri
                {
                    WebRoot = webroot,
                    ImageName = alertShort.m_szImageName,
                    ImageZone = alertShort.m_szZoneName
                };
            }
        }

        /// <summary>
        /// Reads an alarm definition, sets its inhibit attribute and writes it back with the same
        /// expression, logging each outcome to the service log. A definition that is already
        /// inhibited is left unchanged. A failed read or write returns that failing result; every
        /// other path returns new ResultInfo(1).
        /// </summary>
        private ResultInfo AlarmDefintionInhibit(UInt16 stationId, UInt32 alarmDefId)
        {
            var alarmDefExp = new CmAlertDef();
            var szExpression = string.Empty;
            var rc = new ResultInfo(1);
            rc = ServiceConnection<ILantaRelAlarmService>.Use(
                fn => fn.CMGetAlarmDef(stationId, alarmDefId, out alarmDefExp, out szExpression));
            if (rc.IsFailure)
            {
                ServiceConnection<ILantaRelGeneralService>.Use(
                    fn => fn.LogInCM(string.Format("EvtSum: Error, Getting alarm definition {0} station {1} failed Rc = {2}", alarmDefId, stationId, rc.ResultCode), false));
                return rc;
            }
            if ((alarmDefExp.attr.Inhibit == true))
            {
                ServiceConnection<ILantaRelGeneralService>.Use(
                    fn => fn.LogInCM(string.Format("EvtSum: Warning, Alarm definition {0} of station {1} already inhibited", alarmDefId, stationId), false));
                return new ResultInfo(1);
            }
            alarmDefExp.attr.Inhibit = true;
            rc = ServiceConnection<ILantaRelAlarmService>.Use(
                fn => fn.CMChangeAlarmDef(stationId, alarmDefId, alarmDefExp, szExpression));
            if (rc.IsFailure)
            {
                ServiceConnection<ILantaRelGeneralService>.Use(
                    fn => fn.LogInCM(string.Format("EvtSum: Error, Getting alarm definition {0} station {1} failed Rc = {2}", alarmDefId, stationId, rc.ResultCode), false));
                return rc;
            }
            ServiceConnection<ILantaRelGeneralService>.Use(
                     fn => fn.LogInCM(string.Format("EvtSum: Info, Alarm  definiton {0} of station {1} inhibited successfully", alarmDefId, stationId), false));

            return new ResultInfo(1);
        }

        /// <summary>
        /// Returns the last dot-separated segment, e.g. "localhost.area.line" gives "line"; a name
        /// without dots comes back whole. Null or empty input throws.
        /// </summary>
        public string AlarmLevelNameGet(string level)
        {
            if (string.IsNullOrEmpty(level))
                throw new ArgumentNullException("level");
            var nodes = level.Split('.');
            if (nodes.Length == 0)
                return level;
            return nodes[nodes.Length - 1];
        }

        /// <summary>
        /// Returns everything before the last dot, e.g. "localhost.area.line" gives
        /// "localhost.area". A single-segment name is its own parent, so "localhost" gives
        /// "localhost".
        /// </summary>
        public string AlarmLevelParentNameGet(string levelUri)
        {
            if (string.IsNullOrEmpty(levelUri))
                throw new ArgumentNullException("levelUri");

            var nodes = levelUri.Split('.');
            if (nodes.Length <= 0)
                throw new InvalidOperationException("nodes.Length <= 0");

            if (nodes.Length == 1)
                return levelUri;

            var nodesSubset = nodes.Take(nodes.Count() - 1);
            return string.Join(".", nodesSubset);
        }

        /// <summary>
        /// Lists the direct children of a level through the alarm service, defaulting to the
        /// "localhost" root; failure throws with the service message.
        /// </summary>
        public List<CmAlarmLevelChild> AlarmLevelChildrenGet(string levelUri = "localhost")
        {
            var alarmLevel = new List<CmAlarmLevelChild>();
            ResultInfo rc = ServiceConnection<ILantaRelAlarmService>.Use(
                fn => fn.CMGetAlarmLevelChildren(levelUri, out alarmLevel));
            if (!rc.IsSuccessful)
                throw new InvalidOperationException(String.Format("CMGetAlarmLevelChildren. '{0}'", rc.Message));
            return alarmLevel;
        }

        /// <summary>
        /// Finds a level's record by listing its parent's children and matching levelName against
        /// the full dotted path as given. For example, "localhost.area" is looked up among the
        /// children of "localhost". No match throws; with duplicates, the first match wins.
        /// </summary>
        private CmAlarmLevelChild AlarmLevelGet(string levelUri)
        {
            if (string.IsNullOrEmpty(levelUri))
                throw new ArgumentNullException("levelUri");

            var parentLevelUri = this.AlarmLevelParentNameGet(levelUri);

            var callbackResult = this.AlarmLevelChildrenGet(parentLevelUri);
            var matches = callbackResult.Where(al => al.levelName == levelUri);
            if (matches.Count() == 0)
                throw new InvalidOperationException("Did not find the alarm level");
            return matches.First();
        }

        /// <summary>
        /// Clears the sound and message inhibit flags. For the "localhost" root, each direct child
        /// is cleared in turn and the first failure stops the loop, leaving earlier children
        /// already cleared. For any other path, only the single level found by AlarmLevelGet is
        /// cleared. Deeper descendants are not visited here.
        /// </summary>
        public void AlarmLevelActivate(string levelUri)
        {
            if (string.IsNullOrEmpty(levelUri))
                throw new ArgumentNullException("levelUri");

            ResultInfo rc;
            if ("localhost" == levelUri)
            {
                var callbackResult = this.AlarmLevelChildrenGet(levelUri);
                foreach (var nodeInfo in callbackResult)
                {
                    rc = ServiceConnection<ILantaRelAlarmService>.Use(
                        fn => fn.CMSetAlarmLevelInhibit(nodeInfo.levelId, false, (CmAlarmLevelFlags.SoundInhibit | CmAlarmLevelFlags.MsgInhibit), this.GetUserName()));
                    if (!rc.IsSuccessful)
                        throw new InvalidOperationException(String.Format("CMSetAlarmLevelInhibit. '{0}'", rc.Message));
                }
            }
            else
            {
                CmAlarmLevelChild nodeInfo = this.AlarmLevelGet(levelUri);
                rc = ServiceConnection<ILantaRelAlarmService>.Use(
                    fn => fn.CMSetAlarmLevelInhibit(nodeInfo.levelId, false, (CmAlarmLevelFlags.SoundInhibit | CmAlarmLevelFlags.MsgInhibit), this.GetUserName()));
                if (!rc.IsSuccessful)
                    throw new InvalidOperationException(String.Format("CMSetAlarmLevelInhibit. '{0}'", rc.Message));
            }
        }

        /// <summary>
        /// Mirror of AlarmLevelActivate with the inhibit value true, using the same root fan-out
        /// and the same stop-on-first-failure order.
        /// </summary>
        public void AlarmLevelInhibit(string levelUri)
        {
            if (string.IsNullOrEmpty(levelUri))
                throw new ArgumentNullException("levelUri");

            ResultInfo rc;
            if ("localhost" == levelUri)
            {
                var callbackResult = this.AlarmLevelChildrenGet(levelUri);
                foreach (var nodeInfo in callbackResult)
                {
                    rc = ServiceConnection<ILantaRelAlarmService>.Use(
                        fn => fn.CMSetAlarmLevelInhibit(nodeInfo.levelId, true, (CmAlarmLevelFlags.SoundInhibit | CmAlarmLevelFlags.MsgInhibit), this.GetUserName()));
                    if (!rc.IsSuccessful)
                        throw new InvalidOperationException(String.Format("CMSetAlarmLevelInhibit. '{0}'", rc.Message));
                }
            }
            else
            {
                CmAlarmLevelChild nodeInfo = this.AlarmLevelGet(levelUri);
                rc = ServiceConnection<ILantaRelAlarmService>.Use(
                    fn => fn.CMSetAlarmLevelInhibit(nodeInfo.levelId, true, (CmAlarmLevelFlags.SoundInhibit | CmAlarmLevelFlags.MsgInhibit), this.GetUserName()));
                if (!rc.IsSuccessful)
                    throw new InvalidOperationException(String.Format("CMSetAlarmLevelInhibit. '{0}'", rc.Message));
            }
        }

        /// <summary>
        /// Inhibits the definition behind each alarm and reports per-alarm problems as localized
        /// messages instead of throwing. Alarms whose m_ulComNo is 65535 are skipped, with one
        /// notice added for the first such alarm only. A failed station lookup or failed inhibit
        /// adds one failure message per alarm. A record that cannot be fetched still throws, and
        /// messages gathered so far are lost.
        /// </summary>
        public List<string> AlarmLevelInhibitByAlarmId(
            IEnumerable<VfiLrmFlatMetaColumns> alarms)
        {
            if (alarms == null) throw new ArgumentNullException("alarms");
            ServiceCustomGrid.GetManager().DemandPermission((Permission)18);

            var alarmsToInhibit = alarms.Select(a => a.EventId);
            bool isSystemInhibit = true;
            var retValue = new List<String>();
            foreach (var alarmId in alarmsToInhibit)
            {
                CmAlertShort alert = this.GetAlertShort(alarmId);
                if (65535 == alert.m_ulComNo)
                {
                    if (isSystemInhibit)
                    {
                        string msg = Localize.GetString("IDS_INHIBIT_SYSTEM_ALARM");
                        retValue.Add(msg);
                        isSystemInhibit = false;
                    }
                    continue;
                }
                ushort stationId = 0;
                ResultInfo rc = ServiceConnection<ILantaRelNetworkService>.Use(
                    fn => fn.CMNetworkGetStationIdByName(out stationId, alert.m_stnName));
                if (rc.IsSuccessful)
                {
                    // The definition id is derived as 65534 minus m_ulComNo, e.g. 65000 gives 534;
                    // GetHelpText uses the same derivation.
                    UInt32 alarmDefId = (65534u - alert.m_ulComNo);
                    rc = AlarmDefintionInhibit(stationId, alarmDefId);
                }
                if (rc.IsFailure)
                {
                    const string remark = "";
                    var msg = Localize.GetString("IDS_INHIBITION_FAILED", remark);
                    retValue.Add(msg);
                }
            }
            return retValue;
        }

        /// <summary>
        /// Returns the alarm's handler name, or an empty string when it has none, under the same
        /// permission HandlerPersist demands.
        /// </summary>
        public string HandlerGet(EnvironmentBase environment, VfiLrmFlatMetaColumns alarmsIds)
        {
            if (environment == null) throw new ArgumentNullException("environment");
            
            ServiceCustomGrid.GetManager().DemandPermission((Permission)14);
            var alarm = this.GetAlertShort(alarmsIds.EventId);
            if (string.IsNullOrEmpty(alarm.m_szHandlerName))
                alarm.m_szHandlerName = string.Empty;
            return alarm.m_szHandlerName;
        }

        /// <summary>
        /// Writes one handler name to every given alarm in a single stamp call using the
        /// handler-name action; no configuration flag or alarm state is checked here.
        /// </summary>
        public void HandlerPersist(
            EnvironmentBase environment,
            IEnumerable<VfiLrmFlatMetaColumns> alarmsIds,
            string handlerName)
        {
            if (environment == null) throw new ArgumentNullException("environment");
            if (alarmsIds == null) throw new ArgumentNullException("alarmsIds");
            if (handlerName == null) throw new ArgumentNullException("handlerName");
            
            ServiceCustomGrid.GetManager().DemandPermission((Permission)14);

            IEnumerable<UInt32> justTheIds = alarmsIds.Select(a => a.EventId);

            this.StampAlert(justTheIds, AcknowledgeType.CM_HANDLER_NAME, handlerName);
        }

        /// <summary>
        /// Returns text only for records whose m_usEvent has the bit with value 2 set, e.g. 2 or 3
        /// pass and 1 fails. Records created by MessagePersist have Event 2, so they pass.
        /// </summary>
        public string GetMessage(EnvironmentBase environment, UInt32 messageId)
        {
            if (environment == null) throw new ArgumentNullException("environment");

            ServiceCustomGrid.GetManager().DemandPermission((Permission)13);
            var alarm = this.GetAlertShort(messageId);
            if ((alarm.m_usEvent & 2) != 2)
                throw new MaestroException("THIS_IS_NOT_A_MESSAGE");
            return alarm.m_szText;
        }

        /// <summary>
        /// Creates a new record holding the message text and returns its id. The fixed fields
        /// include Event 2, which GetMessage requires, and ComNo 65535, which
        /// AlarmLevelInhibitByAlarmId skips.
        /// </summary>
        public uint MessagePersist(EnvironmentBase environment, string message)
        {
            if (environment == null) throw new ArgumentNullException("environment");
            if (message == null) throw new ArgumentNullException("message");

            ServiceCustomGrid.GetManager().DemandPermission((Permission)13);
            CmStartAlarm alarm = new CmStartAlarm
            {
                Text = message,
                Severity = 0,
                Class = 1073741824u,
                Zone = 0,
                Att = new CmAlertAtt
                {
                    Discard = false,
                    AutoAck = true,
                    History = true,
                    System = true,
                    HelpFile = true
                },
                Seconds = 0,
                MilliSeconds = 0,
                Event = 2,
                ComNo = 65535,
                Groups = 1u
            };
            string family = string.Empty;            
            // The result of this call is not inspected; if it writes nothing, family stays empty
            // and the record is started with an empty family.
            ServiceConnection<ILantaRelAlarmService>.Use(
                fn => { fn.CMGetNextUniqueAHPFileName(out family); });
            alarm.Family = string.IsNullOrEmpty(family) ? string.Empty : family;
            uint pAlarmId = 0;
            ResultInfo rc = ServiceConnection<ILantaRelAlarmService>.Use(
                fn => fn.CMStartAlarm(alarm, out pAlarmId));
            if (!rc.IsSuccessful)
                throw new Exception(String.Format("Could not start alert. '{0}'", rc.Message));
            return pAlarmId;
        }

        /// <summary>
        /// Replaces the text of an existing record and returns its id unchanged. Any failure from
        /// the service surfaces as NotImplementedException, without the service message.
        /// </summary>
        public uint MessagePersist(EnvironmentBase environment, string message, VfiLrmFlatMetaColumns alarm)
        {
            if (environment == null) throw new ArgumentNullException("environment");
            if (message == null) throw new ArgumentNullException("message");

            ServiceCustomGrid.GetManager().DemandPermission((Permission)13);
            ResultInfo rc = ServiceConnection<ILantaRelAlarmService>.Use(
                fn => fn.CMSetAlertText(alarm.EventId, message));
            if (!rc.IsSuccessful)
                throw new NotImplementedException("Not implemented if cannot use 'CMSetAlertText'");
            return alarm.EventId;
        }

        /// <summary>
        /// Loads the current record and then delegates; the return value is the updated comment
        /// text the service hands back.
        /// </summary>
        public string CommentPersist(VfiLrmFlatMetaColumns alarmId, string comment)
        {
            CmAlertShort alert = this.GetAlertShort(alarmId.EventId);
            return this.CommentPersist(alarmId, comment, alert);
        }

        /// <summary>
        /// Online rows write by event id and get a comment id back. Offline rows resolve the
        /// station from the record and write by the record's existing comment id. On success the id
        /// is stored into the passed record, which Acknowledge keeps in its batches. On failure a
        /// localized notice is logged first, then NOT_SUPPORTED maps to its keyed exception and
        /// anything else to a generic one.
        /// </summary>
        private string CommentPersist(VfiLrmFlatMetaColumns alarmId, string comment, CmAlertShort alertShort)
        {
            if (comment == null) throw new ArgumentNullException("comment");
            string commentId = alertShort.m_CommentId;
            string pszUpdatedComment = string.Empty;

            ResultInfo rc;

            // The switch matches exact values, so a value combining Online with other flags
            // reaches the default branch and throws; CommentGet tests the same field with a bit
            // mask instead.
            switch (alarmId.IsOnlineOrOffline)
            {
                case EventSummaryAlarmFilterOnline.Online:
                    rc = ServiceConnection<ILantaRelAlarmService>.Use(fn => fn.CMAlarmWriteComment(alarmId.EventId, this.GetUserName(), comment, out commentId, out pszUpdatedComment));
                    break;

                case EventSummaryAlarmFilterOnline.Offline:
                    ushort stationId = this.GetStationIDByName(alertShort.m_stnName);
                    rc =
                        ServiceConnection<ILantaRelAlarmService>.Use(
                            fn => fn.CMAlarmWriteCommentById(stationId, this.GetUserName(), comment, commentId, out pszUpdatedComment));
                    break;

                default:
                    throw new ArgumentOutOfRangeException("Invalid IsOnlineOrOffline state for an alarm.");
            }

            if (rc.IsSuccessful)
            {
                alertShort.m_CommentId = commentId;
            }
            else
            {
                ServiceConnection<ILantaRelGeneralService>.Use(fn => fn.LogInCM(Localize.GetString("IDS_ALARM_FORCE_COMMENT_ERROR"), false));

                if (Results.NOT_SUPPORTED.ResultCode == rc.ResultCode)
                    throw new MaestroException("EVENT_SUMMARY_COMMENT_NOT_SUPPORTED");
                throw new Exception(string.Format("Could not write alarm comment. '{0}'", rc.Message));
            }

            return pszUpdatedComment;
        }

        /// <summary>
        /// Rows with the Online bit read the comment id from the live record; all others use the id
        /// cached on the row. Either way, the text is read by the row's station and that id, and
        /// any failure throws.
        /// </summary>
        public string CommentGet(VfiLrmFlatMetaColumns col)
        {
            string commentId = string.Empty;

            if ((col.IsOnlineOrOffline & EventSummaryAlarmFilterOnline.Online) == EventSummaryAlarmFilterOnline.Online)
            {
                CmAlertShort alert = this.GetAlertShort(col.EventId);
                commentId = alert.m_CommentId;
            }
            else
            {
                commentId = col.CommentId;
            }

            ushort stnId = this.GetStationIDByName(col.Station);
            string pszComment = string.Empty;
            ResultInfo rc = ServiceConnection<ILantaRelAlarmService>.Use(
                fn =>
                fn.CMAlarmReadCommentById(stnId, commentId, out pszComment));
            if (!rc.IsSuccessful)
                throw new Exception(string.Format("CMAlarmReadCommentById failed: '{0}'", rc.Message));
            return pszComment;
        }

        /// <summary>
        /// Lists the configured class names. Any failure throws, so an empty list means the service
        /// returned no names.
        /// </summary>
        public List<string> GetClassNames()
        {
            List<string> classNames = new List<string>();

            ResultInfo rc = ServiceConnection<ILantaRelGeneralService>.Use(
                fn => fn.CMGetClassNames(out classNames));
            if (rc.IsFailure)
                throw new Exception("Error fetching class names");

            return classNames;
        }

        /// <summary>
        /// Lists the alarm user field names; failure throws with the service method name as the
        /// message.
        /// </summary>
        public List<string> GetAlarmUserFieldNames()
        {
            var alarmUserFieldNames = new List<string>();

            ResultInfo rc = ServiceConnection<ILantaRelGeneralService>.Use(
                fn => fn.CMGetAlarmUserFieldNames(out alarmUserFieldNames));
            if (rc.IsFailure)
                throw new Exception("CMGetAlarmUserFieldNames");
            return alarmUserFieldNames;
        }

        /// <summary>
        /// Lists the alarm user status names; failure throws with the service method name as the
        /// message.
        /// </summary>
        public List<string> GetAlarmUserStatusNames()
        {
            var alarmUserStatusNames = new List<string>();

            ResultInfo rc = ServiceConnection<ILantaRelGeneralService>.Use(
                fn => fn.CMGetAlarmUserStatusNames(out alarmUserStatusNames));
            if (rc.IsFailure)
                throw new Exception("CMGetAlarmUserStatusNames");
            return alarmUserStatusNames;
        }

        /// <summary>
        /// Downloads a help page and decodes it as UTF-8. A 404 becomes the domain exception keyed
        /// AFX_IDS_NO_ASSIST, whether it arrives as a response or, as HttpWebRequest does for error
        /// statuses, as a WebException. Any other status throws a generic exception, and other
        /// WebExceptions are rethrown unchanged.
        /// </summary>
        private string GetHelpText(string url)
        {
            var req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "GET";
            req.ContentType = "text/html";
            req.Accept = "text/html";
            req.UserAgent = "ServiceEventSummary";
            req.ContentLength = 0;
            try
            {
                using (var response = (HttpWebResponse)req.GetResponse())
                {
                    switch (response.StatusCode)
                    {
                        case HttpStatusCode.OK:
                            var encoding = new UTF8Encoding();
                            using (var readStream = new System.IO.StreamReader(
                                response.GetResponseStream(), encoding))
                            {
                                var text = readStream.ReadToEnd();
                                return text;
                            }
                        case HttpStatusCode.NotFound:
                            throw new MaestroException("AFX_IDS_NO_ASSIST");
                        default:
                            throw new Exception("Could not read web page");
                    }
                }
            }
            catch (WebException ex)
            {
                var webResponse = ex.Response as HttpWebResponse;
                if (webResponse == null)
                    throw;
                switch (webResponse.StatusCode)
                {
                    case HttpStatusCode.NotFound:
                        throw new Welrevio.BO.MaestroException("AFX_IDS_NO_ASSIST");
                    default:
                        throw;
                }
            }
        }

        public HelpText GetHelpText(EnvironmentBase environment, int instanceId, UInt32 alarmId)
        {
            EventSummaryConfigure configure = EventViewerRepository.GetManager().ConfigureGet(instanceId, environment.PortalId, environment.LanguageId, environment.UserGuid);
            if (!configure.AllowAlarmAssistance)
                throw new MaestroException("OPERATION_NOT_ALLOWED");

            ServiceCustomGrid.GetManager().DemandPermission((Permission)15);
            var alert = this.GetAlertShort(alarmId);

            if (!alert.m_Attr.HelpFile)
                throw new MaestroException("AFX_IDS_NO_ASSIST");

            UInt16 stnId = this.GetStationIDByName(alert.m_stnName);
            var alarm = new CmAlertDef();
            string expression = string.Empty;
            var xAlarmId = (65534u - alert.m_ulComNo);
            ResultInfo rc = ServiceConnection<ILantaRelAlarmService>.Use(
                fn =>
                fn.CMGetAlarmDef(stnId, xAlarmId, out alarm, out expression));
            if (!rc.IsSuccessful)
                throw new Exception(String.Format("Could not retrieve alert info. '{0}'", rc.Message));
            if (!alarm.attr.HelpFile)
                throw new MaestroException("AFX_IDS_NO_ASSIST");
            return new HelpText
                           {
                               Type = Welrevio.BO.Apps.EventSummary.HelpTextType.HTML,
                               Text = GetHelpText(string.Format("{0}/{1}.html", GetWebRoot(), alarm.InfoFile))
                           };
        }

        /// <summary>
        /// Writes one audit entry per alarm and keeps going past failures, logging each one with
        /// the alarm text. After the loop, any failures throw one exception carrying the count,
        /// with the last caught exception as inner. By then the stamp has already succeeded, so the
        /// alarms stay acknowledged.
        /// </summary>
        private void LogAcktoAT(IEnumerable<Tuple<UInt32, CmAlertShort>> alarmsIds)
        {
            if (alarmsIds == null) throw new ArgumentNullException("alarmsIds");

            Exception e = null;
            int failedLogEntries = 0;
            foreach (var alarmId in alarmsIds)
            {
                try
                {
                    this.LogAcktoAT(alarmId); 
                }
                catch (Exception ex1)
                {
                    failedLogEntries++;
                    e = ex1;
                    ServiceConnection<ILantaRelGeneralService>.Use(
                        fn => fn.LogInCM(string.Format(Localize.GetString("ALARMACK_DID_NOT_AUDIT"), alarmId.Item2.m_szText, ex1.Message), false));
                }
            }
            if (failedLogEntries > 0)
                throw new Exception(String.Format("Unable to write {0} audit trails", failedLogEntries), e);
        }

        /// <summary>
        /// Builds an acknowledge-action audit record carrying the alarm text as Info1 and writes it
        /// under the request user.
        /// </summary>
        private void LogAcktoAT(Tuple<UInt32, CmAlertShort> alarmsId)
        {
            if (alarmsId == null) throw new ArgumentNullException("alarmsId");

            CMATLog log = new CMATLog
            {
                ActionType = CMATActionType.ACK_ALARM_ACTION,
                SourceType = CMATSourceType.CMAT_TYPE_SYSTEM,
                SourceName = String.Empty,
                SourceIPAddress = String.Empty,
                CommonInfo =
                    new CMATCommonInfo
                    {
                        Info1 = alarmsId.Item2.m_szText,
                        Info2 = String.Empty,
                        ObjectName = String.Empty
                    },
                TagInfo = null,
                MacroName = String.Empty,
                ZoneName = String.Empty
            };


            ResultInfo result = ServiceConnection<ILantaRelGeneralService>.Use(
                fn => fn.CMAuditTrailLog(GetUserName(), log));
            // A result code other than 1 only adds a service-log line and does not throw, so the
            // batch overload counts only exceptions raised by the calls themselves.
            if (result.ResultCode != 1)
                ServiceConnection<ILantaRelGeneralService>.Use(
                    fn => fn.LogInCM("Error attempting to write to the audit", false));
        }
    }
}
