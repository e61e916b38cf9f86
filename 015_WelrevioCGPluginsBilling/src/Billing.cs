/*
 * Supplies a custom grid with bill charges. It resolves the grid's context objects, and when
 * exactly one object and a custom period with periods are present, it turns the first period into
 * a date range and asks the billing manager to calculate the bill for that object. Each returned
 * row's Bill values become a serialized BillingChargeData keyed by charge name, and the record and
 * page counts go back through the ref parameters. GetProperties describes the same
 * BillingChargeData type through BOUtil.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using Welrevio.BLLCustomGrid;
using Welrevio.BO;
using Welrevio.BO.Util;
using Welrevio.BO.CustomGrids;
using Welrevio.BO.UI;
using Welrevio.BO.Billing;
using Welrevio.BLLBilling;
using Welrevio.BO.UI.Grid;
using Welrevio.BO.CustomPeriods;

namespace Welrevio.CGPlugins.Billing
{
    /// <summary>
    /// Exported through MEF with the Name metadata set to CalculateBill.
    /// </summary>
    [Export(typeof(IBLLCustomGridFunctionsDatasource))]
    [ExportMetadata("Name", "CalculateBill")]
    public class Billing : IBLLCustomGridFunctionsDatasource
    {
        public Dictionary<string, string> GetProperties()
        {
            return BOUtil.GetProperties(typeof(BillingChargeData));
        }

        public Dictionary<string, string> GetResults(FilterCustomGrid filterCustomGrid, ref uint totalRecords, ref uint totalPages, ref CustomGrid customGrid)
        {
            // Inizializzo i risultati
            Dictionary<string, string> results = new Dictionary<string, string>();

            // recupero il customgrid dal context object
            Dictionary<long, List<string>> contextObject = null;
            int? total = null;
            List<long> order = BLLCustomGridManager.GetManager().ContextObjectsAnalysis(filterCustomGrid.UserGuid, filterCustomGrid.ApplicationID, filterCustomGrid.ContextObjects, ref customGrid, out contextObject, out total);
            CustomPeriod customPeriod = CustomPeriodHelper.BuildFromJSON(customGrid.CustomGridCustomizableParameters.CustomPeriod, DateTime.Now);
            // With several context objects, none, or no usable period, the result is empty and
            // totalRecords and totalPages are left as the caller passed them.
            if (order!=null && order.Count == 1 && customPeriod != null && customPeriod.Periods!=null && customPeriod.Periods.Count>0)
            {
                // The first and second entries are used as start and end. Both must be non-null,
                // or .Value throws.
                DateTime?[] dates = CustomPeriodHelper.EvaluateToDateTime(customPeriod.Periods.First(), customPeriod.Selections, DateTime.Now);
                // Convert.ToInt32 throws an OverflowException if the object id exceeds the int
                // range.
                GridResultInfo<CustomGrid> gridResultInfo = BillingManager.GetManager().CalculateBill(filterCustomGrid.UserGuid, Convert.ToInt32(order.First()), dates[0].Value, dates[1].Value);
                if (gridResultInfo.IsSuccessful)
                {
                    CustomGrid billing = gridResultInfo.ResultArray.First();
                    BillingChargeData billingChargeData;
                    foreach (CustomGridRow row in billing.Rows)
                    {
                        billingChargeData = new BillingChargeData()
                        {
                            ChargeName = (string)row.Value["Bill"]["Name"],
                            Amount = (double)row.Value["Bill"]["Amount"],
                            UnitPrice = (double)row.Value["Bill"]["UnitPrice"],
                            Price = (double)row.Value["Bill"]["Price"],
                            VAT = (double)row.Value["Bill"]["VAT"],
                        };
                        // Dictionary.Add throws if two rows share a charge name.
                        results.Add(billingChargeData.ChargeName, BOUtil.Serialize(billingChargeData));
                    }
                    // All charges are returned at once, so there is one page and the record count
                    // equals the row count.
                    totalPages = 1;
                    totalRecords = (uint)billing.Rows.Count();
                }
            }

            return results;
        }


        public void StopEvents(Guid controlId)
        {
        }
    }
}
