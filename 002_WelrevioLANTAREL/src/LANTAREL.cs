/*
 * Entry of the wrapper: the hook (connection) to the CM runtime shared by the direct calls, opened at
 * the first use, and the pump that reads the messages of a request's own hook and hands them to the
 * view's callback until the view unrequests or stops confirming within its timeout.
 */
using System;
using System.Collections.Generic;
using Welrevio.BO;
using Welrevio.BO.CMDefinitions;
using Welrevio.BO.Interfaces;

namespace Welrevio.LANTAREL
{
	public class LANTAREL
	{
		private static Object m_plock = new Object();
		private static byte m_hook = 0;

		/// <summary>
		/// How long one wait for a runtime message lasts, so a stop or an expired lease is seen in time.
		/// </summary>
		private const int PollMilliseconds = 100;

		public static byte GetHook()
		{
			using (Lock @lock = new Lock(m_plock))
			{
				if (m_hook == 0)
				{
					native_functions.CMOpenHook(ref m_hook);
				}
				return m_hook;
			}
		}

		/// <summary>
		/// Opens a hook of the request's own and asks the runtime for its messages on it; when either
		/// fails the hook is closed again.
		/// </summary>
		internal static ResultInfo OpenRequest(Func<byte, ResultInfo> request, out byte hook)
		{
			hook = 0;
			ResultInfo ret = native_functions.yo(native_functions.CMOpenHook(ref hook));
			if (ret.IsSuccessful)
			{
				ret = request(hook);
			}
			if (!ret.IsSuccessful)
			{
				native_functions.CMCloseHook(hook);
			}
			return ret;
		}

		/// <summary>
		/// Runs on the request's thread: delivers each message of the hook with the request's custom
		/// parameters. The timeout is in minutes since the last ConfirmActive; when it passes, or the
		/// callback fails, the request handle is removed. The hook is closed on the way out.
		/// </summary>
		internal static void Pump(byte hook, ICmCallback callback, Dictionary<string, string> customsParameters, UInt32 timeout,
			Func<bool> shouldStop, Func<DateTime> lastConfirm, Action removeHandle)
		{
			try
			{
				while (!shouldStop())
				{
					if (DateTime.Now - lastConfirm() > TimeSpan.FromMinutes(timeout))
					{
						removeHandle();
						break;
					}
					CmMsg message = null;
					ushort status = native_functions.CMGetMsg(hook, PollMilliseconds, ref message);
					if (status == native_functions.CM_ERR_NO_MSG || shouldStop())
						continue;
					if (status != native_functions.CM_OK)
					{
						removeHandle();
						break;
					}
					message.CustomsParameters = customsParameters ?? new Dictionary<string, string>();
					callback.GetMessage(message);
				}
			}
			catch (Exception)
			{
				// the view's channel is gone
				removeHandle();
			}
			finally
			{
				native_functions.CMCloseHook(hook);
			}
		}
	}
}
