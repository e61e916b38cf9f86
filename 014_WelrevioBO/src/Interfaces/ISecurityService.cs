/*
 * Defines the WCF contract for authorization checks and login. It answers whether a user may
 * perform a task, optionally within an object group, or act on an object or common system type. It
 * also covers Maestro login with IP options, user lookup, and password changes, sets and recovery
 * links.
 */
using System;
using System.ServiceModel;
using Welrevio.BO.Objects;
using Welrevio.BO.Security;
using Welrevio.BO.Security.Maestro;
using Welrevio.BO.Services;
using Welrevio.BO.SystemTypes;

namespace Welrevio.BO.Interfaces
{
    [ServiceContract()]
    [ServiceWelrevio("Security", typeof(ISecurityService), 8050, false)]
    public interface ISecurityService
    {
        [OperationContract]
        bool IsAuthorized(Guid userGuid, Guid taskGuid, int? objectGroupID);

        [OperationContract]
        bool IsObjectAuthorizedForUser(ObjectInstanceBase objectInstanceBase, Guid userGuid, TaskTypes taskType);

        [OperationContract]
        bool IsCommonSystemTypeAuthorizedForUser(CommonSystemTypesID systemTypeID, Guid userGuid, TaskTypes taskType);

        [OperationContract]
        LoginResultInfo LoginMaestro(string name, string email, string password, int applicationID, string ipAddress, string securityQuestionAnswer, bool registerIP, bool checkIP);

        [OperationContract]
        UserMaestro GetUserMaestro(Guid userGuid, int? applicationID);

        /// <summary>
        /// Takes a user guid, a userID and the current password, unlike SetPassword, which takes
        /// only the guid and the new password.
        /// </summary>
        [OperationContract]
        ResultInfo ChangePassword(Guid userGuid, string currentUserPassword, int userID, string newPassword, int applciationID);

        [OperationContract]
        ResultInfo SetPassword(Guid userGuid, string password);

        [OperationContract]
        ResultInfo SetPasswordRecoveryLink(Guid userGuid);
    }
}
