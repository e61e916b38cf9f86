/*
 * Defines the WCF contract for verifying a user by name and encrypted password, and for fetching
 * that user's record.
 */
using System.ServiceModel;
using Welrevio.BO.Security.Maestro;

namespace Welrevio.BO.Interfaces
{
    [ServiceContract]
    [ServiceWelrevio("LantaRelSecurity", typeof(ILantaRelSecurityService), 8053, false)]
    public interface ILantaRelSecurityService
    {
        [OperationContract]
        ResultInfo CMVerifyUser(string username, string encryptedPassword);

        [OperationContract]
        ResultInfo CMGetUser(string username, out UserMaestro user);
    }
}
