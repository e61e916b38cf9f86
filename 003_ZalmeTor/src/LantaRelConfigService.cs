/*
 * Answers configuration lookups over WCF by forwarding each call to a static method on Config and
 * copying ref-filled locals into the out parameters. The only value it alters itself is the
 * application id.
 */
using System;
using System.ComponentModel.Composition;
using System.ServiceModel;
using Welrevio.BO.Interfaces;
using Welrevio.BO;
using Welrevio.BO.CMDefinitions;
using Welrevio.LANTAREL;

namespace ZalmeTor{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall, Namespace = "http://services.example/services/", ConcurrencyMode = ConcurrencyMode.Multiple)]
    [Export(typeof(IServiceCM))]
    public class LantaRelConfigService : ILantaRelConfigService, IServiceCM
    {
        public int Order { get { return 13; } }

        #region Logic

        public ResultInfo CMGetFilePathSufix(CmPathSupport pathSupport, out string path, out string sufix)
        {
            string pszPath = string.Empty;
            string pszSufix = string.Empty;
            // The CmPathSupport value is cast to UInt16 for Config. Both strings start as
            // string.Empty and reach the caller as Config leaves them.
            ResultInfo rslt = Config.GetFilePathSufix((UInt16)pathSupport, ref pszPath, ref pszSufix);
            path = pszPath;
            sufix = pszSufix;
            return rslt;
        
        }

        public ResultInfo CMGetEnv(string envSelector, out string newEnvSelector)
        {
            string selector = string.Empty;
            ResultInfo rslt = Config.GetEnv(envSelector, ref selector);
            newEnvSelector = selector;
            return rslt;
        }

        /// <summary>
        /// Modulus and exponent are returned as the strings Config supplies, with no parsing here.
        /// </summary>
        public ResultInfo CMGetPublicKey(out string modulus, out string exponent)
        {           
            string mod = string.Empty;
            string exp = string.Empty;
            ResultInfo rslt = Config.GetPublicKey(ref mod, ref exp);
            modulus = mod;
            exponent = exp;
            return rslt;

        }

        public ResultInfo CMGetApplicationID(out int applicationID)
        {
            int applId=0;
            ResultInfo rslt = Config.GetApplicationID(ref applId);
            // A -1 from Config is reported as 0, so the caller never sees -1: -1 becomes 0, while
            // 7 stays 7. rslt passes through unchanged in both cases.
            applicationID = (applId == -1) ? 0 : applId;
            return rslt;
        }

        public ResultInfo CMGetDorreLioUrl(out string dorreLioUrl)
        {
            string svcUrl = string.Empty;
            ResultInfo rslt = Config.GetDorreLioUrl(ref svcUrl);
            dorreLioUrl = svcUrl;
            return rslt;
        }

        public ResultInfo CMGetApplicationName(out string applicationName)
        {
            string appName = string.Empty;
            ResultInfo rslt = Config.GetApplicationName(ref appName);
            applicationName = appName;
            return rslt;

        }

        #endregion
    }
  
}
