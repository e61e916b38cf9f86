/*
 * Serves the desktop BACnet viewer: HTML views for an object and its tabs, plus JSON endpoints
 * that read a tag's BACnet object, list enumeration names and write properties. Each data action
 * first takes the session from ServiceBACnet, demands the BACnetView permission and resolves a
 * station, then sends an anonymous request object through BACnetWS.HandleRequest and returns the
 * typed reply as a JsonResult. Reading a tag takes two round trips: getObjectForTag finds the
 * device and object linked to the tag, then readProperties reads that object's properties, which
 * ServiceBACnet.ConfigurationGet pairs with view settings chosen by object type. Failures surface
 * as CMException.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.Web.Configuration;

using Welrevio.Apps.Core.Infrastructure;
using Welrevio.Web.Framework.Controllers.App;
using Welrevio.Web.Framework;
using Welrevio.BO.Network;
using Welrevio.Apps.Viewer.BACnet.Services;
using Welrevio.BO;
using Welrevio.BO.Security.ControlMaestro;
using Welrevio.Apps.Viewer.BACnet.Models;
using Welrevio.BO.Session;
using Welrevio.BO.Tags;
using NLog;

namespace Welrevio.Apps.Viewer.BACnet.Controllers
{
    /// <summary>
    /// Apps BACnet controller to manage actions.
    /// </summary>
    public class AppsBACnetController : AbstractAppController
    {

        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Default constructor.
        /// </summary>
        public AppsBACnetController()
        {

            //Layout
            ViewData["Layout"] = !string.IsNullOrEmpty(EngineContext.Current.Application.Layout) && !string.IsNullOrWhiteSpace(EngineContext.Current.Application.Layout) ? EngineContext.Current.Application.Layout : string.Empty;

            //Resource
            ViewData["Object.js"] = WebResourceHelper.GetResourceUrl<AppsBACnetController>("Welrevio.Apps.Viewer.BACnet.Scripts.Object.js");
            // The script URLs are resolved from resources of this assembly and handed to the views
            // through ViewData; setting them in the constructor makes them available to whichever
            // action runs for the request.
            ViewData["BACnetProperty.js"] = WebResourceHelper.GetResourceUrl<AppsBACnetController>("Welrevio.Apps.Viewer.BACnet.Scripts.BACnetProperty.js");
            ViewData["welrevio.ui.bacnet.js"] = WebResourceHelper.GetResourceUrl<AppsBACnetController>("Welrevio.Apps.Viewer.BACnet.Scripts.welrevio.ui.bacnet.js");
        }

        /// <summary>
        /// Initialize app model and embed in html page to generate view.
        /// </summary>
        /// <returns>It returns Index view.</returns>
        [Authorize]
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
        public override ActionResult Load(int? id)
        {
            //The Viewer BACnet model
            BACnetModel model = new BACnetModel()
            {
                Context = AppEnvironment.Context,
                Environment = base.Environment,
                AppContainerID = AppEnvironment.AppContainerID
            };
            // The control ID joins the container ID, "BACnet" and the id, for example container
            // "C1" with id 5 gives "C1BACnet5", and a missing id gives "C1BACnetempty".
            model.ControlID = AppEnvironment.AppContainerID + "BACnet" + (id == null ? "empty" : "" + id);
            this.ModulePath = AbstractAppController.ModuleTypes.Empty;
            
            return new HttpStatusCodeResult((int)System.Net.HttpStatusCode.NotFound);
        }
        
        /// <summary>
        /// The same URL serves two purposes: a request whose content type contains
        /// "application/json" gets the object's data, any other request gets the HTML Object view.
        /// </summary>
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
        [Authorize]
        public ActionResult Object(int id = -1)
        {
            // IndexOf is used rather than equality so a content type with parameters, such as
            // "application/json; charset=utf-8", still takes the JSON branch.
            if (!string.IsNullOrEmpty(this.Request.ContentType) && this.Request.ContentType.IndexOf("application/json") >= 0)
            {
                // -1 is the parameter default, so it marks a JSON request that supplied no id.
                if (id == -1)
                {
                    throw new CMException("Invalid tag ID");
                }
                return ObjectAsJson(id);
            }
            // The HTML branch demands the permission here; the JSON branch does so inside
            // ObjectAsJson.
            ServiceBACnet.GetManager().DemandPermission(Permission.BACnetView);
            return View("Welrevio.Apps.Viewer.BACnet.Views.ModulesBACnet.Object");
        }


        [Authorize]
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
        private ActionResult ObjectAsJson(int tagId)
        {
            // The session is fetched first (GetSessionID throws when there is none), then the
            // permission is demanded, before any request reaches the station.
            Session sid = ServiceBACnet.GetManager().GetSessionID();
            ServiceBACnet.GetManager().DemandPermission(Permission.BACnetView);

            int tagStationId = TagName.GetStationIDFromNetworkTagID(tagId);
            Station station = null;
            if (tagStationId == 0 && TagName.IsLocalTag(tagStationId, tagId))
            {
                station = new Station() { IPAddress = "127.0.0.1", IsLocal = true, Name = "", Number = 0 };

            }else{
                station = ServiceBACnet.GetManager().GetLocalStation();
            }

            // Only tags whose derived station number equals the resolved station's number are
            // served; otherwise the exception text carries both numbers, for example station 0 and
            // tag station 3 gives "0, 3".
            if (station.Number != tagStationId)
            {
                throw new CMException(String.Format("Cannot view remote bacnet tags: {0}, {1}.", station.Number, tagStationId));
            }

            string authUser = ServiceBACnet.GetManager().GetUsername();
            // The service receives the local tag ID converted from the network tag ID, together
            // with the name of the authenticated user.
            var request = new { request = "getObjectForTag", u = authUser, tagId = TagName.GetLocalTagIDFromNetworkTagID(tagId) };
            BACnetObjectForTag res = BACnetWS.GetManager().HandleRequest<BACnetObjectForTag>(sid, station, request);
            // A null reply, device or object is treated as one failure case, covering both an
            // unknown or unauthorized user and a tag with no BACnet link.
            if (res == null || res.device == null || res.@object == null)
            {
                throw new CMException("Request failure: 'user is unknown or not authorized' or 'tag is unknown or not linked to BACnet'");
            }

            // The second request reads properties of the object found above, addressed by its
            // device instance and by its object type and instance.
            var request2 = new { request = "readProperties", deviceInstance = res.device.instance, objectId = new { type = res.@object.type, instance = res.@object.instance } };
            JsonProperties result = BACnetWS.GetManager().HandleRequest<JsonProperties>(sid, station, request2);

            // The view settings are chosen from the object type in res, so they match the object
            // whose properties were just read.
            BACnetPropertyViewConfig propertyViewsConf = ServiceBACnet.GetManager().ConfigurationGet(result, res);

            // The reply combines the tag's object description, the commandable flag and
            // active/inactive texts from the view config, the raw property list and the
            // per-property view settings; AllowGet lets the JSON be returned to a GET request.
            return new JsonResult
            {
                Data = new
                {
                    objectForTag= res,
                    objectIsCommandable = propertyViewsConf.objectIsCommandable,
                    activeText = propertyViewsConf.activeText,
                    inactiveText = propertyViewsConf.inactiveText,
                    deviceInstance = "null",
                    
                    properties = result.properties,
                    propertiesConf = propertyViewsConf.propConfig
                },
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }


        [Authorize]
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
        public ActionResult Tab(string id)
        {
            // The view name is built by appending id, so id "General" renders
            // "Welrevio.Apps.Viewer.BACnet.Views.ModulesBACnet.Tab.General".
            return View("Welrevio.Apps.Viewer.BACnet.Views.ModulesBACnet.Tab." + id);
            
        }

        [Authorize]
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
        public ActionResult PropertyEnum(int propertyId, int objectType)
        {
            // Same session-then-permission order as ObjectAsJson; the request has no tag, so it
            // always goes to the local station without a station check.
            Session sid = ServiceBACnet.GetManager().GetSessionID();
            ServiceBACnet.GetManager().DemandPermission(Permission.BACnetView);

            Station station = ServiceBACnet.GetManager().GetLocalStation();

            // The anonymous members propertyId and objectType take their names from the
            // parameters, so the service receives keys "propertyId" and "objectType".
            var request = new { request = "getEnumNames", propertyId, objectType };
            PropertyEnumNames names = BACnetWS.GetManager().HandleRequest<PropertyEnumNames>(sid, station, request);
            return new JsonResult
            {
                Data = names,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        [Authorize]
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
        [HttpPost]
        public ActionResult Property(int tagId, ModifiedProperties modifiedProperties)
        {
            // Session first, then the permission demand, before anything is sent to the station.
            Session sid = ServiceBACnet.GetManager().GetSessionID();
            ServiceBACnet.GetManager().DemandPermission(Permission.BACnetView);

            int tagStationId = TagName.GetStationIDFromNetworkTagID(tagId);
            Station station = ServiceBACnet.GetManager().GetLocalStation();
            // Unlike ObjectAsJson there is no special case for local tags: the tag's derived
            // station number must equal the local station's number.
            if (station.Number != tagStationId)
            {
                throw new CMException("Cannot view remote bacnet tags");
            }

            List<BACnetProperty> jsonProps = new List<BACnetProperty>();
            // Each posted property is turned into a BACnetProperty by
            // ModifiedJsonPropertyConverter before being sent, so the service receives the same
            // shape that readProperties returns.
            foreach (ModifiedBACnetProperty prop in modifiedProperties.properties)
            {
                jsonProps.Add(ModifiedJsonPropertyConverter.GetInstance().ToJsonProperty(prop));
            }

            // A request without a priority is written at priority 8; the cast below is valid
            // because priority always has a value from here on.
            if (!modifiedProperties.priority.HasValue)
            {
                modifiedProperties.priority = 8; //default priority
            }

            // The write request addresses the object by deviceInstance and by objectId type and
            // instance, all taken from the posted model.
            var request = new { request = "writeProperties", deviceInstance = modifiedProperties.deviceInstance, objectId = new { type = modifiedProperties.objectId.type, instance = modifiedProperties.objectId.instance }, priorityLevel = (int)modifiedProperties.priority, properties = jsonProps };
            BACnetStatus result = BACnetWS.GetManager().HandleRequest<BACnetStatus>(sid, station, request);
            // The status is lower-cased before comparing, so "OK", "Ok" and "ok" all count as
            // success.
            if (result.status.ToLower() == "ok")
            {
                // On success the JSON data is an HttpStatusCodeResult object carrying 200 and a
                // message, returned inside a JsonResult.
                return new JsonResult
                {
                    Data = new HttpStatusCodeResult((int)System.Net.HttpStatusCode.OK, "Property/properties updated"),
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
            // Any other status raises a CMException whose message joins the status and the error
            // text from the reply.
            throw new CMException("Failure writing property: " + result.status + ". " + result.error);
        }


    }

}
