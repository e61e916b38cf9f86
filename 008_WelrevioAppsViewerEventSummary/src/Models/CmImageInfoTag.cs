/*
 * Two tags numbered 1 and 2; the default value zero names neither.
 */
namespace Welrevio.Apps.Viewer.EventSummary.Models
{
	public enum CmImageInfoTag
	{
		CmImageUriList = 1,
		CmImageUri =2
	}
}
