/*
 * Seeds reference data through the shared ObjectDAO and the class's Set methods: a fixed catalogue
 * of named map icons, a US dollar, euro and pound currency set with conversion factors between
 * each pair, and dashboard gadget types plus a default layout. Each seeding method takes the
 * caller's daoContext and passes it to every data-access call it makes. The currency and dashboard
 * methods stop at the first failed ResultInfo and return it. A helper reports enumeration members
 * that share one underlying value, and GetMaxLength passes a column length query through to the
 * DAO.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Welrevio.BLLArchive;
using Welrevio.BO;
using Welrevio.BO.Objects;
using Welrevio.BO.Units;
using Welrevio.DAL;
using Welrevio.Utilities;
namespace Welrevio.BLLCore
{
    /// <summary>
    /// Managers are designed in order to implement the "Business Rules" or "Business Logic", 
    /// in which defines the way each entity reacts or acts depending on the context or a specific action. 
    /// 
    /// Managers are, or more specifically, can be Singletons, therefore a unique instance per application domain should be created; 
    /// however, as we are using access tokens, each instance could be more than one, with different parameters or configurations.
    /// </summary>
    public sealed partial class BLLManager
    {

        #region Private Methods

        /// <summary>
        /// Create or assign tag icons
        /// </summary>
        /// <param name="daoContext"></param>
        /// <returns></returns>
        private ResultInfo CreateIcons(IDisposable daoContext)
        {
            // Each SetIcon call pairs a display name with an image file name, and its result
            // replaces the previous one, so the value returned reflects only the last icon in the
            // list.
            ResultInfo resultInfo = null;
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Object", FileName = "object.gif" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Property", FileName = "property.gif" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Weather Station", FileName = "Weather_Station.png" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Region", FileName = "region.png" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Site", FileName = "ico_building.jpg" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Building 1", FileName = "location_Building1.gif" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Building 2", FileName = "location_Building2.gif" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Building 3", FileName = "location_Building3.gif" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Building 4", FileName = "location_Building4.gif" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Building 5", FileName = "location_Building5.gif" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Building 6", FileName = "location_Building7.gif" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Hospital", FileName = "location_Hospital.gif" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Shopping Area", FileName = "shopping_area.png" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Shopping Area 2", FileName = "shopping_area_24.gif" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Shopping Mall", FileName = "shopping_mall_24.gif" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Parking", FileName = "shopping_parking_24.gif" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Mechanical", FileName = "device.gif" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Bulb", FileName = "ico_bulb.jpg" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Bulb 2", FileName = "indicator_bulb.gif" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Counter Electric", FileName = "Counter_Electric.png" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Counter Electric Calculated", FileName = "Counter_Electric_Calculated.png" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Counter Electric Euros", FileName = "Counter_Electric_Euros.png" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Counter Electric Group", FileName = "Counter_Electric_Group.png" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Counter Gas", FileName = "Counter_Gas.png" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Counter Gas Calculated", FileName = "Counter_Gas_Calculated.png" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Counter Gas Euros", FileName = "Counter_Gas_Euros.png" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Counter Gas Group", FileName = "Counter_Gas_Group.png" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Counter Heat", FileName = "Counter_Heat.png" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Counter Heat Calculated", FileName = "Counter_Heat_Calculated.png" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Counter Heat Euros", FileName = "Counter_Heat_Euros.png" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Counter Heat Group", FileName = "Counter_Heat_Group.png" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Counter Water", FileName = "Counter_Water.png" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Counter Water Calculated", FileName = "Counter_Water_Calculated.png" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Counter Water Euros", FileName = "Counter_Water_Euros.png" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Counter Water Group", FileName = "Counter_Water_Group.png" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Modem 1", FileName = "device_Modem.gif" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Modem 2", FileName = "device_Modem2.gif" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Modem 3", FileName = "device_Modem3.gif" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Modem 4", FileName = "device_Modem4.gif" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Modem 5", FileName = "device_Modem5.gif" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "WebCam", FileName = "device_CAM.gif" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Cell Tower Black", FileName = "cell_tower_black.gif" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Cell Tower Blue", FileName = "cell_tower_blue.gif" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Cell Tower Green", FileName = "cell_tower_green.gif" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Cell Tower Purple", FileName = "cell_tower_purple.gif" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Cell Tower Red", FileName = "cell_tower_red.gif" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Cell Tower White", FileName = "cell_tower_white.gif" });
            resultInfo = this.ObjectDAO.SetIcon(daoContext, new Icon() { Name = "Cell Tower Yellow", FileName = "cell_tower_yellow.gif" });

            return resultInfo;
        }

        /// <summary>
        /// Finds enumeration members that share an underlying value. Enum.GetValues yields one
        /// entry per member, so two names with the same number give two equal boxed values, and the
        /// second is caught by the dictionary lookup. Returns code -1 with the key
        /// ENUM_VALUES_DUPLICATED and the collected message when any duplicate exists, otherwise
        /// code 0 with empty strings.
        /// </summary>
        private ResultInfo CheckEnumValuesUnicity(Type enumType)
        {
            ResultInfo resultInfo = null;
            Array array = Enum.GetValues(enumType);
            Dictionary<object, string> dictionary = new Dictionary<object, string>();
            string result = null;
            foreach (object value in array)
            {
                // Example: for an enum with A = 1 and B = 1, the first 1 is added to the
                // dictionary, the second hits ContainsKey, and one line is appended to result.
                if (dictionary.ContainsKey(value))
                {
                    // result starts as null, and string concatenation treats null as empty, so the
                    // first append needs no initialisation. The value is printed in the enum's own
                    // format, which shows one of the member names that share it.
                    result += "Value {" + value + "} is duplicated." + Environment.NewLine;
                }
                else
                {
                    dictionary.Add(value, Enum.GetName(enumType, value));
                }
            }
            // A result still null means no duplicate was seen, and IsNullOrWhiteSpace covers that
            // case.
            if (!string.IsNullOrWhiteSpace(result) && result.Length > 0)
            {
                resultInfo = new ResultInfo(-1, result, "ENUM_VALUES_DUPLICATED", false, false, false);
            }
            else
            {
                resultInfo = new ResultInfo(0, string.Empty, string.Empty, true);
            }
            return resultInfo;
        }
        #endregion

        /// <summary>
        /// Database table (Entity) property max length.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public int GetMaxLength(string type, string propertyName)
        {
            // Passes the entity type name and property name straight to ObjectDAO, so both the
            // limit and how unknown names are handled are decided by the data layer.
            return this.ObjectDAO.GetMaxLength(type, propertyName);
        }

        /// <summary>
        /// Ensures the US dollar unit exists. When no Euro unit exists, it also adds Euro and pound
        /// sterling and a conversion for every ordered pair of the three units. On success the
        /// returned ResultInfo carries the dollar's ID in ObjectID. Any failed Set stops the method
        /// and returns that failure.
        /// </summary>
        private ResultInfo CreateCurrencies(IDisposable daoContext)
        {
            ResultInfo resultInfo = Results.SUCCESS;
            // The lookup is by name, and only a null result leads to creating the unit.
            UnitGrid usUnit = this.ObjectDAO.GetUnitByName("US Dollar");
            if (usUnit == null)
            {
                usUnit = new UnitGrid() { Abbr = "$", BaseUnitTypeID = 19, Name = "US Dollar", Plural = "US Dollars" };
                resultInfo = this.Set(daoContext, usUnit);
                if (resultInfo.IsFailure)
                {
                    return resultInfo;
                }
                // Set reports the new unit's identifier in ResultCode, which becomes the ID used
                // later as a conversion source and target.
                usUnit.ID = resultInfo.ResultCode;
            }
            Dictionary<UnitGrid, double> units = new Dictionary<UnitGrid, double>();
            // Each factor in this dictionary is the value of one unit in US dollars, so the dollar
            // itself is 1.
            units.Add(usUnit, 1);
            UnitGrid euroUnit = this.ObjectDAO.GetUnitByName("Euro");
            // Pound sterling and all the conversions are created only in this branch, so whether
            // they are created depends only on whether a Euro unit already exists.
            if (euroUnit == null)
            {
                // The IDs -1 and -2 are overwritten with the ResultCode that Set returns below.
                // The pound is given an empty plural name.
                euroUnit = new UnitGrid() { ID = -1, Abbr = "€", BaseUnitTypeID = 19, Name = "Euro", Plural = "Euros" };
                UnitGrid gbpUnit = new UnitGrid() { ID = -2, Abbr = "£", BaseUnitTypeID = 19, Name = "British Pound Sterling", Plural = "" };
                Dictionary<UnitGrid, double> unitsToInsert = new Dictionary<UnitGrid, double>();
                // 1.3 and 1.6 are dollars per euro and dollars per pound. They are fixed here, not
                // read from any source.
                unitsToInsert.Add(euroUnit, 1.3);
                unitsToInsert.Add(gbpUnit, 1.6);
                foreach (UnitGrid unit in unitsToInsert.Keys)
                {
                    double valueUnitInUSDollars = unitsToInsert[unit];
                    resultInfo = this.Set(daoContext, unit);
                    if (resultInfo.IsFailure)
                    {
                        return resultInfo;
                    }
                    unit.ID = resultInfo.ResultCode;
                    units.Add(unit, valueUnitInUSDollars);
                }
                // With three units this nested loop writes six conversions, one for each ordered
                // pair. Each conversion is registered on its source unit, and the inner query
                // skips the source unit itself.
                foreach (UnitGrid sourceUnit in units.Keys)
                {
                    foreach (UnitGrid destinationUnit in (from item in units.Keys
                                                          where item != sourceUnit
                                                          select item))
                    {
                        // Factor divides the two dollar values. Euro to dollar is 1.3 / 1 = 1.3,
                        // dollar to euro is 1 / 1.3 ≈ 0.769, euro to pound is 1.3 / 1.6 = 0.8125,
                        // and pound to euro is 1.6 / 1.3 ≈ 1.231. Offset 0 keeps every conversion
                        // purely multiplicative.
                        resultInfo = this.SetUnitConversionSource(daoContext, sourceUnit.ID,
                            new UnitConversion()
                            {
                                Name = "Conversion " + sourceUnit.Name + " to " + destinationUnit.Name,
                                UnitID = destinationUnit.ID,
                                Factor = units[sourceUnit] / units[destinationUnit],
                                Offset = 0
                            });
                        if (resultInfo.IsFailure)
                        {
                            return resultInfo;
                        }
                    }
                }
            }
            // When both the dollar and the euro already exist, no Set call is made, and the
            // initial Results.SUCCESS is returned with the dollar's ID attached.
            if (resultInfo.IsSuccessful)
            {
                resultInfo.ObjectID = usUnit.ID;
            }
            return resultInfo;
        }

        /// <summary>
        /// Creates the gadget types for coreGUID first and returns at once if that fails. Only
        /// after that succeeds is the default layout built, and its result is what the caller
        /// receives.
        /// </summary>
        private ResultInfo CreateDashboardEntities(IDisposable daoContext, Guid coreGUID)
        {
            ResultInfo resultInfo = this.CreateGadgetTypes(daoContext, coreGUID);
            if (resultInfo.IsFailure)
            {
                return resultInfo;
            }
            return this.CreateDefaultLayout(daoContext);
        }
    }
}
