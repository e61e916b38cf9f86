/*
 * Models a device object reported by a driver. It carries an ObjectId pair of type code and
 * instance, status flags, a commandable flag, an online flag and the ObjectIds of the objects that
 * refer to it. IsTrend reads those referers to tell whether a trend log points at the object.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Welrevio.BO.Driver
{
	public class DeviceObjectStatus
	{
		public const int InAlarm = 0;
		public const int InFault = 1;
		public const int Overridden = 2;
		public const int OOS = 3;
	}

	public class ObjectId
	{
		public int Type { get; set; }

		public int Instance { get; set; }
	}

	public class DeviceObject
	{
		/// <summary>
		/// Empty is one shared instance with settable properties, zero ids and zero-length arrays,
		/// so IsTrend returns false for it.
		/// </summary>
		private static DeviceObject _empty = new DeviceObject() { TagId = 0, DeviceInstance = 0, ObjectId = new ObjectId() { Instance = 0, Type = 0 }, StatusFlags = new bool[0], commandable = false, referers = new ObjectId[0], online = false };

		public static DeviceObject Empty
		{
			get
			{
				return _empty;
			}
		}

		public int TagId { get; set; }

		public int DeviceInstance { get; set; }

		public ObjectId ObjectId { get; set; }

		public bool[] StatusFlags { get; set; }

		public bool commandable { get; set; }

		public ObjectId[] referers { get; set; }

		public bool online { get; set; }
	}

	public static class DeviceObjectExtensions
	{
		/// <summary>
		/// Returns true when at least one referer has the trend log type code, 20. An empty
		/// referers array returns false, and a null array throws.
		/// </summary>
		public static bool IsTrend(this DeviceObject obj)
		{
			if (obj.referers.Length == 0)
			{
				return false;
			}

			IEnumerable<ObjectId> trends = obj.referers.Where((ObjectId r) => (int)BacstacObjectType.OBJ_TRENDLOG == r.Type);
			if (trends.Count() == 0)
			{
				return false;
			}
			
			return true;
		}
	}
}
