/*
 * Seeds dashboard reference data and system time zones. CreateGadgetTypes loads the gadget types
 * already stored for coreGUID through GetByFilters. It then walks a fixed list of class names,
 * adding each missing type or updating the stored one, and stops at the first failed ResultInfo.
 * CreateDefaultLayout adds one base layout with a single container, but only when no dashboard
 * layout instance exists yet. Both methods write through the caller's daoContext, and
 * CreateDashboardEntities runs the gadget types before the layout. CreateTimeZones takes no
 * context: it passes each time zone of the host system to ObjectDAO.SetTimeZone and then returns
 * Results.SUCCESS.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Welrevio.BO;
using Welrevio.BO.Configuration;
using Welrevio.BLLArchive;
using Welrevio.BO.Dashboards;
using Welrevio.DAL;
using Welrevio.BO.Util;
using Welrevio.BO.Objects;
using System.Runtime.Caching;
using Welrevio.BLLEventLog;
using Welrevio.BO.SystemTypes;
using Welrevio.Utilities;
using System.Data;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Security;
using Ionic.Zip;

namespace Welrevio.BLLCore
{
    /// <summary>
    /// Application manager
    /// </summary>
    public sealed partial class BLLManager
    {
        /// <summary>
        /// Creates the default data used by the gadgets
        /// </summary>
        /// <param name="daoContext">DAO context</param>
        /// <param name="coreGUID">Core GUID</param>
        /// <returns>It creates the default dashboard gadgets and returns the operation result</returns>
        private ResultInfo CreateGadgetTypes(IDisposable daoContext, Guid coreGUID)
        {
            // The filter limits the query to objects of the DashboardGadgetType system type, and
            // ReturnType Objects makes the results arrive in ResultArray rather than as another
            // shape.
            FilterBase gadgetTypeFilter = new FilterBase();
            gadgetTypeFilter.CommonSystemTypesID = CommonSystemTypesID.DashboardGadgetType;
            gadgetTypeFilter.ReturnType = FilterBase.TypeToReturn.Objects;

            // Each returned element is cast directly to DashboardGadgetType, so this line relies
            // on the filter returning only gadget type objects; an element of another type would
            // throw InvalidCastException here.
            List<DashboardGadgetType> gadgetTypeList = GetByFilters(coreGUID, gadgetTypeFilter).ResultArray.Select(x => (DashboardGadgetType)x).ToList();
            // result is overwritten by every Add or Update below and is only returned at the end,
            // so it ends up holding the outcome of the last block.
            ResultInfo result = Results.SUCCESS;
            DashboardGadgetType gadgetType = null;

            // Object List
            gadgetType = gadgetTypeList.FirstOrDefault(x => x.ClassName.Trim().Equals("ObjectList"));
            // Matching trims the stored ClassName and compares it with string.Equals, which is
            // ordinal and case-sensitive, so a stored "objectlist" would not match and a second
            // Object List type would be added.
            if (gadgetType == null)
            {
                gadgetType = new DashboardGadgetType();
                // Every new gadget type and every new action is given ID -1 before Add; the same
                // convention is used for the default layout and its container further down.
                gadgetType.ID = -1;
                gadgetType.Name = "Object List";
                gadgetType.ViewName = "_ObjectList";
                gadgetType.ClassName = "ObjectList";
                gadgetType.DisplayMode = 2;
                // The new type gets one action with Order 1; the existing-type branch below does
                // not touch Actions for this class.
                gadgetType.Actions = new List<DashboardGadgetAction>()
                {
                    new DashboardGadgetAction()
                    {
                        ID = -1,
                        Name = "Selecting an object",
                        Order = 1
                    }
                };
                // Add writes through the caller's daoContext. On failure the method returns at
                // once, so the types after this one are not processed, while the ones already
                // written stay written.
                result = Add(daoContext, gadgetType);
                if (result.IsFailure) { return result; }
            }
            else
            {
                // For an existing type only HasAdvancedSettings is reset before Update; Name,
                // ViewName and DisplayMode keep their stored values, so editing those literals
                // above affects only databases where the type is still missing.
                gadgetType.HasAdvancedSettings = false;
                result = Update(daoContext, gadgetType);
                if (result.IsFailure) { return result; }
            }

            // Consumption
            gadgetType = gadgetTypeList.FirstOrDefault(x => x.ClassName.Trim().Equals("Consumption"));
            if (gadgetType == null)
            {
                gadgetType = new DashboardGadgetType();
                gadgetType.ID = -1;
                gadgetType.Name = "Consumption";
                // Some view names carry a .aspx suffix and others do not; the string is stored
                // exactly as written.
                gadgetType.ViewName = "_Consumption.aspx";
                gadgetType.ClassName = "Consumption";
                gadgetType.DisplayMode = 5;
                // Consumption is created with advanced settings on, and the update branch forces
                // the same value on an existing row.
                gadgetType.HasAdvancedSettings = true;
                result = Add(daoContext, gadgetType);
                if (result.IsFailure) { return result; }
            }
            else
            {
                gadgetType.HasAdvancedSettings = true;
                result = Update(daoContext, gadgetType);
                if (result.IsFailure) { return result; }
            }

            // Energy Efficiency Grid
            gadgetType = gadgetTypeList.FirstOrDefault(x => x.ClassName.Trim().Equals("EnergyEfficiencyGrid"));
            if (gadgetType == null)
            {
                gadgetType = new DashboardGadgetType();
                gadgetType.ID = -1;
                gadgetType.Name = "Energy Efficiency Grid";
                gadgetType.ViewName = "_EnergyEfficiencyGrid.aspx";
                gadgetType.ClassName = "EnergyEfficiencyGrid";
                gadgetType.DisplayMode = 2;
                // The new Energy Efficiency Grid leaves HasAdvancedSettings at whatever
                // DashboardGadgetType initialises it to, while the update branch sets it
                // explicitly to false.
                result = Add(daoContext, gadgetType);
                if (result.IsFailure) { return result; }
            }
            else
            {
                gadgetType.HasAdvancedSettings = false;
                result = Update(daoContext, gadgetType);
                if (result.IsFailure) { return result; }
            }

            // Energy Efficiency Comparative Bar Chart
            gadgetType = gadgetTypeList.FirstOrDefault(x => x.ClassName.Trim().Equals("EnergyEfficiencyComparativeBar"));
            if (gadgetType == null)
            {
                gadgetType = new DashboardGadgetType();
                gadgetType.ID = -1;
                gadgetType.Name = "Energy Efficiency Comparative Bar Chart";
                gadgetType.ViewName = "_EnergyEfficiencyComparativeBar.aspx";
                gadgetType.ClassName = "EnergyEfficiencyComparativeBar";
                gadgetType.DisplayMode = 1;
                // Each enum value is cast to int before concatenation, so SeriesTypes holds the
                // two numeric IDs separated by a semicolon, not the enum member names.
                gadgetType.SeriesTypes = (int)CommonSystemTypesID.ENTERPRISE + ";" + (int)CommonSystemTypesID.OBJECT_TYPE_GENERIC_PROVIDER;
                result = Add(daoContext, gadgetType);
                if (result.IsFailure) { return result; }
            }
            else
            {
                gadgetType.HasAdvancedSettings = false;
                // Unlike most update branches, this one also rewrites DisplayMode and SeriesTypes,
                // so an existing Comparative Bar type is brought to the same values as a newly
                // created one.
                gadgetType.DisplayMode = 1;
                gadgetType.SeriesTypes = (int)CommonSystemTypesID.ENTERPRISE + ";" + (int)CommonSystemTypesID.OBJECT_TYPE_GENERIC_PROVIDER;
                result = Update(daoContext, gadgetType);
                if (result.IsFailure) { return result; }
            }

            // Energy Efficiency Level
            gadgetType = gadgetTypeList.FirstOrDefault(x => x.ClassName.Trim().Equals("EnergyEfficiencyLevel"));
            if (gadgetType == null)
            {
                gadgetType = new DashboardGadgetType();
                gadgetType.ID = -1;
                gadgetType.Name = "Energy Efficiency Level";
                gadgetType.ViewName = "_EnergyEfficiencyLevel.aspx";
                gadgetType.ClassName = "EnergyEfficiencyLevel";
                gadgetType.DisplayMode = 1;
                gadgetType.SeriesTypes = (int)CommonSystemTypesID.ENTERPRISE + ";" + (int)CommonSystemTypesID.OBJECT_TYPE_GENERIC_PROVIDER;
                result = Add(daoContext, gadgetType);
                if (result.IsFailure) { return result; }
            }
            else
            {
                gadgetType.HasAdvancedSettings = false;
                // The Energy Efficiency Level update also enforces DisplayMode 1 and the same two
                // series types as the Comparative Bar block.
                gadgetType.DisplayMode = 1;
                gadgetType.SeriesTypes = (int)CommonSystemTypesID.ENTERPRISE + ";" + (int)CommonSystemTypesID.OBJECT_TYPE_GENERIC_PROVIDER;
                result = Update(daoContext, gadgetType);
                if (result.IsFailure) { return result; }
            }

            // DashboardManager
            gadgetType = gadgetTypeList.FirstOrDefault(x => x.ClassName.Trim().Equals("DashboardManager"));
            if (gadgetType == null)
            {
                gadgetType = new DashboardGadgetType();
                gadgetType.ID = -1;
                gadgetType.Name = "Dashboards Manager";
                gadgetType.ViewName = "_DashboardManager";
                gadgetType.ClassName = "DashboardManager";
                gadgetType.DisplayMode = 2;
                // Dashboards Manager gets its own single action, named for selecting an entry
                // rather than an object.
                gadgetType.Actions = new List<DashboardGadgetAction>()
                {
                    new DashboardGadgetAction()
                    {
                        ID = -1,
                        Name = "Selecting an entry",
                        Order = 1
                    }
                };
                result = Add(daoContext, gadgetType);
                if (result.IsFailure) { return result; }
            }
            else
            {
                gadgetType.HasAdvancedSettings = false;
                result = Update(daoContext, gadgetType);
                if (result.IsFailure) { return result; }
            }

            // CircularGauge
            gadgetType = gadgetTypeList.FirstOrDefault(x => x.ClassName.Trim().Equals("CircularGauge"));
            if (gadgetType == null)
            {
                gadgetType = new DashboardGadgetType();
                gadgetType.ID = -1;
                gadgetType.Name = "Circular Gauge";
                gadgetType.ViewName = "_CircularGauge.aspx";
                gadgetType.ClassName = "CircularGauge";
                gadgetType.DisplayMode = 3;
                gadgetType.HasAdvancedSettings = true;
                result = Add(daoContext, gadgetType);
                if (result.IsFailure) { return result; }
            }
            else
            {
                gadgetType.HasAdvancedSettings = true;
                // The Circular Gauge update enforces both HasAdvancedSettings and DisplayMode,
                // matching the values used on creation.
                gadgetType.DisplayMode = 3;
                result = Update(daoContext, gadgetType);
                if (result.IsFailure) { return result; }
            }

            // Gadget de página externa
            gadgetType = gadgetTypeList.FirstOrDefault(x => x.ClassName.Trim().Equals("ExternalPage"));
            if (gadgetType == null)
            {
                gadgetType = new DashboardGadgetType();
                gadgetType.ID = -1;
                gadgetType.Name = "External Page";
                // External Page is created without DisplayMode or HasAdvancedSettings, so both
                // keep the defaults of a new DashboardGadgetType.
                gadgetType.ViewName = "_EmptyGadget";
                gadgetType.ClassName = "ExternalPage";
                result = Add(daoContext, gadgetType);
                if (result.IsFailure) { return result; }
            }
            else
            {
                gadgetType.HasAdvancedSettings = false;
                result = Update(daoContext, gadgetType);
                if (result.IsFailure) { return result; }
            }

            // Gadget de analise de dados
            gadgetType = gadgetTypeList.FirstOrDefault(x => x.ClassName.Trim().Equals("DataAnalysis"));
            if (gadgetType == null)
            {
                gadgetType = new DashboardGadgetType();
                gadgetType.ID = -1;
                gadgetType.Name = "Data Analysis";
                gadgetType.ViewName = "_DataAnalysis";
                gadgetType.ClassName = "DataAnalysis";
                // Data Analysis has advanced settings on in both branches.
                gadgetType.HasAdvancedSettings = true;
                result = Add(daoContext, gadgetType);
                if (result.IsFailure) { return result; }
            }
            else
            {
                gadgetType.HasAdvancedSettings = true;
                result = Update(daoContext, gadgetType);
                if (result.IsFailure) { return result; }
            }

            // Gadget de relatórios customizados
            gadgetType = gadgetTypeList.FirstOrDefault(x => x.ClassName.Trim().Equals("CustomReport"));
            if (gadgetType == null)
            {
                gadgetType = new DashboardGadgetType();
                gadgetType.ID = -1;
                gadgetType.Name = "Custom Report";
                gadgetType.ViewName = "_CustomReport";
                gadgetType.ClassName = "CustomReport";
                gadgetType.HasAdvancedSettings = true;
                result = Add(daoContext, gadgetType);
                if (result.IsFailure) { return result; }
            }
            else
            {
                gadgetType.HasAdvancedSettings = true;
                result = Update(daoContext, gadgetType);
                if (result.IsFailure) { return result; }
            }

            // Gadget com os dados de informação do objeto usado pelo operador
            gadgetType = gadgetTypeList.FirstOrDefault(x => x.ClassName.Trim().Equals("ObjectInformation"));
            // Object Information has no update branch: an existing type is left as stored and no
            // Update call is made for it.
            if (gadgetType == null)
            {
                gadgetType = new DashboardGadgetType();
                gadgetType.ID = -1;
                gadgetType.Name = "Object Information";
                gadgetType.ViewName = "_ObjectInformation";
                gadgetType.ClassName = "ObjectInformation";
                gadgetType.HasAdvancedSettings = false;
                result = Add(daoContext, gadgetType);
                if (result.IsFailure) { return result; }
            }

            // Comparativo de orçamentos
            // Orçamento comparativo entreprise
            gadgetType = gadgetTypeList.FirstOrDefault(x => x.ClassName.Trim().Equals("EnterpriseBudget"));
            if (gadgetType == null)
            {
                gadgetType = new DashboardGadgetType();
                gadgetType.ID = -1;
                gadgetType.Name = "Budget - Enterprise Variance";
                gadgetType.ViewName = "_EnterpriseBudget.aspx";
                gadgetType.ClassName = "EnterpriseBudget";
                gadgetType.DisplayMode = 2;
                gadgetType.HasAdvancedSettings = true;
                gadgetType.Actions = new List<DashboardGadgetAction>()
                {
                    new DashboardGadgetAction()
                    {
                        ID = -1,
                        Name = "Selecting an object",
                        Order = 1
                    }
                };
                result = Add(daoContext, gadgetType);
                if (result.IsFailure) { return result; }
            }
            else
            {
                gadgetType.HasAdvancedSettings = true;
                // For an existing Enterprise Budget type, Actions is replaced with a fresh list
                // holding one action with ID -1; what becomes of the stored actions is decided by
                // Update.
                gadgetType.Actions = new List<DashboardGadgetAction>()
                {
                    new DashboardGadgetAction()
                    {
                        ID = -1,
                        Name = "Selecting an object",
                        Order = 1
                    }
                };
                result = Update(daoContext, gadgetType);
                if (result.IsFailure) { return result; }
            }


            // Orçamento comparativo ano corrente
            gadgetType = gadgetTypeList.FirstOrDefault(x => x.ClassName.Trim().Equals("AnnualPeriodBudget"));
            if (gadgetType == null)
            {
                gadgetType = new DashboardGadgetType();
                gadgetType.ID = -1;
                gadgetType.Name = "Budget - Annual Period";
                gadgetType.ViewName = "_AnnualPeriodBudget.aspx";
                gadgetType.ClassName = "AnnualPeriodBudget";
                gadgetType.DisplayMode = 2;
                gadgetType.HasAdvancedSettings = true;
                gadgetType.Actions = new List<DashboardGadgetAction>()
                {
                    new DashboardGadgetAction()
                    {
                        ID = -1,
                        Name = "Selecting an object",
                        Order = 1
                    }
                };
                result = Add(daoContext, gadgetType);
                if (result.IsFailure) { return result; }
            }
            else
            {
                gadgetType.HasAdvancedSettings = true;
                // The Annual Period budget follows the same pattern as Enterprise Budget,
                // rebuilding its single selection action on every run.
                gadgetType.Actions = new List<DashboardGadgetAction>()
                {
                    new DashboardGadgetAction()
                    {
                        ID = -1,
                        Name = "Selecting an object",
                        Order = 1
                    }
                };
                result = Update(daoContext, gadgetType);
                if (result.IsFailure) { return result; }
            }

            // Orçamento comparativo mês corrente diário
            gadgetType = gadgetTypeList.FirstOrDefault(x => x.ClassName.Trim().Equals("DailyTrendBudget"));
            if (gadgetType == null)
            {
                gadgetType = new DashboardGadgetType();
                gadgetType.ID = -1;
                gadgetType.Name = "Budget - Daily Trend";
                gadgetType.ViewName = "_DailyTrendBudget.aspx";
                gadgetType.ClassName = "DailyTrendBudget";
                // Daily Trend is created with DisplayMode 1, but its update branch changes only
                // HasAdvancedSettings.
                gadgetType.DisplayMode = 1;
                gadgetType.HasAdvancedSettings = true;
                result = Add(daoContext, gadgetType);
                if (result.IsFailure) { return result; }
            }
            else
            {
                gadgetType.HasAdvancedSettings = true;
                result = Update(daoContext, gadgetType);
                if (result.IsFailure) { return result; }
            }

            // Orçamento comparativo de variação periódica
            gadgetType = gadgetTypeList.FirstOrDefault(x => x.ClassName.Trim().Equals("PeriodicVarianceBudget"));
            if (gadgetType == null)
            {
                gadgetType = new DashboardGadgetType();
                gadgetType.ID = -1;
                gadgetType.Name = "Budget - Periodic Variance";
                gadgetType.ViewName = "_PeriodicVarianceBudget.aspx";
                gadgetType.ClassName = "PeriodicVarianceBudget";
                gadgetType.DisplayMode = 1;
                gadgetType.HasAdvancedSettings = true;
                result = Add(daoContext, gadgetType);
                if (result.IsFailure) { return result; }
            }
            else
            {
                gadgetType.HasAdvancedSettings = true;
                result = Update(daoContext, gadgetType);
                if (result.IsFailure) { return result; }
            }

            // Report de faturas
            gadgetType = gadgetTypeList.FirstOrDefault(x => x.ClassName.Trim().Equals("BillReport"));
            if (gadgetType == null)
            {
                gadgetType = new DashboardGadgetType();
                gadgetType.ID = -1;
                gadgetType.Name = "Bill Report";
                gadgetType.ViewName = "_BillReport";
                gadgetType.ClassName = "BillReport";
                // Bill Report keeps advanced settings off in both branches.
                gadgetType.HasAdvancedSettings = false;
                result = Add(daoContext, gadgetType);
                if (result.IsFailure) { return result; }
            }
            else
            {
                gadgetType.HasAdvancedSettings = false;
                result = Update(daoContext, gadgetType);
                if (result.IsFailure) { return result; }
            }

            // Any earlier failure has already returned, so reaching this line means every block
            // succeeded, and result is the outcome of the Bill Report Add or Update.
            return result;
        }

        /// <summary>
        /// Creates the default layout
        /// </summary>
        /// <param name="daoContext">DAO context</param>
        /// <returns>It returns the operation result and creates the default layout for the dashboards</returns>
        private ResultInfo CreateDefaultLayout(IDisposable daoContext)
        {
            // The query asks for instances of the DashboardLayout system type, so any stored
            // layout, whatever its name or type, counts as already seeded.
            ObjectInstance[] defaultLayoutArray = ObjectDAO.GetObjectInstances(daoContext, (int)CommonSystemTypesID.DashboardLayout, -1, null, null, null, true);
            // A null array and an empty array are both treated as no layout existing.
            if (defaultLayoutArray != null && defaultLayoutArray.Length > 0)
            {
                // Existing layouts are neither inspected nor updated, which makes repeated seeding
                // runs leave them unchanged.
                return Results.SUCCESS;
            }
            else
            {
                DashboardLayout defaultLayout = new DashboardLayout();
                defaultLayout.ID = -1;
                defaultLayout.Name = "Layout 1";
                // The seeded layout is typed BASE, and its one container is created with it.
                defaultLayout.Type = DashboardLayout.LayoutType.BASE;
                defaultLayout.Containers = new List<DashboardLayoutContainer>()
                {
                    new DashboardLayoutContainer()
                    {
                        ID = -1,
                        Name = "Container 1",
                        Attributes = "width:98;height:98;top:1;left:1"
                    }
                };
                // The layout and its container go to storage in a single Add call, and its
                // ResultInfo is what CreateDashboardEntities returns to its caller.
                return Add(daoContext, defaultLayout);
            }
        }

        /// <summary>
        /// Creates the time zones
        /// </summary>
        /// <returns>It returns the operation result and creates the time zones</returns>
        private ResultInfo CreateTimeZones()
        {
            // The list comes from the host operating system, so which zones are written depends on
            // the machine. Ordering by Id makes the write order the same on every run.
            foreach (TimeZoneInfo timeZone in TimeZoneInfo.GetSystemTimeZones().OrderBy(e => e.Id))
            {
                // SetTimeZone receives no daoContext, so these writes are not tied to the caller's
                // context. Its return value is not inspected; only an exception would stop the
                // loop.
                ObjectDAO.SetTimeZone(timeZone);
            }

            // The method always returns Results.SUCCESS once the loop completes, whatever the
            // individual SetTimeZone calls reported.
            ResultInfo result = Results.SUCCESS;
            return result;
        }
    }
}
