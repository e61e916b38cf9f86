/*
 * Declares BACnetSettings as an ISettings implementation with no members of its own.
 */
using Welrevio.Apps.Core.Configuration;

namespace Welrevio.Apps.Viewer.BACnet
{
	public class BACnetSettings : ISettings
	{
	}
}
