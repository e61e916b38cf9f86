/*
 * Holds an event's numeric id and name, the item type returned by ICMService.GetEventList.
 */
namespace Welrevio.BO.Event
{
	public class Event
	{
		public int Id { get; set; }

		public string Name { get; set; }
	}
}
