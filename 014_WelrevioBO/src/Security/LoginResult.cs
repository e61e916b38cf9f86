/*
 * Lists login outcomes numbered 0 to 12. default(LoginResult) is UnexpectedError, so an unset
 * result never reads as Success (2).
 */
namespace Welrevio.BO.Security
{
    public enum LoginResult
    {
        UnexpectedError = 0,
        Failed,
        Success,
        UserLocked,
        UnknownUser,
        UserIdentifierNotUnique,
        UserDeleted,
        UserNotApproved,
        PasswordExpired,
        UserDisabledForInactivity,
        UserSuspendedForInactivitySinceCreation,
        UserPasswordResetOrder,
        WrongApplicationName
    }
}
