/*
 * Defines the WCF contract for general operations: writing log lines, audit-trail records,
 * event-summary authorizations for all users or one user, lists of class, user-field and
 * user-status names, and two settings.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Welrevio.BO.CMDefinitions;

namespace Welrevio.BO.Interfaces
{
    [ServiceWelrevio("LantaRelGeneral", typeof(ILantaRelGeneralService), 8053, false)]
    [ServiceContract]
    public interface ILantaRelGeneralService
    {
        /// <summary>
        /// LogInCM returns void but is not one-way, so the caller waits for the reply. The false
        /// default for bInfoMode reaches only C# callers.
        /// </summary>
        [OperationContract]
        void LogInCM(string log, bool bInfoMode = false);

        [OperationContract]
        ResultInfo CMAuditTrailLog(string userName, CMATLog log);

        [OperationContract]
        ResultInfo CMGetEventSummaryAuthorizations(out CMEventSummaryAuthorizations authorizations);

        [OperationContract]
        ResultInfo CMGetEventSummaryAuthorizationsByUser(string userName, out CMEventSummaryAuthorizations authorizations);

        [OperationContract]
        ResultInfo CMGetClassNames(out List<string> classNames);

        [OperationContract]
        ResultInfo CMGetAlarmUserFieldNames(out List<string> userFieldNames);

        [OperationContract]
        ResultInfo CMGetAlarmUserStatusNames(out List<string> userStatusNames);

        [OperationContract]
        bool CMIsUsingAlarmInSql();

        [OperationContract]
        ResultInfo CMGetMaxWebClients(out int maxWebClients);
    }
}
