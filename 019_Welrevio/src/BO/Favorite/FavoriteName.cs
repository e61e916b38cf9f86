/*
 * Wraps a single favorite name string and has no other state.
 */
namespace Welrevio.BO.Favorite
{
	public class FavoriteName
	{
		public string Name { get; set; }
	}
}
