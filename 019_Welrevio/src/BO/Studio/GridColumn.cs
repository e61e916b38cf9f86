/*
 * Describes one grid column's name, filter text and sort direction, all kept as strings.
 */
namespace Welrevio.BO.Studio
{
	public class GridColumn
	{
		public string Name { get; set; }

		public string Filter { get; set; }

		public string SortDirection { get; set; }
	}
}
