using System;

namespace Welrevio
{
	/// <summary>Log flags.</summary>
	[Flags]
	public enum LogFlag
	{
		/// <summary>Nothing log.</summary>
		Nothing = 0,
		/// <summary>Trace log. Most verbos log.</summary>
		Trace = 1,
		/// <summary>Debug log.</summary>
		Debug = 2,
		/// <summary>Info log.</summary>
		Info = 4
	}
}
