/*
 * Names billing property IDs as the negative integers -6001 through -6005.
 */
namespace Welrevio.BO.Property
{
    public enum BillingSystemPropertyDefinitionsID
    {
        BudgetPeriodType = -6001,
        CommodityType = -6002,
        UnitPrice = -6003,
        TaxRate = -6004,
        DayStartTime = -6005,

    }
}
