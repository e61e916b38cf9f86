/*
 * History files of the CM runtime through its VFI calls: tag history (.HIS) and alarm log (.LRM) files
 * are opened with a filter, read or written in records, and closed by handle.
 */
using System;
using System.Collections.Generic;
using Welrevio.BO;
using Welrevio.BO.CMDefinitions;

namespace Welrevio.LANTAREL
{
	/// <summary>
	/// Each method is one native VFI call on the shared hook from LANTAREL.GetHook, with its status
	/// converted by yo. The handle that OpenTag or OpenAlarm writes to hvfi is how every later call
	/// names the open file.
	/// </summary>
	public class Vfi
	{
		/// <summary>
		/// The filter is handed to the runtime together with the path; the new handle comes back
		/// through the ref hvfi.
		/// </summary>
		public static ResultInfo OpenTag(VfiOpenFlag openFlag, string path, HisFilter filter, ref UInt32 hvfi)
		{
			return native_functions.yo(native_functions.CMVfiOpenTag(LANTAREL.GetHook(), openFlag, path, filter, ref hvfi));
		}

		public static ResultInfo OpenAlarm(VfiOpenFlag openFlag, string path, LrmFilter filter, ref UInt32 hvfi)
		{
			return native_functions.yo(native_functions.CMVfiOpenAlarm(LANTAREL.GetHook(), openFlag, path, filter, ref hvfi));
		}

		/// <summary>
		/// Changes the filter of a handle that is already open; the handle is passed by value, so
		/// the caller keeps using the same one.
		/// </summary>
		public static ResultInfo ReOpenTag(UInt32 hvfi, HisFilter filter)
		{
			return native_functions.yo(native_functions.CMVfiReopenTag(LANTAREL.GetHook(), hvfi, filter));
		}

		public static ResultInfo ReOpenAlarm(UInt32 hvfi, LrmFilter filter)
		{
			return native_functions.yo(native_functions.CMVfiReopenAlarm(LANTAREL.GetHook(), hvfi, filter));
		}

		/// <summary>
		/// recs goes in and comes back by ref, so the caller reads the runtime's count from it
		/// after the call; buffer is the caller's list that the runtime reads records into.
		/// </summary>
		public static ResultInfo ReadTag(UInt32 hvfi, ref UInt32 recs, List<VfiHis> buffer)
		{
			return native_functions.yo(native_functions.CMVfiReadTag(LANTAREL.GetHook(), hvfi, ref recs, buffer));
		}

		public static ResultInfo ReadAlarm(UInt32 hvfi, ref UInt32 recs, List<VfiLrm> buffer)
		{
			return native_functions.yo(native_functions.CMVfiReadAlarm(LANTAREL.GetHook(), hvfi, ref recs, buffer));
		}

		/// <summary>
		/// stnId and recs go in by value, and the runtime takes the records to write from buffer.
		/// </summary>
		public static ResultInfo WriteTag(UInt32 hvfi, UInt16 stnId, UInt32 recs, List<VfiHis> buffer)
		{
			return native_functions.yo(native_functions.CMVfiWriteTag(LANTAREL.GetHook(), hvfi, stnId, recs, buffer));
		}

		/// <summary>
		/// Unlike WriteTag, the alarm write also hands a record number back through the ref recNo.
		/// </summary>
		public static ResultInfo WriteAlarm(UInt32 hvfi, UInt16 stnId, UInt32 recs, List<VfiLrm> buffer, ref UInt32 recNo)
		{
			return native_functions.yo(native_functions.CMVfiWriteAlarm(LANTAREL.GetHook(), hvfi, stnId, recs, buffer, ref recNo));
		}

		public static ResultInfo Flush(UInt32 hvfi)
		{
			return native_functions.yo(native_functions.CMVfiFlush(LANTAREL.GetHook(), hvfi));
		}

		public static ResultInfo Close(UInt32 hvfi)
		{
			return native_functions.yo(native_functions.CMVfiClose(LANTAREL.GetHook(), hvfi));
		}

		/// <summary>
		/// The record count of the open file comes back through the ref len.
		/// </summary>
		public static ResultInfo GetNumOfRecs(UInt32 hvfi, ref UInt32 len)
		{
			return native_functions.yo(native_functions.CMVfiGetNumOfRecs(LANTAREL.GetHook(), hvfi, ref len));
		}

		/// <summary>
		/// Makes the same native CMVfiGetRecLength call as GetAlarmRecLength, with the flag false
		/// where that one passes true; lenCM and lenPriv are two lengths returned together.
		/// </summary>
		public static ResultInfo GetTagRecLength(ref UInt32 lenCM, ref UInt32 lenPriv)
		{
			return native_functions.yo(native_functions.CMVfiGetRecLength(LANTAREL.GetHook(), false, ref lenCM, ref lenPriv));
		}

		public static ResultInfo GetAlarmRecLength(ref UInt32 lenCM, ref UInt32 lenPriv)
		{
			return native_functions.yo(native_functions.CMVfiGetRecLength(LANTAREL.GetHook(), true, ref lenCM, ref lenPriv));
		}

		/// <summary>
		/// Takes an open handle instead of a flag, so the length asked for belongs to that handle's
		/// file.
		/// </summary>
		public static ResultInfo GetRecLengthEx(UInt32 hvfi, ref UInt32 len)
		{
			return native_functions.yo(native_functions.CMVfiGetRecLengthEx(LANTAREL.GetHook(), hvfi, ref len));
		}

		public static ResultInfo GetTagVersion(ref UInt16 major, ref UInt16 minor)
		{
			return native_functions.yo(native_functions.CMVfiGetVersion(LANTAREL.GetHook(), ref major, ref minor));
		}

		public static ResultInfo GetAlarmVersion(ref UInt16 major, ref UInt16 minor)
		{
			return native_functions.yo(native_functions.CMVfiGetVersion(LANTAREL.GetHook(), ref major, ref minor));
		}
	}
}
