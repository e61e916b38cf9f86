/*
 * Wraps the runtime's user management. DemandPermission throws unless one of the user's granted
 * permission names parses to the requested Permission. Logon verifies the encrypted password and
 * then reads the user's id. GetPublicRsaKeys returns the modulus and exponent strings that the
 * password is encrypted with.
 */
using System;
using System.Collections.Generic;
using Welrevio.BO.Security;
using Welrevio.BO.Session;
using Welrevio.LANTAREL;

namespace Welrevio.CMAbstractionLayer
{
    /// <summary>Users, permissions and the public key of the CM runtime's user management.</summary>
    public class SecurityAL
    {
        /// <summary>Throws PermissionDeniedException unless the runtime grants the permission to the user.</summary>
        public static void DemandPermission(Session session, byte hook, string userName, Permission perm)
        {
            List<string> granted = new List<string>();
            ushort status = native_functions.CMGetUserPermissions(hook, userName, ref granted);
            // A failed permission read counts as a refusal, not as a CMException, so callers see
            // PermissionDeniedException either way.
            if (status != native_functions.CM_OK)
            {
                throw new PermissionDeniedException(session, perm);
            }
            foreach (string name in granted)
            {
                Permission grantedPerm;
                // Enum.TryParse is case-sensitive and also accepts numbers, so a granted "3"
                // matches the member whose value is 3. Names that match no member are skipped.
                if (Enum.TryParse(name, out grantedPerm) && grantedPerm == perm)
                {
                    return;
                }
            }
            throw new PermissionDeniedException(session, perm);
        }

        /// <summary>Checks the password (encrypted with the public key) and returns the runtime's user.</summary>
        public static Welrevio.BO.Session.User Logon(Session session, byte hook, string userName, string encryptedPassword)
        {
            ushort status = native_functions.CMVerifyUser(hook, userName, encryptedPassword);
            if (status != native_functions.CM_OK)
            {
                // A refused password throws SecurityException; a failed id read afterwards throws
                // CMException with its status.
                throw new SecurityException("Logon failed");
            }
            int id = -1;
            status = native_functions.CMGetUserId(hook, userName, ref id);
            if (status != native_functions.CM_OK)
            {
                throw new CMException(status);
            }
            // The user keeps the encrypted password exactly as it was passed in.
            return new Welrevio.BO.Session.User() { ID = id, Username = userName, EncryptedPassword = encryptedPassword };
        }

        public static PublicRsaKey GetPublicRsaKeys(Session session, byte hook)
        {
            string modulus = string.Empty;
            string exponent = string.Empty;
            ushort status = native_functions.CMGetPublicKey(hook, ref modulus, ref exponent);
            if (status != native_functions.CM_OK)
            {
                throw new CMException(status);
            }
            return new PublicRsaKey() { Modulus = modulus, Exponent = exponent };
        }
    }
}
