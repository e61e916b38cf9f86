/*
 * Checks users against the CM runtime's user management.
 */
using System.Timers;
using System.Security.Cryptography;
using Welrevio.BO;

namespace Welrevio.LANTAREL
{
	public class Security
	{
		public Security()
		{
		}

		/// <summary>
		/// Checks a user's password, encrypted by the client with the runtime's public key (Config.GetPublicKey).
		/// </summary>
		public static ResultInfo VerifyUser(string username, string encryptedPassword)
		{
			return native_functions.yo(native_functions.CMVerifyUser(LANTAREL.GetHook(), username, encryptedPassword));
		}
	}
}
