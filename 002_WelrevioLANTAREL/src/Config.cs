/*
 * Reads the CM runtime's configuration: file paths and suffixes, environment values, the public key
 * clients encrypt passwords with, and the application's id, name and DorreLio address.
 */
using System;
using Welrevio.BO;

namespace Welrevio.LANTAREL
{
	public class Config
	{
		/// <summary>
		/// Uses the hook from LANTAREL.GetHook, which is opened on the first call under a lock and
		/// then shared by all these calls; path and sufix are passed by ref so the runtime can
		/// write both back to the caller.
		/// </summary>
		public static ResultInfo GetFilePathSufix(UInt16 pathSupport, ref string path, ref string sufix)
		{
			// yo turns the runtime's status into a ResultInfo: CM_OK becomes Results.SUCCESS, the
			// listed error codes become NOT_FOUND, INVALID_PARAMETERS, VALUE_OUT_OF_RANGE or
			// NOT_AUTHORIZED, and any other status s becomes a ResultInfo with code -10000 - s, so
			// status 7 yields -10007.
			return native_functions.yo(native_functions.CMGetFilePathSufix(LANTAREL.GetHook(), pathSupport, ref path, ref sufix));
		}

		public static ResultInfo GetEnv(string envSelector, ref string newEnvSelector)
		{
			return native_functions.yo(native_functions.CMGetEnv(LANTAREL.GetHook(), envSelector, ref newEnvSelector));
		}

		public static ResultInfo GetPublicKey(ref string modulus, ref string exponent)
		{
			return native_functions.yo(native_functions.CMGetPublicKey(LANTAREL.GetHook(), ref modulus, ref exponent));
		}

		public static ResultInfo GetApplicationID(ref int applicationID)
		{
			return native_functions.yo(native_functions.CMGetApplicationID(LANTAREL.GetHook(), ref applicationID));
		}

		public static ResultInfo GetDorreLioUrl(ref string url)
		{
			return native_functions.yo(native_functions.CMGetDorreLioUrl(LANTAREL.GetHook(), ref url));
		}

		public static ResultInfo GetApplicationName(ref string applicationName)
		{
			return native_functions.yo(native_functions.CMGetApplicationName(LANTAREL.GetHook(), ref applicationName));
		}
	}
}
