/*
 * A plain holder for one billing charge line: name, amount, unit price, VAT and price, with no
 * attributes and no computation.
 */
namespace Welrevio.BO.Billing
{
    public class BillingChargeData
    {
        public string ChargeName { get; set; }

        public double Amount { get; set; }

        public double UnitPrice { get; set; }

        public double VAT { get; set; }

        public double Price { get; set; }
    }
}
