using Welrevio.BO;

namespace Welrevio.DALHistory
{   
	/// <summary>
	/// Holds shared ResultInfo constants for data-access errors.
	/// </summary>
	public class Results
	{
		public Results()
		{
		}
		/// <summary>
		/// Static readonly, so all callers share one instance.
		/// </summary>
		public static readonly ResultInfo NAME_ALREADY_EXIST = new ResultInfo(-2000, "This name is already used in the database, please choose another name!", "DAL_2000");
	}
}
