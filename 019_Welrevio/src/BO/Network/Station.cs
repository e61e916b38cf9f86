/*
 * Describes a network station by number, name, IP address and a local flag. Empty is one shared
 * default instance whose settable properties start at zero, null or false.
 */
namespace Welrevio.BO.Network
{
	public class Station
	{
		private static Station _empty = new Station();

		public static Station Empty
		{
			get
			{
				return _empty;
			}
		}

		public int Number { get; set; }

		public string Name { get; set; }

		public string IPAddress { get; set; }

		public bool IsLocal { get; set; }
	}
}
