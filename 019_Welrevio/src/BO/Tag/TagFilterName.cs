/*
 * Base type that holds only a filter name. TagFilterDefinition adds the filter criteria.
 */
namespace Welrevio.BO.Tag
{
	public class TagFilterName
	{
		public string Name
		{
			get;
			set;
		}
	}
}
