/*
 * Takes the schedule and trend log codes from BacstacObjectType, so its values compare directly
 * with ObjectId.Type.
 */
using Welrevio.BO.Driver;

namespace Welrevio.BO.PlcObject
{
	public enum RefererType
	{
		Schedule = (int)BacstacObjectType.OBJ_SCHEDULE,
		TrendLog = (int)BacstacObjectType.OBJ_TRENDLOG

	}
}
