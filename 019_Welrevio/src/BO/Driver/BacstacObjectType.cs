/*
 * Lists object-type codes as plain integers that other code compares with
 * DeviceObject.ObjectId.Type. DeviceObjectExtensions.IsTrend looks for the trend log code,
 * BacNetTagAddress maps a code to a PlcObjectType, and RefererType reuses two of the codes.
 */
using Welrevio.BO.PlcObject;

namespace Welrevio.BO.Driver
{
	public enum BacstacObjectType
	{
		/// <summary>
		/// Shares the value 30 with OBJ_LAST_KNOWN_TYPE, so converting 30 back to an enum name can
		/// give either name.
		/// </summary>
		OBJ_ACCESS_DOOR         = 30,
		OBJ_ACCUMULATOR         = 23,
		OBJ_ANALOG_INPUT        = 0,
		OBJ_ANALOG_OUTPUT       = 1,
		OBJ_ANALOG_VALUE        = 2,
		OBJ_AVERAGING           = 18,
		OBJ_BINARY_INPUT        = 3,
		OBJ_BINARY_OUTPUT       = 4,
		OBJ_BINARY_VALUE        = 5,
		OBJ_CALENDAR            = 6,
		OBJ_COMMAND             = 7,
		OBJ_DEVICE              = 8,
		OBJ_EVENT_ENROLLMENT    = 9,
		OBJ_EVENT_LOG           = 25,
		OBJ_FILE                = 10,
		OBJ_GROUP               = 11,
		OBJ_LIFE_SAFETY_POINT   = 21,
		OBJ_LIFE_SAFETY_ZONE    = 22,
		OBJ_LOAD_CONTROL        = 28,
		OBJ_LOOP                = 12,
		OBJ_MULTISTATE_INPUT    = 13,
		OBJ_MULTISTATE_OUTPUT   = 14,
		OBJ_MULTISTATE_VALUE    = 19,
		OBJ_NOTIFICATION_CLASS  = 15,
		OBJ_PROGRAM             = 16,
		OBJ_PULSE_CONVERTER     = 24,
		OBJ_SCHEDULE            = 17,
		OBJ_STRUCTURED_VIEW     = 29,
		OBJ_TRENDLOG            = 20,
		OBJ_TRENDLOG_MULTIPLE   = 27,
		OBJ_LAST_KNOWN_TYPE     = 30,
		OBJ_FIRST_PROPRIETARY   = 128,
		OBJ_MAX_TYPE            = 1023
	}
}
