/*
 * Builds, for one BACnet object, the table that tells the viewer how each property is shown and
 * edited, and wraps session lookup plus two list queries sent to the BACnet web service. Callers
 * get a fresh instance from GetManager, so no state is kept between calls; each web-service call
 * takes the session from GetSessionID and sends it with the local station. ConfigurationGet first
 * fills a fixed set of property views keyed by lower-case property name, then two switches on the
 * object type change that set, the second applied after the first so its entries win.
 */
using System;
using System.Collections.Generic;
using Welrevio.Apps.Viewer.BACnet.Models;
using Welrevio.BO.Network;
using Welrevio.BO.Session;
using Welrevio.Utilities.Security.Auditor;
using Welrevio.BO.Security.ControlMaestro;
using NLog;
using Welrevio.Session;
using Welrevio.Session.Util;
using Welrevio.BO;


namespace Welrevio.Apps.Viewer.BACnet.Services
{

    /// <summary>
    /// Service to read/write data.
    /// </summary>
    public partial class ServiceBACnet
    {

        #region Methods

        /// <summary>
        /// Obtains manager.
        /// </summary>
        /// <returns>It returns manager.</returns>
        public static ServiceBACnet GetManager()
        {
            // Each call returns a new instance and nothing is cached, so calling GetManager
            // several times within one action, as the controller does, is expected.
            return new ServiceBACnet();
        }

        #endregion


        public Session GetSessionID()
        {
            // The session comes from the SessionHandler singleton for the current context.
            Session sid = SessionHandler.Instance.SessionGet();
            // A missing session raises CMException at once, so every caller can pass the result to
            // BACnetWS without its own null check.
            if(sid == null)
            {
                throw new CMException("BACnet-AdminConsole could not get session in local context");
            }
            return sid;
        }

        /// <summary>
        /// objForTag.@object must be non-null because both switches read its type; the controller
        /// checks this before calling. Keys are lower-case property names, plus names ending in
        /// "_SIZE" for array lengths.
        /// </summary>
        public BACnetPropertyViewConfig ConfigurationGet(JsonProperties props, BACnetObjectForTag objForTag)
        {

            // A new config starts with objectIsCommandable false and the texts "active" and
            // "inactive"; the switches at the end may change all three.
            BACnetPropertyViewConfig propConfig = new BACnetPropertyViewConfig();

            BACnetPropertyView propView;

            // Dictionary.Add throws ArgumentException on a key that is already present, so each
            // Add in this method must use a new key; keys set a second time go through the
            // indexer, which replaces the entry.
            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "undefined", Nullable = true, ReadOnly = true, Unit = "undefined" };
            propConfig.propConfig.Add("object_type", propView);

            propView = new BACnetPropertyView() { ViewType = "hidden", EditType = "undefined", Nullable = true, ReadOnly = true, Unit = "undefined" };
            // object_instance and object_name share one view instance, so changing a field through
            // one key would also change the other; the same holds for each group of keys added
            // from one propView below.
            propConfig.propConfig.Add("object_instance", propView);
            propConfig.propConfig.Add("object_name", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "enum", Unit = "undefined", Nullable = true };
            // object_type was added above, so the indexer replaces its read-only view with an enum
            // view whose ReadOnly stays false; Add here would throw.
            propConfig.propConfig["object_type"] = propView;

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "number", Unit = "undefined", Nullable = true};
            propConfig.propConfig.Add("description", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "enum", Unit = "undefined", Nullable=true };
            propConfig.propConfig.Add("status", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "enum", Unit = "undefined", Nullable = true };
            propConfig.propConfig.Add("event_state", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "number", Unit = "undefined", Nullable = true };
            propConfig.propConfig.Add("reliability", propView);
            
            // Boolean views set no Nullable, so it stays false, unlike the nullable views around
            // them; out_of_service, polarity, daylight_savings_status, active_cov_subscriptions
            // and confirmed_notifications follow this pattern.
            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "boolean", Unit = "undefined" };
            propConfig.propConfig.Add("out_of_service", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "number", Unit = "undefined", Nullable = true };
            propConfig.propConfig.Add("present_value", propView);
            
            // From units through deadband the views set Unit to "units" instead of "undefined";
            // the units entry itself is an enum view carrying the same Unit value.
            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "enum", Unit = "units", Nullable = true };
            propConfig.propConfig.Add("units", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "number", Unit = "units", Nullable = true };
            propConfig.propConfig.Add("high_limit", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "number", Unit = "units", Nullable = true };
            propConfig.propConfig.Add("low_limit", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "number", Unit = "units", Nullable = true };
            propConfig.propConfig.Add("relinquish_default", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "number", Unit = "units", Nullable = true };
            propConfig.propConfig.Add("min_pres_value", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "number", Unit = "units", Nullable = true };
            propConfig.propConfig.Add("max_pres_value", propView);
            
            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "number", Unit = "units", Nullable = true };
            propConfig.propConfig.Add("cov_increment", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "number", Unit = "units", Nullable = true };
            propConfig.propConfig.Add("resolution", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "number", Unit = "units", Nullable = true };
            propConfig.propConfig.Add("deadband", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "enum", Unit = "undefined", Nullable = true };
            propConfig.propConfig.Add("limit_enable", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "enum", Unit = "undefined", Nullable = true };
            propConfig.propConfig.Add("event_enable", propView);

            // acked_transitions and status_flags are the two entries edited as bitstrings.
            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "bitstring", Unit = "undefined", Nullable = true };
            propConfig.propConfig.Add("acked_transitions", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "enum", Unit = "undefined", Nullable = true };
            propConfig.propConfig.Add("notify_type", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "number", Unit = "undefined", Nullable = true };
            propConfig.propConfig.Add("event_time_stamps", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "number", Unit = "undefined", Nullable = true };
            propConfig.propConfig.Add("notification_class", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "number", Unit = "undefined", Nullable = true };
            propConfig.propConfig.Add("time_delay", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "number", Unit = "undefined", Nullable = true };
            propConfig.propConfig.Add("event_detection_enable", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "boolean", Unit = "undefined" };
            propConfig.propConfig.Add("polarity", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "enum", Unit = "undefined", Nullable=true };
            // profile and object_list share the enum view created on the line above.
            propConfig.propConfig.Add("profile", propView);
            propConfig.propConfig.Add("object_list", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "enum", Unit = "undefined", Nullable=true };
            propConfig.propConfig.Add("alarm_value", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "enum", Unit = "undefined", Nullable = true };
            propConfig.propConfig.Add("alarm_values", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "enum", Unit = "undefined", Nullable = true };
            propConfig.propConfig.Add("fault_values", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "enum", Unit = "undefined", Nullable = true };
            propConfig.propConfig.Add("feedback_value", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "bitstring", Unit = "undefined", Nullable = true };
            propConfig.propConfig.Add("status_flags", propView);

            // local_date and local_time are the only entries with the date and time edit types.
            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "date", Unit = "undefined", Nullable = true };
            propConfig.propConfig.Add("local_date", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "time", Unit = "undefined", Nullable = true };
            propConfig.propConfig.Add("local_time", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "number", Unit = "undefined", Nullable = true };
            propConfig.propConfig.Add("utc_offset", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "boolean", Unit = "undefined" };
            propConfig.propConfig.Add("daylight_savings_status", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "number", Unit = "undefined", Nullable = true };
            propConfig.propConfig.Add("time_of_state_count_reset", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "number", Unit = "undefined", Nullable = true };
            propConfig.propConfig.Add("elapsed_active_time", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "number", Unit = "undefined", Nullable = true };
            propConfig.propConfig.Add("total_record_count", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "number", Unit = "undefined", Nullable = true };
            propConfig.propConfig.Add("prescale", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "number", Unit = "undefined", Nullable = true };
            propConfig.propConfig.Add("accumulated_value", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "number", Unit = "undefined", Nullable = true };
            propConfig.propConfig.Add("scale", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "number", Unit = "undefined", Nullable = true };
            propConfig.propConfig.Add("max_value", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "number", Unit = "undefined", Nullable = true };
            propConfig.propConfig.Add("pulse_rate", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "number", Unit = "undefined", Nullable = true };
            propConfig.propConfig.Add("output_units", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "number", Unit = "undefined", Nullable = true };
            propConfig.propConfig.Add("quality_indicator", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "boolean", Unit = "undefined" };
            propConfig.propConfig.Add("active_cov_subscriptions", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "number", Unit = "undefined", Nullable = true };
            // deviation_limit, cov_resubscription_interval and limit_monitoring_interval share
            // this number view.
            propConfig.propConfig.Add("deviation_limit", propView);
            propConfig.propConfig.Add("cov_resubscription_interval", propView);
            propConfig.propConfig.Add("limit_monitoring_interval", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "number", Unit = "undefined", Nullable = true };
            // Five keys, from subordinate_list to backup_failure_timeout, share this single number
            // view.
            propConfig.propConfig.Add("subordinate_list", propView);
            propConfig.propConfig.Add("subordinate_annotations", propView);
            propConfig.propConfig.Add("device_address_binding", propView);
            propConfig.propConfig.Add("local_forwarding_only", propView);
            propConfig.propConfig.Add("backup_failure_timeout", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "number", Unit = "undefined", Nullable = true };
            propConfig.propConfig.Add("recipient_list", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "boolean", Unit = "undefined" };
            propConfig.propConfig.Add("confirmed_notifications", propView);

            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "number", Unit = "undefined", Nullable = true };
            propConfig.propConfig.Add("last_notify_record", propView);
            
            //for array types, add a property.view with name with suffix "_SIZE"
            propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "number", Unit = "undefined", Nullable = true };
            // All fourteen "_SIZE" keys share this single view instance.
            propConfig.propConfig.Add("priority_array_SIZE", propView);
            propConfig.propConfig.Add("relinquish_default_SIZE", propView);
            propConfig.propConfig.Add("limit_enable_SIZE", propView);
            propConfig.propConfig.Add("event_time_stamps_SIZE", propView);
            propConfig.propConfig.Add("event_enable_SIZE", propView);
            propConfig.propConfig.Add("alarm_values_SIZE", propView);
            propConfig.propConfig.Add("fault_values_SIZE", propView);
            propConfig.propConfig.Add("log_buffer_SIZE", propView);
            propConfig.propConfig.Add("history_log_SIZE", propView);
            propConfig.propConfig.Add("active_cov_subscriptions_SIZE", propView);
            propConfig.propConfig.Add("object_list_SIZE", propView);
            propConfig.propConfig.Add("structured_object_list_SIZE", propView);
            propConfig.propConfig.Add("device_address_binding_SIZE", propView);
            propConfig.propConfig.Add("recipient_list_SIZE", propView);

            //Config obj descriptions (eg. object commandable, act and inactive)
            
            propConfig.objectIsCommandable = false;

            // First switch: sets present_value by object type number and, for types 1 and 19, the
            // priority_for_writing entry. It uses the indexer, so present_value, added earlier, is
            // replaced, and keys not yet present such as plot_scale are created.
            switch (objForTag.@object.type)
            {
                case 0: //AI
                case 13: //MSV
                    propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "number", Unit = "units", Nullable = true };
                    propConfig.propConfig["present_value"] = propView;
                    break;
                case 1: //AO
                    propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "number", Unit = "units", Nullable = true };
                    propConfig.propConfig["present_value"] = propView;
                    // For type 1, present_value, plot_scale, plot_scale_offset and plot_units all
                    // point to the same number view with Unit "units".
                    propConfig.propConfig["plot_scale"] = propView;
                    propConfig.propConfig["plot_scale_offset"] = propView;
                    propConfig.propConfig["plot_units"] = propView;
                    // priority_for_writing gets a Unit of null rather than a string, so its
                    // serialized unit is null; only types 1 and 19 set this key.
                    propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "number", Unit = null, Nullable = true };
                    propConfig.propConfig["priority_for_writing"] = propView; //array[8]
                    break;
                case 2: //AV
                    propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "number", Unit = "units", Nullable = true };
                    propConfig.propConfig["present_value"] = propView;
                    break;
                case 19: //MO
                    propView = new BACnetPropertyView() { ViewType = "tooltip", EditType = "number", Unit = null, Nullable = true };
                    propConfig.propConfig["priority_for_writing"] = propView; //array[8]
                    break;
                default:
                    propConfig.propConfig["present_value"] = propView;
                    break;
            }

            // Second switch runs after the first, so for types handled by both (0, 13 and 19) it
            // adds to or overrides what the first set. Example for type 0: present_value comes
            // from the first switch, then polarity is replaced by a fresh boolean view. Types not
            // listed keep the config as built.
            switch(objForTag.@object.type)
            {
                case 0: //ai
                    propConfig.propConfig["polarity"] = new BACnetPropertyView() { ViewType = "tooltip", EditType = "boolean", Unit = "undefined" };
                    break;
                // Types 3, 4, 5 and 16 relabel the binary texts to "state 1" and "state 2"; only 4
                // and 16 also make the object commandable.
                case 3: //BI
                    propConfig.activeText = "state 1";
                    propConfig.inactiveText = "state 2";
                    break;
                case 4: //BO
                case 16: //LO
                    propConfig.activeText = "state 1";
                    propConfig.inactiveText = "state 2";
                    // Types 4, 16, 14 and 19 set objectIsCommandable true and replace
                    // priority_array and relinquish_default with views whose ViewType, EditType
                    // and Unit are all empty strings.
                    propConfig.objectIsCommandable = true;
                    propConfig.propConfig["priority_array"] = new BACnetPropertyView() { ViewType = "", EditType = "", Unit = "", Nullable = true };
                    propConfig.propConfig["relinquish_default"] = new BACnetPropertyView() { ViewType = "", EditType = "", Unit = "", Nullable = true };
                    break;
                case 5: //BV
                    propConfig.activeText = "state 1";
                    propConfig.inactiveText = "state 2";
                    // The replacement alarm_value view omits Nullable, so for types 5 and 13 it
                    // becomes false, whereas the view added earlier for that key had it true.
                    propConfig.propConfig["alarm_value"] = new BACnetPropertyView() { ViewType = "tooltip", EditType = "enum", Unit = "undefined" };
                    break;
                case 13: //MSI
                    propConfig.objectIsCommandable = false;
                    propConfig.propConfig["alarm_value"] = new BACnetPropertyView() { ViewType = "tooltip", EditType = "enum", Unit = "undefined" };
                    break;
                case 14: //MSO
                    propConfig.objectIsCommandable = true;
                    propConfig.propConfig["priority_array"] = new BACnetPropertyView() { ViewType = "", EditType = "", Unit = "", Nullable = true };
                    propConfig.propConfig["relinquish_default"] = new BACnetPropertyView() { ViewType = "", EditType = "", Unit = "", Nullable = true };
                    break;
                case 19: //MO
                    propConfig.objectIsCommandable = true;
                    propConfig.propConfig["priority_array"] = new BACnetPropertyView() { ViewType = "", EditType = "", Unit = "", Nullable = true };
                    propConfig.propConfig["relinquish_default"] = new BACnetPropertyView() { ViewType = "", EditType = "", Unit = "", Nullable = true };
                    break;
                default:
                    //nothing to add or do
                    break;
            }
            return propConfig;
        }

        internal Dictionary<string, string> LoadAllAvailableUsers(int objectIdentifier)
        {
            // GetSessionID throws before any request is built when there is no session.
            var mySession = this.GetSessionID(); 
            var request = new { request = "getUsers", objectId = objectIdentifier};
            // Sends getUsers for the given object identifier to the local station under the
            // current session and returns the reply's users dictionary as received.
            BACnetUsersStatus result = BACnetWS.GetManager().HandleRequest<BACnetUsersStatus>(mySession, this.GetLocalStation(), request);

            Dictionary<string, string> users = result.users;

            return users;

        }
        internal Dictionary<int, string> LoadAllAvailableBACnetTags()
        {
            var mySession = this.GetSessionID();
            // Same pattern as LoadAllAvailableUsers with a getTags request and no parameters; the
            // reply's tags dictionary, keyed by int, is returned as received.
            var request = new { request = "getTags"};
            BACnetTagsStatus result = BACnetWS.GetManager().HandleRequest<BACnetTagsStatus>(mySession, this.GetLocalStation(), request);

            Dictionary<int, string> tags = result.tags;

            return tags;
        }
    }
}
