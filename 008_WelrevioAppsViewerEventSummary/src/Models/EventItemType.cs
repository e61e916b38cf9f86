/*
 * Flags stored in a 16-bit ushort; zero and bit 0x0001 have no named member.
 */
using System;

namespace Welrevio.Apps.Viewer.EventSummary.Models
{
	[Flags]
	public enum EventItemType: ushort
	{
		BATCH_EVENT			= 0x0002,
		TEXT_EVENT			= 0x0004,
		LOGIN_EVENT			= 0x0008,
		RECIPE_EVENT		= 0x0010,
		COMERR_EVENT		= 0x0020,
		DISKFULL_EVENT		= 0x0040,
		PLUG_EVENT			= 0x0080,
		/// <summary>
		/// 0x8000 is the highest bit a ushort holds.
		/// </summary>
		CONTROLMAESTRO2_EVENT = 0x8000
	}
}
