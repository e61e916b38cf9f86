/*
 * The wrapper's side of native_functions: converts the status codes the CM runtime's calls return into
 * the ResultInfo the services hand on. The runtime's calls themselves are in the stand-in of the native
 * runtime (stubs/CMRuntime), compiled into this assembly with this file.
 */
using Welrevio.BO;
using Welrevio.BO.CMDefinitions;

namespace Welrevio.LANTAREL
{
	public static partial class native_functions
	{
		/// <summary>Converts a status of the runtime's gate, network, configuration and history calls.</summary>
		public static ResultInfo yo(ushort status)
		{
			switch (status)
			{
				case CM_OK: return Results.SUCCESS;
				case CM_ERR_NOT_FOUND: return Results.NOT_FOUND;
				case CM_ERR_INVALID: return Results.INVALID_PARAMETERS;
				case CM_ERR_OUT_OF_RANGE: return Results.Objects.VALUE_OUT_OF_RANGE;
				case CM_ERR_BAD_PASSWORD:
				case CM_ERR_READ_ONLY: return Results.NOT_AUTHORIZED;
				default: return new ResultInfo(-10000 - status, "CM runtime status " + status, "CM_" + status);
			}
		}

		/// <summary>Converts a status of the runtime's alarm server calls.</summary>
		public static ResultInfo ua(uint status)
		{
			if (status == (uint)CmErr.CMERR_LRM_ACK_FAILED_ACCESS_DENIED)
				return Results.NOT_AUTHORIZED;
			return yo((ushort)status);
		}
	}
}
