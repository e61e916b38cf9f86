/*
 * Stand-in for the native CM (SCADA) runtime: its gate (tag) calls, object properties, view contexts,
 * sub-levels, tag filters and tag message requests, kept in memory (see native_functions.State.cs).
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Welrevio.BO.CMDefinitions;

namespace Welrevio.LANTAREL
{
	/// <summary>One object of the runtime with its property values.</summary>
	public class CmRuntimeObject
	{
		public string Name;
		public ushort StationId;
		public CmObjId ObjId = new CmObjId();
		public Dictionary<string, ushort> PropIds = new Dictionary<string, ushort>(StringComparer.OrdinalIgnoreCase);
		public Dictionary<Tuple<ushort, ushort>, CmObjPropValW> Values = new Dictionary<Tuple<ushort, ushort>, CmObjPropValW>();
	}

	public static partial class native_functions
	{
		public static readonly List<CmRuntimeObject> Objects = new List<CmRuntimeObject>();
		public static readonly List<CmSubLevelEx> SubLevels = new List<CmSubLevelEx>();
		public static readonly List<CmTagFilterDef> TagFilterDefs = new List<CmTagFilterDef>();
		private static readonly Dictionary<ushort, uint> m_contexts = new Dictionary<ushort, uint>();

		private static ushort WithTag(uint gateId, Func<CmRuntimeTag, ushort> action)
		{
			lock (SyncRoot)
			{
				CmRuntimeTag tag;
				return Tags.TryGetValue(gateId, out tag) ? action(tag) : CM_ERR_NOT_FOUND;
			}
		}

		public static ushort CMGetGateIdEx(byte hook, string longGateName, ref uint gateId)
		{
			lock (SyncRoot)
			{
				CmRuntimeTag tag = Tags.Values.FirstOrDefault(t => string.Equals(t.Name, longGateName, StringComparison.OrdinalIgnoreCase));
				if (tag == null)
					return CM_ERR_NOT_FOUND;
				gateId = tag.Id;
				return CM_OK;
			}
		}

		public static ushort CMGetGateName(byte hook, uint gateId, ref string longGateName)
		{
			string name = null;
			ushort status = WithTag(gateId, t => { name = t.Name; return CM_OK; });
			longGateName = name ?? longGateName;
			return status;
		}

		/// <summary>
		/// The gate's format type in the codes the List Viewer compares (the NETGate API's FormatType):
		/// 0 a string, 6 a signed long (a value with no decimals), 7 a float.
		/// </summary>
		public static ushort CMGetGateFormat(byte hook, uint gateId, ref uint format)
		{
			uint f = format;
			ushort status = WithTag(gateId, t => { f = t.IsString ? 0u : t.Format == 0 ? 6u : 7u; return CM_OK; });
			format = f;
			return status;
		}

		public static ushort CMGetGateLimits(byte hook, uint gateId, ref double upper, ref double lower)
		{
			double u = upper, l = lower;
			ushort status = WithTag(gateId, t => { u = t.Upper; l = t.Lower; return CM_OK; });
			upper = u;
			lower = l;
			return status;
		}

		public static ushort CMGetGateVal(byte hook, ushort mode, uint gateId, ref double val, ref uint seconds, ref ushort mili)
		{
			double v = val; uint s = seconds; ushort m = mili;
			ushort status = WithTag(gateId, t =>
			{
				double parsed;
				if (t.IsString && !double.TryParse(t.StringValue, NumberStyles.Float, CultureInfo.InvariantCulture, out parsed))
					return CM_ERR_INVALID;
				v = t.IsString ? double.Parse(t.StringValue, CultureInfo.InvariantCulture) : t.Value;
				s = t.Seconds; m = t.Mili;
				return CM_OK;
			});
			val = v; seconds = s; mili = m;
			return status;
		}

		public static ushort CMGetGateStr(byte hook, ushort mode, uint gateId, ref string str, ref uint seconds, ref ushort mili)
		{
			string v = str; uint s = seconds; ushort m = mili;
			ushort status = WithTag(gateId, t =>
			{
				v = FormatValue(t);
				s = t.Seconds; m = t.Mili;
				return CM_OK;
			});
			str = v; seconds = s; mili = m;
			return status;
		}

		private static string FormatValue(CmRuntimeTag t)
		{
			return t.IsString ? t.StringValue : t.Value.ToString("F" + t.Format, CultureInfo.InvariantCulture);
		}

		public static ushort CMPutGateVal(byte hook, uint gateId, ushort mode, double val, uint seconds, ushort mili)
		{
			return WithTag(gateId, t =>
			{
				if (t.Upper > t.Lower && (val < t.Lower || val > t.Upper))
					return CM_ERR_OUT_OF_RANGE;
				if (t.IsString)
					t.StringValue = val.ToString(CultureInfo.InvariantCulture);
				else
					t.Value = val;
				Now(ref seconds, ref mili);
				t.Seconds = seconds;
				t.Mili = mili;
				PostGate(t);
				return CM_OK;
			});
		}

		public static ushort CMPutGateStr(byte hook, uint gateId, ushort mode, string str, uint seconds, ushort mili)
		{
			return WithTag(gateId, t =>
			{
				if (!t.IsString)
				{
					double val;
					if (!double.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out val))
						return CM_ERR_INVALID;
					if (t.Upper > t.Lower && (val < t.Lower || val > t.Upper))
						return CM_ERR_OUT_OF_RANGE;
					t.Value = val;
				}
				else
					t.StringValue = str ?? string.Empty;
				Now(ref seconds, ref mili);
				t.Seconds = seconds;
				t.Mili = mili;
				PostGate(t);
				return CM_OK;
			});
		}

		private static void PostGate(CmRuntimeTag t)
		{
			Post(h => h.Gates.Contains(t.Id), () => GateMsg(t));
		}

		private static CmMsg GateMsg(CmRuntimeTag t)
		{
			return new CmMsgGate { type = t.IsString ? CmMsgType.CM_GATE_STR : CmMsgType.CM_GATE_VAL, Id = t.Id, Value = t.Value, StringValue = FormatValue(t), Seconds = t.Seconds, Miliseconds = t.Mili };
		}

		/// <summary>
		/// Evaluates "LEFT = expression" (or an expression for gateId) where tag names stand for their
		/// values; the left gate is returned with the value.
		/// </summary>
		public static ushort CMEvaluateFormula(byte hook, uint gateId, ref uint leftGateId, string formula, ref CmValue value)
		{
			lock (SyncRoot)
			{
				if (string.IsNullOrWhiteSpace(formula))
					return CM_ERR_INVALID;
				string expression = formula;
				uint left = gateId;
				int eq = formula.IndexOf('=');
				if (eq > 0)
				{
					string leftName = formula.Substring(0, eq).Trim();
					CmRuntimeTag leftTag = Tags.Values.FirstOrDefault(t => string.Equals(t.Name, leftName, StringComparison.OrdinalIgnoreCase));
					if (leftTag == null)
						return CM_ERR_NOT_FOUND;
					left = leftTag.Id;
					expression = formula.Substring(eq + 1);
				}
				foreach (CmRuntimeTag t in Tags.Values.OrderByDescending(t => t.Name.Length))
					expression = expression.Replace(t.Name, t.IsString ? "'" + t.StringValue.Replace("'", "''") + "'" : t.Value.ToString("R", CultureInfo.InvariantCulture));
				object result;
				try
				{
					result = new DataTable().Compute(expression, null);
				}
				catch (Exception)
				{
					return CM_ERR_INVALID;
				}
				leftGateId = left;
				value = new CmValue();
				if (result is string)
				{
					value.Type = CmValueType.String;
					value.AsString = (string)result;
				}
				else
				{
					value.Type = CmValueType.Real;
					value.AsReal = Convert.ToDouble(result, CultureInfo.InvariantCulture);
					value.AsString = value.AsReal.ToString(CultureInfo.InvariantCulture);
				}
				return CM_OK;
			}
		}

		/// <summary>Decodes "Object.Property" or "Object.Property[index]".</summary>
		public static ushort CMObjectDecodeObjPropPathW(byte hook, string objPropPath, ref ushort stnId, ref CmObjPropRef objPropRef)
		{
			lock (SyncRoot)
			{
				int dot = objPropPath == null ? -1 : objPropPath.LastIndexOf('.');
				if (dot <= 0)
					return CM_ERR_INVALID;
				string propName = objPropPath.Substring(dot + 1);
				ushort index = 0;
				int bracket = propName.IndexOf('[');
				if (bracket > 0)
				{
					if (!ushort.TryParse(propName.Substring(bracket + 1).TrimEnd(']'), out index))
						return CM_ERR_INVALID;
					propName = propName.Substring(0, bracket);
				}
				string objName = objPropPath.Substring(0, dot);
				CmRuntimeObject obj = Objects.FirstOrDefault(o => string.Equals(o.Name, objName, StringComparison.OrdinalIgnoreCase));
				ushort propId;
				if (obj == null || !obj.PropIds.TryGetValue(propName, out propId))
					return CM_ERR_NOT_FOUND;
				stnId = obj.StationId;
				objPropRef = new CmObjPropRef { ObjId = new CmObjId { ObjTypeId = obj.ObjId.ObjTypeId, ObjInstId = obj.ObjId.ObjInstId }, PropId = propId, PropItemInd = index };
				return CM_OK;
			}
		}

		private static CmRuntimeObject FindObject(ushort stnId, CmObjPropRef objPropRef)
		{
			return Objects.FirstOrDefault(o => o.StationId == stnId && o.ObjId.ObjTypeId == objPropRef.ObjId.ObjTypeId && o.ObjId.ObjInstId == objPropRef.ObjId.ObjInstId && o.PropIds.ContainsValue(objPropRef.PropId));
		}

		public static ushort CMObjectGetPropValW(byte hook, ushort stnId, ref CmObjPropRef objPropRef, ref CmObjPropValW objPropVal)
		{
			lock (SyncRoot)
			{
				CmRuntimeObject obj = FindObject(stnId, objPropRef);
				CmObjPropValW val;
				if (obj == null || !obj.Values.TryGetValue(Tuple.Create(objPropRef.PropId, objPropRef.PropItemInd), out val))
					return CM_ERR_NOT_FOUND;
				objPropVal = new CmObjPropValW { TypeId = val.TypeId, AsBool = val.AsBool, AsInt = val.AsInt, AsReal = val.AsReal, AsStr = val.AsStr, AsTime = val.AsTime, AsObjRef = val.AsObjRef };
				return CM_OK;
			}
		}

		public static ushort CMObjectSetPropValW(byte hook, ushort stnId, ref CmObjPropRef objPropRef, ref CmObjPropValW objPropVal)
		{
			lock (SyncRoot)
			{
				CmRuntimeObject obj = FindObject(stnId, objPropRef);
				if (obj == null || objPropVal == null)
					return CM_ERR_NOT_FOUND;
				obj.Values[Tuple.Create(objPropRef.PropId, objPropRef.PropItemInd)] = objPropVal;
				return CM_OK;
			}
		}

		public static ushort CMChangeContext(byte hook, ushort vpId, uint contextId)
		{
			lock (SyncRoot)
			{
				m_contexts[vpId] = contextId;
				return CM_OK;
			}
		}

		public static ushort CMGetContext(byte hook, ushort vpId, ref uint contextId)
		{
			lock (SyncRoot)
			{
				uint id;
				if (!m_contexts.TryGetValue(vpId, out id))
					return CM_ERR_NOT_FOUND;
				contextId = id;
				return CM_OK;
			}
		}

		public static bool CMGetSubLevelByName(byte hook, string subLevelName, CmSubLevelEx subLevel)
		{
			return GetSubLevel(l => string.Equals(l.szName, subLevelName, StringComparison.OrdinalIgnoreCase), subLevel);
		}

		public static bool CMGetSubLevelById(byte hook, int subLevelId, CmSubLevelEx subLevel)
		{
			return GetSubLevel(l => l.nUniqueId == subLevelId, subLevel);
		}

		private static bool GetSubLevel(Func<CmSubLevelEx, bool> match, CmSubLevelEx subLevel)
		{
			lock (SyncRoot)
			{
				CmSubLevelEx found = SubLevels.FirstOrDefault(match);
				if (found == null)
					return false;
				subLevel.nUniqueId = found.nUniqueId;
				subLevel.szUIName = found.szUIName;
				subLevel.szName = found.szName;
				subLevel.szContext = found.szContext;
				return true;
			}
		}

		public static ushort CMGetTagFilterDef(byte hook, CmTagFilterDef filter)
		{
			lock (SyncRoot)
			{
				CmTagFilterDef found = TagFilterDefs.FirstOrDefault(f => f.m_szName == filter.m_szName);
				if (found == null)
					return CM_ERR_NOT_FOUND;
				filter.m_usSize = found.m_usSize;
				filter.m_szDesc = found.m_szDesc;
				filter.m_szTagName = found.m_szTagName;
				filter.m_usVpiFrom = found.m_usVpiFrom;
				filter.m_usVpiTo = found.m_usVpiTo;
				filter.m_szAddress = found.m_szAddress;
				filter.m_usTagType = found.m_usTagType;
				filter.m_stnNameList = new List<string>(found.m_stnNameList ?? new List<string>());
				filter.m_szLongTagName = found.m_szLongTagName;
				return CM_OK;
			}
		}

		/// <summary>Asks for value messages of the gates; with bGetCurrentValue their values are queued at once.</summary>
		public static ushort CMRequestGateMsg(byte hook, List<uint> gateIds, bool bGetCurrentValue)
		{
			lock (SyncRoot)
			{
				if (gateIds == null || gateIds.Any(id => !Tags.ContainsKey(id)))
					return CM_ERR_NOT_FOUND;
				return WithHook(hook, h =>
				{
					h.Gates.UnionWith(gateIds);
					if (bGetCurrentValue)
						foreach (uint id in gateIds)
							h.Queue.Add(GateMsg(Tags[id]));
				});
			}
		}

		public static ushort CMRequestGateDefMsg(byte hook)
		{
			return WithHook(hook, h => h.GateDefs = true);
		}
	}
}
