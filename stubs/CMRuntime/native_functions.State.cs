/*
 * Stand-in for the native CM (SCADA) runtime that Welrevio.LANTAREL wraps through native_functions.
 * The runtime is a host program these machines lack; this plain in-memory replacement keeps what the
 * wrapper gives it (tags, alarm definitions and alarms, stations, history records, users) and hands it
 * back, and queues the runtime messages of each hook. Its behaviour is read from the wrapper's callers.
 * It is compiled into Welrevio.LANTAREL, whose native_functions.cs adds the status-to-ResultInfo
 * conversion (yo, ua). This file: the shared state (public, so other wrappers of the same runtime can
 * use it) and hooks with their message queues.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Welrevio.BO;
using Welrevio.BO.CMDefinitions;

namespace Welrevio.LANTAREL
{
	/// <summary>One tag (gate) of the runtime.</summary>
	public class CmRuntimeTag
	{
		public uint Id;
		public string Name;
		public ushort StationId;
		/// <summary>Number of decimals of the string form of a numeric value.</summary>
		public uint Format;
		public double Upper;
		public double Lower;
		public bool IsString;
		public double Value;
		public string StringValue;
		public uint Seconds;
		public ushort Mili;
	}

	/// <summary>One station of the runtime network.</summary>
	public class CmRuntimeStation
	{
		public ushort Id;
		public string Name;
		public uint Attr;
	}

	/// <summary>One user of the runtime user management.</summary>
	public class CmRuntimeUser
	{
		public int Id;
		public string Name;
		public string Password;
		/// <summary>Names of the granted permissions (e.g. the event summary authorizations).</summary>
		public HashSet<string> Permissions = new HashSet<string>();
	}

	/// <summary>A connection to the runtime: its message queue and what it requested.</summary>
	public class CmRuntimeHook
	{
		public byte Id;
		public BlockingCollection<CmMsg> Queue = new BlockingCollection<CmMsg>();
		public HashSet<uint> Gates = new HashSet<uint>();
		public bool GateDefs;
		public AlarmRequestFilter AlertFilter;
		public bool UnAckedAlerts;
		public bool AlertDefs;
		public List<AlarmSvrFilter> AlarmSvrFilters;
		public bool Net;
	}

	public static partial class native_functions
	{
		public const ushort CM_OK = 0;
		public const ushort CM_ERR_NOT_FOUND = 2;
		public const ushort CM_ERR_INVALID = 3;
		public const ushort CM_ERR_OUT_OF_RANGE = 4;
		public const ushort CM_ERR_NO_MSG = 5;
		public const ushort CM_ERR_EOF = 6;
		public const ushort CM_ERR_NO_LICENSE = 7;
		public const ushort CM_ERR_BAD_HOOK = 8;
		public const ushort CM_ERR_BAD_PASSWORD = 9;
		public const ushort CM_ERR_READ_ONLY = 10;

		/// <summary>Every access to the state below takes this lock.</summary>
		public static readonly object SyncRoot = new object();

		public static readonly Dictionary<uint, CmRuntimeTag> Tags = new Dictionary<uint, CmRuntimeTag>();
		public static readonly CmRuntimeStation LocalStation = new CmRuntimeStation { Id = 1, Name = Environment.MachineName };
		/// <summary>The network's stations by index; the local station is one of them.</summary>
		public static readonly List<CmRuntimeStation> Stations = new List<CmRuntimeStation> { LocalStation };
		public static ushort LocalStationReserved;
		public static string LocalServerName = string.Empty;
		public static uint LocalBackupTime;
		public static readonly Dictionary<string, CmRuntimeUser> Users = new Dictionary<string, CmRuntimeUser>(StringComparer.OrdinalIgnoreCase);
		/// <summary>User the runtime's operator session is logged in with.</summary>
		public static string CurrentUser = string.Empty;

		private static readonly Dictionary<byte, CmRuntimeHook> m_hooks = new Dictionary<byte, CmRuntimeHook>();

		/// <summary>Adds a tag to the runtime configuration and tells the hooks that asked for definitions.</summary>
		public static CmRuntimeTag DefineTag(string name, ushort stationId, uint format, double lower, double upper, bool isString = false)
		{
			lock (SyncRoot)
			{
				CmRuntimeTag tag = new CmRuntimeTag { Id = Tags.Count == 0 ? 1 : Tags.Keys.Max() + 1, Name = name, StationId = stationId, Format = format, Lower = lower, Upper = upper, IsString = isString, StringValue = string.Empty };
				Tags.Add(tag.Id, tag);
				Post(h => h.GateDefs, () => new CmMsgGate { type = CmMsgType.CM_GATE_DEF_MSG, Id = tag.Id, Cause = (ushort)CmMsgGate.TagCauseFlags.DEFINITION_ADDED });
				return tag;
			}
		}

		public static ushort CMOpenHook(ref byte hook)
		{
			lock (SyncRoot)
			{
				for (int i = 1; i <= byte.MaxValue; i++)
				{
					if (!m_hooks.ContainsKey((byte)i))
					{
						hook = (byte)i;
						m_hooks.Add(hook, new CmRuntimeHook { Id = hook });
						return CM_OK;
					}
				}
				return CM_ERR_OUT_OF_RANGE;
			}
		}

		public static ushort CMCloseHook(byte hook)
		{
			lock (SyncRoot)
			{
				return m_hooks.Remove(hook) ? CM_OK : CM_ERR_BAD_HOOK;
			}
		}

		/// <summary>Waits up to timeoutMs for the next message of the hook.</summary>
		public static ushort CMGetMsg(byte hook, int timeoutMs, ref CmMsg msg)
		{
			CmRuntimeHook h;
			lock (SyncRoot)
			{
				if (!m_hooks.TryGetValue(hook, out h))
					return CM_ERR_BAD_HOOK;
			}
			return h.Queue.TryTake(out msg, timeoutMs) ? CM_OK : CM_ERR_NO_MSG;
		}

		private static ushort WithHook(byte hook, Action<CmRuntimeHook> request)
		{
			lock (SyncRoot)
			{
				CmRuntimeHook h;
				if (!m_hooks.TryGetValue(hook, out h))
					return CM_ERR_BAD_HOOK;
				request(h);
				return CM_OK;
			}
		}

		/// <summary>Queues a message, built once per receiver, on every hook that asked for it.</summary>
		private static void Post(Func<CmRuntimeHook, bool> wants, Func<CmMsg> build)
		{
			foreach (CmRuntimeHook h in m_hooks.Values.Where(wants))
				h.Queue.Add(build());
		}

		private static void Now(ref uint seconds, ref ushort mili)
		{
			if (seconds != 0)
				return;
			DateTime now = DateTime.UtcNow;
			seconds = (uint)(now - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
			mili = (ushort)now.Millisecond;
		}
	}
}
