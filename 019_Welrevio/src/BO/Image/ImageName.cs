/*
 * Holds an image's id and name, the item type returned by ICMService.GetImageListForTag.
 */
namespace Welrevio.BO.Image
{
	public class ImageName
	{
		public int Id { get; set; }

		public string Name { get; set; }
	}
}
