/*
 * Stand-in for the native CM (SCADA) runtime: the calls Welrevio.CMAbstractionLayer (the layer of the
 * CM service host) makes besides those of native_functions.State/System/Tag.cs, kept in memory beside
 * their state: where each gate comes from (VPI, address, description, tag type), the drivers loaded
 * on the VPIs, the stations' addresses, the gate id query of tag filters, the runtime's folders,
 * the users' ids, and windows opened on the operator desktop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Welrevio.BO.CMDefinitions;

namespace Welrevio.LANTAREL
{
	/// <summary>Where a gate comes from; a gate without one is an internal tag of no VPI.</summary>
	public class CmRuntimeGateSource
	{
		public ushort Vpi;
		public string Address = string.Empty;
		public string Description = string.Empty;
		/// <summary>FilterTagType flags (Analog 1, Digital 2, String 4, Dummy 8, Plc 16, Compound 32, System 64, Lock 128).</summary>
		public ushort TagType;
	}

	public static partial class native_functions
	{
		public const ushort CM_NO_VPI = ushort.MaxValue;
		private const ushort TAG_TYPE_ANALOG = 1;
		private const ushort TAG_TYPE_STRING = 4;

		public static readonly Dictionary<uint, CmRuntimeGateSource> GateSources = new Dictionary<uint, CmRuntimeGateSource>();
		/// <summary>Driver name (e.g. VPIWNBCN) loaded on each VPI.</summary>
		public static readonly Dictionary<ushort, string> VpiDrivers = new Dictionary<ushort, string>();
		/// <summary>Network address of each station; the local one defaults to the setting "CMRuntime.LocalStationAddress", else localhost.</summary>
		public static readonly Dictionary<ushort, string> StationAddresses = new Dictionary<ushort, string>();
		/// <summary>Windows opened on the operator desktop: window type and file.</summary>
		public static readonly List<Tuple<ushort, string>> OpenedWindows = new List<Tuple<ushort, string>>();

		/// <summary>The runtime folder of a name (ending with a separator): the setting "CMRuntime.Path.&lt;name&gt;", else &lt;Home&gt;/&lt;name&gt;.</summary>
		public static ushort CMGetPathByName(byte hook, string name, ref string path, ref string sufix)
		{
			if (string.IsNullOrEmpty(name))
				return CM_ERR_INVALID;
			string home = Setting("Home") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CM");
			string dir = Setting("Path." + name) ?? Path.Combine(home, name);
			path = dir.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			sufix = string.Empty;
			return CM_OK;
		}

		/// <summary>Ids from start on, ascending, at most count, of the gates every filter matches.</summary>
		public static ushort CMGetGateIdByNetFilter(byte hook, List<CmTagFilterDef> filters, uint start, uint count, List<uint> ids)
		{
			if (filters == null || ids == null)
				return CM_ERR_INVALID;
			lock (SyncRoot)
			{
				foreach (CmRuntimeTag tag in Tags.Values.Where(t => t.Id >= start).OrderBy(t => t.Id))
				{
					if (ids.Count >= count)
						break;
					if (filters.All(f => Matches(f, tag)))
						ids.Add(tag.Id);
				}
				return CM_OK;
			}
		}

		private static bool Matches(CmTagFilterDef filter, CmRuntimeTag tag)
		{
			CmRuntimeGateSource source = Source(tag);
			string expression = string.IsNullOrEmpty(filter.m_szLongTagName) ? filter.m_szTagName : filter.m_szLongTagName;
			if (!string.IsNullOrEmpty(expression) && !Wildcard(expression, tag.Name))
				return false;
			if (source.Vpi != CM_NO_VPI && (source.Vpi < filter.m_usVpiFrom || source.Vpi > filter.m_usVpiTo))
				return false;
			if (!string.IsNullOrEmpty(filter.m_szAddress) && !Wildcard(filter.m_szAddress, source.Address))
				return false;
			if ((source.TagType & filter.m_usTagType) == 0)
				return false;
			if (filter.m_stnNameList != null && filter.m_stnNameList.Count > 0)
			{
				CmRuntimeStation stn = Stations.FirstOrDefault(s => s.Id == tag.StationId);
				if (stn == null || !filter.m_stnNameList.Contains(stn.Name, StringComparer.OrdinalIgnoreCase))
					return false;
			}
			return true;
		}

		private static bool Wildcard(string expression, string text)
		{
			string pattern = "^" + Regex.Escape(expression).Replace("\\*", ".*").Replace("\\?", ".") + "$";
			return Regex.IsMatch(text ?? string.Empty, pattern, RegexOptions.IgnoreCase);
		}

		private static CmRuntimeGateSource Source(CmRuntimeTag tag)
		{
			CmRuntimeGateSource source;
			if (GateSources.TryGetValue(tag.Id, out source))
				return source;
			return new CmRuntimeGateSource { Vpi = CM_NO_VPI, TagType = tag.IsString ? TAG_TYPE_STRING : TAG_TYPE_ANALOG };
		}

		public static ushort CMGetGateSource(byte hook, uint gateId, ref ushort stnId, ref ushort vpi, ref string address, ref string description, ref ushort tagType)
		{
			ushort s = 0, v = 0, t = 0;
			string a = null, d = null;
			ushort status = WithTag(gateId, tag =>
			{
				CmRuntimeGateSource source = Source(tag);
				s = tag.StationId; v = source.Vpi; a = source.Address; d = source.Description; t = source.TagType;
				return CM_OK;
			});
			if (status != CM_OK)
				return status;
			stnId = s; vpi = v; address = a; description = d; tagType = t;
			return CM_OK;
		}

		public static ushort CMGetVpiDriverName(byte hook, ushort vpi, ref string driverName)
		{
			lock (SyncRoot)
			{
				string name;
				if (!VpiDrivers.TryGetValue(vpi, out name))
					return CM_ERR_NOT_FOUND;
				driverName = name;
				return CM_OK;
			}
		}

		public static ushort CMNetworkGetStationAddress(byte hook, ushort stnId, ref string ipAddress)
		{
			lock (SyncRoot)
			{
				string address;
				if (StationAddresses.TryGetValue(stnId, out address))
				{
					ipAddress = address;
					return CM_OK;
				}
				if (stnId != LocalStation.Id)
					return CM_ERR_NOT_FOUND;
				ipAddress = Setting("LocalStationAddress") ?? "localhost";
				return CM_OK;
			}
		}

		public static ushort CMGetTagFilterNames(byte hook, ref List<string> names)
		{
			lock (SyncRoot)
			{
				names = TagFilterDefs.Select(f => f.m_szName).ToList();
				return CM_OK;
			}
		}

		public static ushort CMGetUserId(byte hook, string userName, ref int id)
		{
			lock (SyncRoot)
			{
				CmRuntimeUser user;
				if (userName == null || !Users.TryGetValue(userName, out user))
					return CM_ERR_NOT_FOUND;
				id = user.Id;
				return CM_OK;
			}
		}

		public static ushort CMShowWindow(byte hook, ushort windowType, string path)
		{
			if (string.IsNullOrEmpty(path))
				return CM_ERR_INVALID;
			lock (SyncRoot)
			{
				OpenedWindows.Add(Tuple.Create(windowType, path));
				return CM_OK;
			}
		}
	}
}
