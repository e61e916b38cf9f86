/*
 * Forwards logging, audit-trail and lookup calls to static methods on General and returns their
 * results. Lookups that fill collections or objects create them here first. The lists go by ref,
 * while the authorization objects go by value, so only changes General makes to that same object
 * reach the caller.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ServiceModel;
using Welrevio.BO.Interfaces;
using Welrevio.BO;
using Welrevio.BO.CMDefinitions;
using Welrevio.LANTAREL;

namespace ZalmeTor{
    /// <summary>
    /// Only Namespace is set, so WCF's default instance mode (PerSession) and default concurrency
    /// (Single) apply, unlike the PerCall services beside this one.
    /// </summary>
    [ServiceBehavior(Namespace = "http://services.example/services/")]
    [Export(typeof(IServiceCM))]
    public class LantaRelGeneralService : ILantaRelGeneralService, IServiceCM
    {
        public int Order { get { return 14; } }

        #region IServiceCM
        /// <summary>
        /// bInfoMode defaults to false and is passed to General.LogInCm with the text. Nothing is
        /// returned.
        /// </summary>
        public void LogInCM(string log, bool bInfoMode=false)
        {
            General.LogInCm(log, bInfoMode);
        }

        #endregion

        #region Logic

        public ResultInfo CMAuditTrailLog(string userName, CMATLog log)
        {
            return General.CMAuditTrailLog(userName, log);
        }

        public ResultInfo CMGetEventSummaryAuthorizations(out CMEventSummaryAuthorizations authorizations)
        {
            CMEventSummaryAuthorizations authz = new CMEventSummaryAuthorizations();
            // authz is passed without ref, so the output is this same object after any changes
            // General makes to it.
            ResultInfo rslt=General.CMGetEventSummaryAuthorizations(authz);
            authorizations = authz;
            return rslt;
        }

        public ResultInfo CMGetEventSummaryAuthorizationsByUser(string userName, out CMEventSummaryAuthorizations authorizations)
        {
            CMEventSummaryAuthorizations authz = new CMEventSummaryAuthorizations();
            ResultInfo rslt = General.CMGetEventSummaryAuthorizationsByUser(userName,authz);
            authorizations = authz;
            return rslt;
        }

        public ResultInfo CMGetClassNames(out List<string> classNames)
        {
            List<string> clNames = new List<string>();
            ResultInfo rslt = General.CMGetClassNames(ref clNames);
            classNames = clNames;
            return rslt;
        }

        public ResultInfo CMGetAlarmUserFieldNames(out List<string> userFieldNames)
        {
            List<string> uFieldNames = new List<string>();
            ResultInfo rslt = General.CMGetAlarmUserFieldNames(ref uFieldNames);
            userFieldNames = uFieldNames;
            return rslt;
        }

        public ResultInfo CMGetAlarmUserStatusNames(out List<string> userStatusNames)
        {
            List<string> uStatusNames = new List<string>();
            ResultInfo rslt = General.CMGetAlarmUserStatusNames(ref uStatusNames);
            userStatusNames = uStatusNames;
            return rslt;
        }

        /// <summary>
        /// Returns General's bool directly, with no ResultInfo alongside.
        /// </summary>
        public bool CMIsUsingAlarmInSql()
        {
            return General.CMIsUsingAlarmInSql();
        }

        /// <summary>
        /// clients starts at 0, which is what the caller sees if General does not set it.
        /// </summary>
        public ResultInfo CMGetMaxWebClients(out int maxWebClients)
        {
            int clients = 0;
            ResultInfo rslt = General.CMGetMaxWebClients(ref clients);
            maxWebClients = clients;
            return rslt;
        }

        #endregion 
    }
  
}
