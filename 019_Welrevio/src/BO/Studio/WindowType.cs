/*
 * Names the window kinds that ShowWindow receives. The values start at 1, so 0 is no member.
 */
namespace Welrevio.BO.Studio
{
	public enum WindowType
	{
		Annunciator = 1,
		Image = 2
	}
}
