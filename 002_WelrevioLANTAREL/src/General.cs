/*
 * General CM runtime calls: its log, the audit trail, the event summary authorizations of a user,
 * class and alarm user field/status names, whether alarms go to SQL, and the licensed web clients.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Welrevio.BO;
using Welrevio.BO.CMDefinitions;

namespace Welrevio.LANTAREL
{
	public class General
	{
		/// <summary>
		/// Prefix of the runtime permissions that grant the event summary operations; the rest of the name
		/// is the CMEventSummaryAuthorizations property.
		/// </summary>
		public const string EventSummaryPermissionPrefix = "EventSummary.";

		public static void LogInCm(string log, bool bInfoMode)
		{
			native_functions.CMLog(LANTAREL.GetHook(), log, bInfoMode);
		}

		public static ResultInfo CMAuditTrailLog(string userName, CMATLog log)
		{
			return native_functions.yo(native_functions.CMAuditTrailLog(LANTAREL.GetHook(), userName, log));
		}

		/// <summary>
		/// Authorizations of the user logged in to the runtime.
		/// </summary>
		public static ResultInfo CMGetEventSummaryAuthorizations(CMEventSummaryAuthorizations authorizations)
		{
			return CMGetEventSummaryAuthorizationsByUser(null, authorizations);
		}

		public static ResultInfo CMGetEventSummaryAuthorizationsByUser(string userName, CMEventSummaryAuthorizations authorizations)
		{
			List<string> permissions = new List<string>();
			ResultInfo ret = native_functions.yo(native_functions.CMGetUserPermissions(LANTAREL.GetHook(), userName, ref permissions));
			if (ret.IsSuccessful)
			{
				foreach (PropertyInfo property in typeof(CMEventSummaryAuthorizations).GetProperties())
				{
					property.SetValue(authorizations, permissions.Contains(EventSummaryPermissionPrefix + property.Name), null);
				}
			}
			return ret;
		}

		public static ResultInfo CMGetClassNames(ref List<string> classNames)
		{
			return native_functions.yo(native_functions.CMGetClassNames(LANTAREL.GetHook(), ref classNames));
		}

		public static ResultInfo CMGetAlarmUserFieldNames(ref List<string> userFieldNames)
		{
			return native_functions.yo(native_functions.CMGetAlarmUserFieldNames(LANTAREL.GetHook(), ref userFieldNames));
		}

		public static ResultInfo CMGetAlarmUserStatusNames(ref List<string> userStatusNames)
		{
			return native_functions.yo(native_functions.CMGetAlarmUserStatusNames(LANTAREL.GetHook(), ref userStatusNames));
		}

		public static bool CMIsUsingAlarmInSql()
		{
			return native_functions.CMIsUsingAlarmInSql(LANTAREL.GetHook());
		}

		public static ResultInfo CMGetMaxWebClients(ref int maxWebClients)
		{
			return native_functions.yo(native_functions.CMGetMaxWebClients(LANTAREL.GetHook(), ref maxWebClients));
		}
	}
}
