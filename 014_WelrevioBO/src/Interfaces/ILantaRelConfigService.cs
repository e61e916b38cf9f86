/*
 * Defines the WCF contract for reading configuration values: a file path and suffix, an
 * environment selector, a public key as modulus and exponent, the application name and ID, and a
 * URL. Each returns a ResultInfo and passes its values back in out parameters.
 */
using System.ServiceModel;
using Welrevio.BO.CMDefinitions;

namespace Welrevio.BO.Interfaces
{
    [ServiceContract]
    [ServiceWelrevio("LantaRelConfig", typeof(ILantaRelConfigService), 8053, false)]
    public interface ILantaRelConfigService
    {
        [OperationContract]
        ResultInfo CMGetFilePathSufix(CmPathSupport pathSupport, out string path, out string sufix);

        [OperationContract]
        ResultInfo CMGetEnv(string envSelector, out string newEnvSelector);

        [OperationContract]
        ResultInfo CMGetPublicKey(out string modulus, out string exponent);

        [OperationContract]
        ResultInfo CMGetApplicationName(out string applicationName);

        [OperationContract]
        ResultInfo CMGetApplicationID(out int applicationID);

        [OperationContract]
        ResultInfo CMGetDorreLioUrl(out string dorreLioUrl);
    }
}
