/*
 * Turns the property list of one BACnet object into a per-property view configuration for the
 * viewer, and supplies station, session and login helpers. ConfigurationGet drives the work: it
 * first scans every property for object-wide facts, then builds a view for each one.
 * PropertyViewGet picks the edit and view types for that view. GetUnit resolves a unit symbol from
 * the table that PropertyUnitsGet returns. That table is built on first use and kept in a static
 * field shared by all instances, and GetManager exposes one shared instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welrevio.Apps.Viewer.BACnet.Models;
using Welrevio.BO;
using Welrevio.BO.Drivers;
using Welrevio.BO.Drivers.BACnet;
using Welrevio.BO.Network;
using Welrevio.BO.Security.ControlMaestro;
using Welrevio.BO.Session;

using Welrevio.BO.Interfaces;

using Welrevio.Utilities;
using Welrevio.Utilities.Service;

namespace Welrevio.Apps.Viewer.BACnet.Services
{
    /// <summary>
    /// ServiceBACnet class implements general methods for BACnet application (Full Version)
    /// </summary>
    public class ServiceBACnet
    {
        /// <summary>
        /// Shared instance returned by GetManager; ConfigurationGet uses it to reach the unit
        /// table.
        /// </summary>
        private static readonly ServiceBACnet _instance = new ServiceBACnet();
        
        /// <summary>
        /// Stays null until PropertyUnitsGet first runs, then holds the same dictionary for the
        /// life of the process.
        /// </summary>
        static Dictionary<BACnetPropertyType, BACnetPropertyUnit> _propertyUnits = null;

        
        #region BACnet Service Methods

        public static ServiceBACnet GetManager()
        {
            return _instance;
        }


        /// <summary>
        /// The checks short-circuit from left to right, so a missing context or user never reaches
        /// Identity; if any of the three fails, NotLoggedOnException is thrown.
        /// </summary>
        public void DemandPermission(Permission perm)
        {
            var context = System.Web.HttpContext.Current;
            if (context == null || context.User == null || !context.User.Identity.IsAuthenticated)
                throw new Welrevio.BO.Security.NotLoggedOnException();
        }


        /// <summary>
        /// Reads the local station configuration through the network service and takes the name and
        /// number from it; a failed result throws instead of returning a partly filled station.
        /// </summary>
        public Station GetLocalStation()
        {
            Station stn = new Station();

            String stnName = String.Empty;
            String ipAddress = String.Empty;
            UInt16 stnId = 0;
            UInt16 reserved = 0;
            UInt32 attr = 0;
            String serverName = String.Empty;
            UInt32 pBackupTime = 0;

            // The out locals are assigned inside the lambda, so they hold the service's values
            // once Use has invoked it.
            ResultInfo res = ServiceConnection<ILantaRelNetworkService>.Use<ResultInfo>(
                                    fn => fn.CMNetworkGetLocalStationCfg(out stnName, out stnId, out ipAddress, out reserved, out attr, out serverName, out pBackupTime));
            if (res.IsFailure)
            {
                throw new Exception("CMNetworkGetLocalStationCfg failed");
            }
            stn.Name = stnName;
            stn.Number = stnId;
            // Loopback is used whatever address the service reported, so BACnetWS builds its URL
            // against this machine.
            stn.IPAddress = "127.0.0.1"; // for CMBACnetAPI_xNet

            return stn;
        }


        /// <summary>
        /// Returns the fixed Session.Empty value on every call.
        /// </summary>
        public Session GetSessionID()
        {
            return Session.Empty;
        }

        /// <summary>
        /// Returns the constant name "user" on every call, whoever is logged on.
        /// </summary>
        public String GetUsername()
        {
            return "user";
        }

        #endregion



        /// <summary>
        /// Maps each listed property to the source of its unit. That source is either a fixed
        /// StaticUnit string ("s" or "cs" here) or a primary and an alternative property whose
        /// value holds a unit code. ACKED_TRANSITIONS fills a slot that has no unit property, and
        /// GetUnit skips such slots. Properties missing from the table get no unit.
        /// </summary>
        public Dictionary<BACnetPropertyType, BACnetPropertyUnit> PropertyUnitsGet()
        {

            // Built on the first call only; later calls return the same dictionary, so any change
            // made to it is seen by every caller.
            if (_propertyUnits == null)
            {
                _propertyUnits = new Dictionary<BACnetPropertyType, BACnetPropertyUnit>();
                _propertyUnits[BACnetPropertyType.ADJUST_VALUE] = new BACnetPropertyUnit("",
                                                                    BACnetPropertyType.UNITS,
                                                                    BACnetPropertyType.ACKED_TRANSITIONS);
                _propertyUnits[BACnetPropertyType.BIAS] = new BACnetPropertyUnit("",
                                                                   BACnetPropertyType.OUTPUT_UNITS,
                                                                   BACnetPropertyType.ACKED_TRANSITIONS);
                _propertyUnits[BACnetPropertyType.COV_INCREMENT] = new BACnetPropertyUnit("",
                   BACnetPropertyType.UNITS,
                   BACnetPropertyType.OUTPUT_UNITS);
                _propertyUnits[BACnetPropertyType.DEADBAND] = new BACnetPropertyUnit("",
                                                                    BACnetPropertyType.UNITS,
                                                                    BACnetPropertyType.ACKED_TRANSITIONS);
                _propertyUnits[BACnetPropertyType.DERIVATIVE_CONSTANT] = new BACnetPropertyUnit("",
                                                                    BACnetPropertyType.DERIVATIVE_CONSTANT_UNITS,
                                                                    BACnetPropertyType.ACKED_TRANSITIONS);
                // Time-based entries carry a fixed unit and use ACKED_TRANSITIONS in both slots,
                // so no other property is consulted for them.
                _propertyUnits[BACnetPropertyType.ELAPSED_ACTIVE_TIME] = new BACnetPropertyUnit("s",
                                                                   BACnetPropertyType.ACKED_TRANSITIONS,
                                                                   BACnetPropertyType.ACKED_TRANSITIONS);
                _propertyUnits[BACnetPropertyType.HIGH_LIMIT] = new BACnetPropertyUnit("",
                                                                    BACnetPropertyType.UNITS,
                                                                    BACnetPropertyType.ACKED_TRANSITIONS);
                _propertyUnits[BACnetPropertyType.INTEGRAL_CONSTANT] = new BACnetPropertyUnit("",
                                                                   BACnetPropertyType.INTEGRAL_CONSTANT_UNITS,
                                                                   BACnetPropertyType.ACKED_TRANSITIONS);
                _propertyUnits[BACnetPropertyType.LOW_LIMIT] = new BACnetPropertyUnit("",
                                                                    BACnetPropertyType.UNITS,
                                                                    BACnetPropertyType.ACKED_TRANSITIONS);
                _propertyUnits[BACnetPropertyType.MAXIMUM_OUTPUT] = new BACnetPropertyUnit("",
                                                                    BACnetPropertyType.OUTPUT_UNITS,
                                                                    BACnetPropertyType.ACKED_TRANSITIONS);
                _propertyUnits[BACnetPropertyType.MAX_PRES_VALUE] = new BACnetPropertyUnit("",
                                                                    BACnetPropertyType.UNITS,
                                                                    BACnetPropertyType.ACKED_TRANSITIONS);
                _propertyUnits[BACnetPropertyType.MINIMUM_OFF_TIME] = new BACnetPropertyUnit("s",
                                                                    BACnetPropertyType.ACKED_TRANSITIONS,
                                                                    BACnetPropertyType.ACKED_TRANSITIONS);
                _propertyUnits[BACnetPropertyType.MINIMUM_ON_TIME] = new BACnetPropertyUnit("s",
                                                                    BACnetPropertyType.ACKED_TRANSITIONS,
                                                                    BACnetPropertyType.ACKED_TRANSITIONS);
                _propertyUnits[BACnetPropertyType.MINIMUM_OUTPUT] = new BACnetPropertyUnit("",
                                                                   BACnetPropertyType.OUTPUT_UNITS,
                                                                   BACnetPropertyType.ACKED_TRANSITIONS);
                _propertyUnits[BACnetPropertyType.MIN_PRES_VALUE] = new BACnetPropertyUnit("",
                                                                    BACnetPropertyType.UNITS,
                                                                    BACnetPropertyType.ACKED_TRANSITIONS);
                // PRESENT_VALUE falls back to OUTPUT_UNITS when the object has no single UNITS
                // property; RELINQUISH_DEFAULT and COV_INCREMENT follow the same pattern.
                _propertyUnits[BACnetPropertyType.PRESENT_VALUE] = new BACnetPropertyUnit("",
                                                                    BACnetPropertyType.UNITS,
                                                                    BACnetPropertyType.OUTPUT_UNITS);
                _propertyUnits[BACnetPropertyType.PRIORITY_ARRAY] = new BACnetPropertyUnit("",
                                                                    BACnetPropertyType.UNITS,
                                                                    BACnetPropertyType.ACKED_TRANSITIONS);
                _propertyUnits[BACnetPropertyType.PROPORTIONAL_CONST] = new BACnetPropertyUnit("",
                   BACnetPropertyType.PROPORTIONAL_CONST_UNITS,
                   BACnetPropertyType.ACKED_TRANSITIONS);
                _propertyUnits[BACnetPropertyType.RELINQUISH_DEFAULT] = new BACnetPropertyUnit("",
                                                                    BACnetPropertyType.UNITS,
                                                                    BACnetPropertyType.OUTPUT_UNITS);
                _propertyUnits[BACnetPropertyType.RESOLUTION] = new BACnetPropertyUnit("",
                                                                    BACnetPropertyType.UNITS,
                                                                    BACnetPropertyType.ACKED_TRANSITIONS);
                _propertyUnits[BACnetPropertyType.SCALE_FACTOR] = new BACnetPropertyUnit("",
                                                                    BACnetPropertyType.UNITS,
                                                                    BACnetPropertyType.ACKED_TRANSITIONS);
                _propertyUnits[BACnetPropertyType.TIME_DELAY] = new BACnetPropertyUnit("s",
                                                                    BACnetPropertyType.ACKED_TRANSITIONS,
                                                                    BACnetPropertyType.ACKED_TRANSITIONS);
                _propertyUnits[BACnetPropertyType.UPDATE_INTERVAL] = new BACnetPropertyUnit("cs",
                                                                   BACnetPropertyType.ACKED_TRANSITIONS,
                                                                   BACnetPropertyType.ACKED_TRANSITIONS);
            }

            return _propertyUnits;
        }


        
        /// <summary>
        /// Returns a config whose propConfig holds one view per property, keyed by "p" plus the
        /// numeric id, along with the commandable flag and the active and inactive texts found in
        /// the list.
        /// </summary>
        public BACnetPropertyViewConfig ConfigurationGet(JsonProperties propertiesContainer, BACnetObjectForTag deviceObject)
        {

            Dictionary<BACnetPropertyType, BACnetPropertyUnit> propData = ServiceBACnet.GetManager().PropertyUnitsGet();

            BACnetPropertyViewConfig propertyViewConfig = new BACnetPropertyViewConfig();

            // Two passes are needed because the second pass depends on objectIsCommandable, which
            // this pass sets when PRIORITY_ARRAY appears anywhere in the list; a single pass would
            // miss it whenever PRESENT_VALUE comes before PRIORITY_ARRAY.
            foreach (BACnetProperty item in propertiesContainer.properties)
            {
                try
                {
                    // The id is cast to the enum without a range check, so an unknown id just
                    // matches none of the cases.
                    if (((BACnetPropertyType)item.id == BACnetPropertyType.PRIORITY_ARRAY))
                    {
                        propertyViewConfig.objectIsCommandable = true;
                    }

                    if (item.id == (int)BACnetPropertyType.ACTIVE_TEXT)
                    {
                        // A null or empty value leaves the text unset; if the property appears
                        // more than once, the last non-empty value wins.
                        if ((item.value != null) && !String.IsNullOrEmpty(item.value.ToString()))
                        {
                            propertyViewConfig.activeText = item.value.ToString();
                        }
                    }
                    if (item.id == (int)BACnetPropertyType.INACTIVE_TEXT)
                    {
                        if ((item.value != null) && !String.IsNullOrEmpty(item.value.ToString()))
                        {
                            propertyViewConfig.inactiveText = item.value.ToString();
                        }
                    }

                }
                catch (Exception ex)
                {
                    throw ex;
                }

            }


            foreach (BACnetProperty item in propertiesContainer.properties)
            {
                try
                {
                    string propId = item.id.ToString();
                    // PropertyViewGet starts each view with no unit and not nullable; these are
                    // overwritten below only for ids present in the unit table.
                    BACnetPropertyView propView = this.PropertyViewGet(deviceObject, item);
                    if (propData.ContainsKey((BACnetPropertyType)item.id))
                    {
                        // GetUnit searches the whole property list, so the unit can come from a
                        // sibling property such as UNITS wherever it sits in the list.
                        propView.Unit = this.GetUnit(propData[(BACnetPropertyType)item.id], propertiesContainer.properties, item);

                        // Only a commandable object's present value becomes nullable; the check
                        // can sit inside the table lookup because PRESENT_VALUE is always in the
                        // unit table.
                        if (item.id == (int)BACnetPropertyType.PRESENT_VALUE && propertyViewConfig.objectIsCommandable)
                        {
                            propView.Nullable = true;
                        }

                    }
                    // For example, a property with id 77 is stored under the key "p77".
                    propertyViewConfig.propConfig.Add("p" + propId, propView);
                }


                catch (Exception ex)

                {
                    throw ex;
                }

            }

            return propertyViewConfig;
        }


        #region Private Methods

        /// <summary>
        /// The checks run in order and the first match wins. A BOOLEAN data type gives boolean even
        /// for OBJECT_TYPE or PRIORITY_ARRAY. A stateful property of a binary or multistate object
        /// gives binary or multistate before any id-specific case is tried. The result is the enum
        /// member's name from the "G" format.
        /// </summary>
        private string GetViewType(BACnetPropertyType propertyTypeId, BACnetObjectType objType, BACnetDataType dataType)
        {

            if (dataType == BACnetDataType.BOOLEAN)
                return ViewType.boolean.ToString("G");


            if (BACnetPropertyTypeOperations.IsStateFul(propertyTypeId) && BACnetObjectTypeOperations.IsBinary(objType))
                return ViewType.binary.ToString("G");

            if (BACnetPropertyTypeOperations.IsStateFul(propertyTypeId) && BACnetObjectTypeOperations.IsMultistate(objType))
                return ViewType.multistate.ToString("G");

            if (propertyTypeId == BACnetPropertyType.OBJECT_TYPE)
                return ViewType.@object.ToString("G");

            // Priority arrays are split by object kind, so binary and multistate objects get their
            // own priority views and other objects get the plain one.
            if (propertyTypeId == BACnetPropertyType.PRIORITY_ARRAY)
            {
                if (BACnetObjectTypeOperations.IsBinary(objType))
                    return ViewType.priority_binary.ToString("G");
                if (BACnetObjectTypeOperations.IsMultistate(objType))
                    return ViewType.priority_multistate.ToString("G");
                return ViewType.priority.ToString("G");
            }

            if (propertyTypeId == BACnetPropertyType.ACKED_TRANSITIONS)
                return ViewType.transition.ToString("G");

            if (propertyTypeId == BACnetPropertyType.LOW_LIMIT || propertyTypeId == BACnetPropertyType.HIGH_LIMIT)
                return ViewType.limit.ToString("G");

            return ViewType.@default.ToString("G"); ;
        }

        /// <summary>
        /// Array properties and data types that BACnetDataTypeOperations does not support both
        /// yield none; a supported type with no case below also falls to none through the default
        /// branch.
        /// </summary>
        private string GetEditType(BACnetProperty property, BACnetDataType dataType)
        {

            string strEditType = "";

            if (BACnetDataTypeOperations.IsSupported(dataType) && property.array == false)
            {
                switch (dataType)
                {
                    case BACnetDataType.BOOLEAN:
                        strEditType = EditType.boolean.ToString("G");
                        break;
                    case BACnetDataType.ENUMERATED:
                        strEditType = EditType.enumerated.ToString("G");
                        break;
                    case BACnetDataType.SIGNED:
                        strEditType = EditType.signed.ToString("G");
                        break;
                    case BACnetDataType.UNSIGNED:
                        strEditType = EditType.unsigned.ToString("G");
                        break;
                    case BACnetDataType.REAL:
                        strEditType = EditType.real.ToString("G");
                        break;
                    case BACnetDataType.DOUBLE:
                        strEditType = EditType.@double.ToString("G");
                        break;
                    case BACnetDataType.STRING:
                        strEditType = EditType.@string.ToString("G");
                        break;
                    default:
                        strEditType = EditType.none.ToString("G");
                        break;
                }
            }
            else
            {
                strEditType = EditType.none.ToString("G");
            }

            return strEditType;
        }




        /// <summary>
        /// Converts the object type, property id and property type by formatting each as text and
        /// parsing it as an int, so values that arrive as strings or as boxed numbers both work.
        /// Text that is not an integer makes int.Parse throw FormatException, which
        /// ConfigurationGet rethrows.
        /// </summary>
        private BACnetPropertyView PropertyViewGet(BACnetObjectForTag @object, BACnetProperty property)
        {
            BACnetPropertyView propertyView = new BACnetPropertyView();


            string objTypeStr = @object.@object.type.ToString();
            BACnetObjectType objType = (BACnetObjectType)int.Parse(objTypeStr);

            string propIdStr = property.id.ToString();
            BACnetPropertyType propId = (BACnetPropertyType)int.Parse(propIdStr);

       

            // A type code outside BACnetDataType is kept as a raw value, and GetViewType then
            // treats it like any other unmatched type.
            BACnetDataType dataType = (BACnetDataType)int.Parse(property.type.ToString());

            propertyView.Nullable = false; 
            propertyView.Unit = "";
            propertyView.EditType = this.GetEditType(property, dataType);

            // Only ALARM_VALUES and FAULT_VALUES are forced read-only; every other property is
            // marked writable here.
            switch (propId)
            {
                case BACnetPropertyType.ALARM_VALUES:
                case BACnetPropertyType.FAULT_VALUES:
                    propertyView.ReadOnly = true;
                    break;

                default:
                    propertyView.ReadOnly = false;
                    break;
            }


            propertyView.ViewType = GetViewType(propId, objType, dataType);
           
            return propertyView;
        }


        /// <summary>
        /// Resolves a display symbol in three steps: the fixed StaticUnit if it is non-empty,
        /// otherwise the value of the property named by Unit, otherwise the one named by
        /// AlternativeUnit. A lookup counts only when exactly one property in the list has that id.
        /// For example, for PRESENT_VALUE with no UNITS property and one OUTPUT_UNITS property
        /// whose value is 62, the result is BACnetUnitsOfMeasurement.GetSymbol(62); with neither
        /// property, the result is an empty string.
        /// </summary>
        private string GetUnit(BACnetPropertyUnit propView, IList<BACnetProperty> properties, BACnetProperty property)
        {

            // A null entry gives no unit; ConfigurationGet calls this only for ids found in the
            // table.
            if (propView == null) { return ""; }

            string unit = "";
            string staticUnit = propView.StaticUnit;
            if (staticUnit != "")
            {
                unit = staticUnit;
            }
            else
            {
                BACnetProperty unitFoundBACnet = null;
                if (propView.Unit != BACnetPropertyType.ACKED_TRANSITIONS)
                {
                    var props = properties.Where(p => p.id == (int)(propView.Unit));
                    // Zero or several matches count as not found, so duplicates fall through to
                    // the alternative slot.
                    if (props.Count() == 1)
                    {
                        unitFoundBACnet = props.First();
                    }
                }
                if (unitFoundBACnet == null && propView.AlternativeUnit != BACnetPropertyType.ACKED_TRANSITIONS)
                {
                    var props = properties.Where(p => p.id == (int)(propView.AlternativeUnit));
                    if (props.Count() == 1)
                    {
                        unitFoundBACnet = props.First();
                    }
                }
                if (unitFoundBACnet != null)
                {
                    // The unit property's value must format as an integer; any other text makes
                    // int.Parse throw, and a null value throws before parsing.
                    int unitTypeNumber = int.Parse(unitFoundBACnet.value.ToString());
                    unit = BACnetUnitsOfMeasurement.GetSymbol(unitTypeNumber);


                }
            }

            return unit;
        }


        #endregion



        #region Constructor

        /// <summary>
        /// Public, so separate instances can be created beside the shared one; they still share the
        /// static unit table.
        /// </summary>
        public ServiceBACnet()
        {
            
        }

        #endregion

    }


}
