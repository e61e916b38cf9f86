/*
 * Declares a WCF contract with one operation, CalculateBill, which returns a grid result of
 * CustomGrid for one object instance between two dates for a user Guid.
 */
using System;
using System.ServiceModel;
using Welrevio.BO.CustomGrids;
using Welrevio.BO.Services;
using Welrevio.BO.UI.Grid;

namespace Welrevio.BO.Interfaces
{
    [ServiceContract]
    [ServiceWelrevio("Billing", typeof(IBillingService), 8050, false, DorreLioType.Unknown)]
    public interface IBillingService
    {
        [OperationContract]
        GridResultInfo<CustomGrid> CalculateBill(Guid userGuid, int objectInstanceId, DateTime startDate, DateTime endDate);
    }
}
