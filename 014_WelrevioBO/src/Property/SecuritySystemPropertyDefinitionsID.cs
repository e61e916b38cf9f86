/*
 * Names security property IDs as the consecutive negative integers -3001 through -3017. Each name
 * maps to a fixed ID number only, and moving a member in the list changes none of them.
 */
namespace Welrevio.BO.Property
{
    public enum SecuritySystemPropertyDefinitionsID
    {
        Guid = -3001,
        Password = -3002,
        Salt = -3003,
        FailedAttempts = -3004,
        TotalNumberOfConsecutiveFailedAttempts = -3005,
        TemporaryPasswordChangeLinkParameter = -3006,
        RegisteredIPLoginOnly = -3007,
        PrimaryAccessID = -3008,
        DefaultPermissionID = -3009,
        ServiceToken = -3010,
        RegistrationCode = -3011,
        TaskType = -3012,
        ModuleGuid = -3013,
        ReportGuid = -3014,
        Lockout = -3015,
        FailedPasswordAttemptWindowStart = -3016,
        PasswordDate = -3017,
    }
}
