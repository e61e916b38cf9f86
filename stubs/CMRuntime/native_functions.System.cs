/*
 * Stand-in for the native CM (SCADA) runtime: its network (stations), configuration (paths, settings,
 * public key), general calls (log, audit trail, names, licence), user check and history files (VFI),
 * kept in memory (see native_functions.State.cs). Settings come from the host's appSettings "CMRuntime.*".
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Welrevio.BO.CMDefinitions;

namespace Welrevio.LANTAREL
{
	/// <summary>An open history file.</summary>
	public class CmRuntimeVfi
	{
		public string Path;
		public bool IsAlarm;
		public VfiOpenFlag Flag;
		public HisFilter HisFilter;
		public LrmFilter LrmFilter;
		public int Position;
	}

	public static partial class native_functions
	{
		/// <summary>CmMsgNet.Cause of a changed station definition.</summary>
		public const ushort CM_NET_STATION_CHANGED = 1;
		public const ushort VFI_VERSION_MAJOR = 1;
		public const ushort VFI_VERSION_MINOR = 0;

		public static readonly List<string> Log = new List<string>();
		public static readonly List<Tuple<DateTime, string, CMATLog>> AuditTrail = new List<Tuple<DateTime, string, CMATLog>>();
		public static readonly List<string> ClassNames = new List<string>();
		public static readonly List<string> AlarmUserFieldNames = new List<string>();
		public static readonly List<string> AlarmUserStatusNames = new List<string>();
		public static readonly Dictionary<string, string> EnvironmentValues = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		/// <summary>History files by path: tag records (.HIS) and alarm records (.LRM).</summary>
		public static readonly Dictionary<string, List<VfiHis>> HisFiles = new Dictionary<string, List<VfiHis>>(StringComparer.OrdinalIgnoreCase);
		public static readonly Dictionary<string, List<VfiLrm>> LrmFiles = new Dictionary<string, List<VfiLrm>>(StringComparer.OrdinalIgnoreCase);
		private static readonly Dictionary<uint, CmRuntimeVfi> m_vfi = new Dictionary<uint, CmRuntimeVfi>();
		private static uint m_lastVfi;
		private static readonly Lazy<RSACryptoServiceProvider> m_rsa = new Lazy<RSACryptoServiceProvider>(() => new RSACryptoServiceProvider(2048));

		private static string Setting(string name)
		{
			return ConfigurationManager.AppSettings["CMRuntime." + name];
		}

		#region network

		public static ushort CMNetworkGetStationNameById(byte hook, ushort stnId, ref string stnName)
		{
			lock (SyncRoot)
			{
				CmRuntimeStation stn = Stations.FirstOrDefault(s => s.Id == stnId);
				if (stn == null)
					return CM_ERR_NOT_FOUND;
				stnName = stn.Name;
				return CM_OK;
			}
		}

		public static ushort CMNetworkGetStationIdByName(byte hook, ref ushort stnId, string stnName)
		{
			lock (SyncRoot)
			{
				CmRuntimeStation stn = Stations.FirstOrDefault(s => string.Equals(s.Name, stnName, StringComparison.OrdinalIgnoreCase));
				if (stn == null)
					return CM_ERR_NOT_FOUND;
				stnId = stn.Id;
				return CM_OK;
			}
		}

		public static ushort CMNetworkGetLocalStationCfg(byte hook, ref string stnName, ref ushort stnId, ref string ipAddress, ref ushort reserved, ref uint attr, ref string serverName, ref uint backupTime)
		{
			lock (SyncRoot)
			{
				stnName = LocalStation.Name;
				stnId = LocalStation.Id;
				reserved = LocalStationReserved;
				attr = LocalStation.Attr;
				serverName = LocalServerName;
				backupTime = LocalBackupTime;
				return CM_OK;
			}
		}

		public static ushort CMNetworkSetLocalStationCfg(byte hook, string stnName, ushort stnId, uint attr, string serverName, uint backupTime)
		{
			lock (SyncRoot)
			{
				if (string.IsNullOrEmpty(stnName) || Stations.Any(s => s != LocalStation && (s.Id == stnId || string.Equals(s.Name, stnName, StringComparison.OrdinalIgnoreCase))))
					return CM_ERR_INVALID;
				LocalStation.Name = stnName;
				LocalStation.Id = stnId;
				LocalStation.Attr = attr;
				LocalServerName = serverName ?? string.Empty;
				LocalBackupTime = backupTime;
				ushort index = (ushort)Stations.IndexOf(LocalStation);
				Post(h => h.Net, () => new CmMsgNet { type = CmMsgType.CM_NET_MSG, stnId = stnId, Cause = CM_NET_STATION_CHANGED, StnIdx = index });
				return CM_OK;
			}
		}

		public static ushort CMNetworkGetStationDef(byte hook, uint stnIdx, ref string stnName, ref ushort stnId, ref uint attr)
		{
			lock (SyncRoot)
			{
				if (stnIdx >= Stations.Count)
					return CM_ERR_NOT_FOUND;
				stnName = Stations[(int)stnIdx].Name;
				stnId = Stations[(int)stnIdx].Id;
				attr = Stations[(int)stnIdx].Attr;
				return CM_OK;
			}
		}

		public static ushort CMNetworkGetNetInfo(byte hook, ref uint lastStnIdx)
		{
			lock (SyncRoot)
			{
				lastStnIdx = (uint)(Stations.Count - 1);
				return CM_OK;
			}
		}

		public static ushort CMRequestNetMsg(byte hook)
		{
			return WithHook(hook, h => h.Net = true);
		}

		#endregion

		#region configuration

		/// <summary>Directory (ending with a separator) and file suffix of a CmPathSupport id, under the setting "CMRuntime.Home".</summary>
		public static ushort CMGetFilePathSufix(byte hook, ushort pathId, ref string path, ref string sufix)
		{
			if (pathId > (ushort)CmPathSupport.LAST_PATH)
				return CM_ERR_INVALID;
			string home = Setting("Home") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CM");
			CmPathSupport id = (CmPathSupport)pathId;
			string dir = id == CmPathSupport.PATH_HOME ? home : Path.Combine(home, id.ToString().Substring("PATH_".Length));
			path = dir.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			sufix = id == CmPathSupport.PATH_HIS ? ".HIS" : id == CmPathSupport.PATH_LRM ? ".LRM" : id == CmPathSupport.PATH_VP ? ".VP" : string.Empty;
			return CM_OK;
		}

		public static ushort CMGetEnv(byte hook, string envSelector, ref string newEnvSelector)
		{
			lock (SyncRoot)
			{
				string value;
				if (envSelector == null || !EnvironmentValues.TryGetValue(envSelector, out value))
					return CM_ERR_NOT_FOUND;
				newEnvSelector = value;
				return CM_OK;
			}
		}

		/// <summary>The runtime's RSA public key (Base64 modulus and exponent); clients encrypt passwords with it.</summary>
		public static ushort CMGetPublicKey(byte hook, ref string modulus, ref string exponent)
		{
			RSAParameters key = m_rsa.Value.ExportParameters(false);
			modulus = Convert.ToBase64String(key.Modulus);
			exponent = Convert.ToBase64String(key.Exponent);
			return CM_OK;
		}

		public static ushort CMGetApplicationID(byte hook, ref int applicationID)
		{
			int id;
			applicationID = int.TryParse(Setting("ApplicationID"), out id) ? id : -1;
			return CM_OK;
		}

		public static ushort CMGetApplicationName(byte hook, ref string applicationName)
		{
			applicationName = Setting("ApplicationName") ?? string.Empty;
			return CM_OK;
		}

		public static ushort CMGetDorreLioUrl(byte hook, ref string url)
		{
			string value = Setting("DorreLioUrl");
			if (string.IsNullOrEmpty(value))
				return CM_ERR_NOT_FOUND;
			url = value;
			return CM_OK;
		}

		#endregion

		#region general

		public static ushort CMLog(byte hook, string text, bool bInfoMode)
		{
			lock (SyncRoot)
			{
				Log.Add(string.Format("{0:u} {1} {2}", DateTime.UtcNow, bInfoMode ? "INFO" : "ERROR", text));
				return CM_OK;
			}
		}

		public static ushort CMAuditTrailLog(byte hook, string userName, CMATLog log)
		{
			lock (SyncRoot)
			{
				if (log == null)
					return CM_ERR_INVALID;
				AuditTrail.Add(Tuple.Create(DateTime.UtcNow, userName, log));
				return CM_OK;
			}
		}

		/// <summary>Permission names of a user; a null name asks for the user of the operator session.</summary>
		public static ushort CMGetUserPermissions(byte hook, string userName, ref List<string> permissions)
		{
			lock (SyncRoot)
			{
				CmRuntimeUser user;
				if (!Users.TryGetValue(userName ?? CurrentUser, out user))
					return CM_ERR_NOT_FOUND;
				permissions = user.Permissions.ToList();
				return CM_OK;
			}
		}

		public static ushort CMGetClassNames(byte hook, ref List<string> names)
		{
			return CopyNames(ClassNames, ref names);
		}

		public static ushort CMGetAlarmUserFieldNames(byte hook, ref List<string> names)
		{
			return CopyNames(AlarmUserFieldNames, ref names);
		}

		public static ushort CMGetAlarmUserStatusNames(byte hook, ref List<string> names)
		{
			return CopyNames(AlarmUserStatusNames, ref names);
		}

		private static ushort CopyNames(List<string> source, ref List<string> names)
		{
			lock (SyncRoot)
			{
				names = new List<string>(source);
				return CM_OK;
			}
		}

		public static bool CMIsUsingAlarmInSql(byte hook)
		{
			bool value;
			return bool.TryParse(Setting("AlarmInSql"), out value) && value;
		}

		/// <summary>The web-client limit comes from the runtime's licence; no licence is installed here.</summary>
		public static ushort CMGetMaxWebClients(byte hook, ref int maxWebClients)
		{
			return CM_ERR_NO_LICENSE;
		}

		/// <summary>Checks a password encrypted (RSA, PKCS#1 v1.5, Base64) with the public key of CMGetPublicKey.</summary>
		public static ushort CMVerifyUser(byte hook, string username, string encryptedPassword)
		{
			lock (SyncRoot)
			{
				CmRuntimeUser user;
				if (username == null || !Users.TryGetValue(username, out user))
					return CM_ERR_NOT_FOUND;
				string password;
				try
				{
					password = Encoding.UTF8.GetString(m_rsa.Value.Decrypt(Convert.FromBase64String(encryptedPassword ?? string.Empty), false));
				}
				catch (Exception)
				{
					return CM_ERR_INVALID;
				}
				return password == user.Password ? CM_OK : CM_ERR_BAD_PASSWORD;
			}
		}

		#endregion

		#region history files

		private static ushort VfiOpen(string path, VfiOpenFlag openFlag, bool isAlarm, HisFilter his, LrmFilter lrm, ref uint hvfi)
		{
			lock (SyncRoot)
			{
				if (string.IsNullOrEmpty(path))
					return CM_ERR_INVALID;
				bool exists = isAlarm ? LrmFiles.ContainsKey(path) : HisFiles.ContainsKey(path);
				if (!exists && openFlag != VfiOpenFlag.VfiOpenWrite)
					return CM_ERR_NOT_FOUND;
				if (!exists && isAlarm)
					LrmFiles.Add(path, new List<VfiLrm>());
				else if (!exists)
					HisFiles.Add(path, new List<VfiHis>());
				hvfi = ++m_lastVfi;
				m_vfi.Add(hvfi, new CmRuntimeVfi { Path = path, IsAlarm = isAlarm, Flag = openFlag, HisFilter = his, LrmFilter = lrm });
				return CM_OK;
			}
		}

		private static ushort WithVfi(uint hvfi, bool isAlarm, Func<CmRuntimeVfi, ushort> action)
		{
			lock (SyncRoot)
			{
				CmRuntimeVfi vfi;
				if (!m_vfi.TryGetValue(hvfi, out vfi) || vfi.IsAlarm != isAlarm)
					return CM_ERR_BAD_HOOK;
				return action(vfi);
			}
		}

		public static ushort CMVfiOpenTag(byte hook, VfiOpenFlag openFlag, string path, HisFilter filter, ref uint hvfi)
		{
			return VfiOpen(path, openFlag, false, filter, default(LrmFilter), ref hvfi);
		}

		public static ushort CMVfiOpenAlarm(byte hook, VfiOpenFlag openFlag, string path, LrmFilter filter, ref uint hvfi)
		{
			return VfiOpen(path, openFlag, true, default(HisFilter), filter, ref hvfi);
		}

		public static ushort CMVfiReopenTag(byte hook, uint hvfi, HisFilter filter)
		{
			return WithVfi(hvfi, false, v => { v.HisFilter = filter; v.Position = 0; return CM_OK; });
		}

		public static ushort CMVfiReopenAlarm(byte hook, uint hvfi, LrmFilter filter)
		{
			return WithVfi(hvfi, true, v => { v.LrmFilter = filter; v.Position = 0; return CM_OK; });
		}

		/// <summary>Reads up to recs records after the last one read that match the filter (gate, from/to seconds; 0 leaves a bound open).</summary>
		public static ushort CMVfiReadTag(byte hook, uint hvfi, ref uint recs, List<VfiHis> buffer)
		{
			uint wanted = recs, read = 0;
			ushort status = WithVfi(hvfi, false, v =>
			{
				List<VfiHis> file = HisFiles[v.Path];
				HisFilter f = v.HisFilter;
				for (; v.Position < file.Count && read < wanted; v.Position++)
				{
					VfiHis r = file[v.Position];
					if ((f.gtId == 0 || r.gateId == f.gtId) && r.lSecondsSince1970 >= f.lSecondsFrom && (f.lSecondsTo == 0 || r.lSecondsSince1970 <= f.lSecondsTo))
					{
						buffer.Add(r);
						read++;
					}
				}
				return read == 0 ? CM_ERR_EOF : CM_OK;
			});
			recs = read;
			return status;
		}

		/// <summary>Reads up to recs alarm records after the last one read, started within lrmFrom..lrmTo start times (0 leaves a bound open).</summary>
		public static ushort CMVfiReadAlarm(byte hook, uint hvfi, ref uint recs, List<VfiLrm> buffer)
		{
			uint wanted = recs, read = 0;
			ushort status = WithVfi(hvfi, true, v =>
			{
				List<VfiLrm> file = LrmFiles[v.Path];
				LrmFilter f = v.LrmFilter;
				for (; v.Position < file.Count && read < wanted; v.Position++)
				{
					VfiLrm r = file[v.Position];
					if (r.ulStartTime >= f.lrmFrom.ulStartTime && (f.lrmTo.ulStartTime == 0 || r.ulStartTime <= f.lrmTo.ulStartTime))
					{
						buffer.Add(r);
						read++;
					}
				}
				return read == 0 ? CM_ERR_EOF : CM_OK;
			});
			recs = read;
			return status;
		}

		public static ushort CMVfiWriteTag(byte hook, uint hvfi, ushort stnId, uint recs, List<VfiHis> buffer)
		{
			return WithVfi(hvfi, false, v =>
			{
				if (v.Flag != VfiOpenFlag.VfiOpenWrite)
					return CM_ERR_READ_ONLY;
				HisFiles[v.Path].AddRange(buffer.Take((int)recs));
				return CM_OK;
			});
		}

		public static ushort CMVfiWriteAlarm(byte hook, uint hvfi, ushort stnId, uint recs, List<VfiLrm> buffer, ref uint recNo)
		{
			uint first = 0;
			ushort status = WithVfi(hvfi, true, v =>
			{
				if (v.Flag != VfiOpenFlag.VfiOpenWrite)
					return CM_ERR_READ_ONLY;
				first = (uint)LrmFiles[v.Path].Count;
				LrmFiles[v.Path].AddRange(buffer.Take((int)recs).Select(r => { r.usStationId = stnId; return r; }));
				return CM_OK;
			});
			recNo = first;
			return status;
		}

		public static ushort CMVfiFlush(byte hook, uint hvfi)
		{
			lock (SyncRoot)
			{
				return m_vfi.ContainsKey(hvfi) ? CM_OK : CM_ERR_BAD_HOOK;
			}
		}

		public static ushort CMVfiClose(byte hook, uint hvfi)
		{
			lock (SyncRoot)
			{
				return m_vfi.Remove(hvfi) ? CM_OK : CM_ERR_BAD_HOOK;
			}
		}

		public static ushort CMVfiGetNumOfRecs(byte hook, uint hvfi, ref uint len)
		{
			lock (SyncRoot)
			{
				CmRuntimeVfi vfi;
				if (!m_vfi.TryGetValue(hvfi, out vfi))
					return CM_ERR_BAD_HOOK;
				len = (uint)(vfi.IsAlarm ? LrmFiles[vfi.Path].Count : HisFiles[vfi.Path].Count);
				return CM_OK;
			}
		}

		/// <summary>Record lengths: the fixed fields of a record, and its private part (none here).</summary>
		public static ushort CMVfiGetRecLength(byte hook, bool isAlarm, ref uint lenCM, ref uint lenPriv)
		{
			lenCM = (uint)(isAlarm ? System.Runtime.InteropServices.Marshal.SizeOf(typeof(VfiLrmFixed)) : System.Runtime.InteropServices.Marshal.SizeOf(typeof(VfiHisFixed)));
			lenPriv = 0;
			return CM_OK;
		}

		public static ushort CMVfiGetRecLengthEx(byte hook, uint hvfi, ref uint len)
		{
			lock (SyncRoot)
			{
				CmRuntimeVfi vfi;
				if (!m_vfi.TryGetValue(hvfi, out vfi))
					return CM_ERR_BAD_HOOK;
				uint priv = 0;
				return CMVfiGetRecLength(hook, vfi.IsAlarm, ref len, ref priv);
			}
		}

		public static ushort CMVfiGetVersion(byte hook, ref ushort major, ref ushort minor)
		{
			major = VFI_VERSION_MAJOR;
			minor = VFI_VERSION_MINOR;
			return CM_OK;
		}

		private struct VfiHisFixed { public uint gateId, seconds; public ushort mili, flags; public double value; }
		private struct VfiLrmFixed { public ushort stationId; public uint start; public ushort startMili; public uint end; public ushort endMili; public uint ack; public ushort severity; public uint cls; public ushort zone; public uint attr, comNo; }

		#endregion
	}
}
