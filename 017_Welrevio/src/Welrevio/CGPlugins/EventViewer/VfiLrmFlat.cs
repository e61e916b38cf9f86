/*
 * Flattens alarm records from two source shapes, CmAlertShort and VfiLrm, into one row struct for
 * the custom grid. Both ConvertFrom overloads follow the same steps. Unix-second timestamps are
 * converted in the given time zone, and text fields are right-trimmed, with null becoming empty.
 * Up to five user fields are copied, the class value is turned into names, and a non-blank comment
 * id shows as "+". Neither overload sets EventId, State, IsOnlineOrOffline, InternalIdentifier,
 * CommentId or the Requires and Response fields, so those keep their defaults until a caller fills
 * them.
 */
namespace Welrevio.CGPlugins.EventViewer
{
  using Welrevio.BO.Apps.EventSummary;
  using Welrevio.BO.CMDefinitions;
  using Welrevio.BO.Util;
  using System;

  /// <summary>
  /// Struct containing alarm data for the customgrid
  /// </summary>
  public struct VfiLrmFlat
  {
    public uint EventId
    {
      get;
      set;
    }

    public string State
    {
      get;
      set;
    }

    public EventSummaryAlarmFilterOnline IsOnlineOrOffline
    {
      get;
      set;
    }

    public string InternalIdentifier
    {
      get;
      set;
    }

    public bool RequiresSignIn
    {
      get;
      set;
    }

    public bool RequiresComment
    {
      get;
      set;
    }

    public bool RequiresClass
    {
      get;
      set;
    }

    public uint ResponseClass
    {
      get;
      set;
    }

    public bool ResponseClassIsSet
    {
      get;
      set;
    }

    public DateTime StartTime
    {
      get;
      set;
    }

    public DateTime EndTime
    {
      get;
      set;
    }

    /// <summary>
    /// Whole-second precision only. Unlike StartTime and EndTime, no millisecond part is added.
    /// </summary>
    public DateTime AckTime
    {
      get;
      set;
    }

    public ushort Severity
    {
      get;
      set;
    }

    public string Class
    {
      get;
      set;
    }

    public ushort Zone
    {
      get;
      set;
    }

    public string Text
    {
      get;
      set;
    }

    /// <summary>
    /// Holds "+" or empty as a marker that a comment exists. It never holds the comment text.
    /// </summary>
    public string Comments
    {
      get;
      set;
    }

    public string Path
    {
      get;
      set;
    }

    public DateTime AlarmStatus0Time
    {
      get;
      set;
    }

    public string AlarmStatus0User
    {
      get;
      set;
    }

    public DateTime AlarmStatus1Time
    {
      get;
      set;
    }

    public string AlarmStatus1User
    {
      get;
      set;
    }

    public string AlarmUserField0
    {
      get;
      set;
    }

    public string AlarmUserField1
    {
      get;
      set;
    }

    public string AlarmUserField2
    {
      get;
      set;
    }

    public string AlarmUserField3
    {
      get;
      set;
    }

    public string AlarmUserField4
    {
      get;
      set;
    }

    public string User
    {
      get;
      set;
    }

    public string AckStation
    {
      get;
      set;
    }

    public string HandlerName
    {
      get;
      set;
    }

    public string Family
    {
      get;
      set;
    }

    /// <summary>
    /// Holds "+" when the source's force-end attribute is set, otherwise empty. It is always empty
    /// for rows converted from VfiLrm.
    /// </summary>
    public string ForceEnd
    {
      get;
      set;
    }

    public string Station
    {
      get;
      set;
    }

    /// <summary>
    /// Holds "+" when the print-help attribute is set, otherwise empty. It is always empty for rows
    /// converted from VfiLrm.
    /// </summary>
    public string PrintHelp
    {
      get;
      set;
    }

    public string CommentId
    {
      get;
      set;
    }

    /// <summary>
    /// Trims only trailing padding, so leading spaces stay. Null becomes empty so grid cells never
    /// hold null; for example "Pump 3   " becomes "Pump 3".
    /// </summary>
    private static string ReturnTrimmedString(string obj)
    {
      return null != obj ? obj.TrimEnd() : string.Empty;
    }

    /// <summary>
    /// CmAlertShort to VfiLrmFlat
    /// </summary>
    public static VfiLrmFlat ConvertFrom(CmAlertShort e, string timeZoneName)
    {
      string comments = string.Empty;
      if (!string.IsNullOrEmpty(e.m_CommentId))
      {
        // The "+" depends only on the first character. It is empty when that character is NUL, a
        // space (code 32) or the digit '0'. char.GetNumericValue returns -1 for non-digits, so
        // "A12" and "7" both give "+", while "0xyz" and " 5" give empty.
        comments = 0 != e.m_CommentId.ToCharArray()[0] && 32 != e.m_CommentId.ToCharArray()[0] && 0 != char.GetNumericValue(e.m_CommentId.ToCharArray()[0]) ? "+" : string.Empty;
      }

      var eventSummaryAlarmClass = EventSummaryAlarmClass.Parse(e.m_ulClass);

      // Start and end times add the separate millisecond part, while ack and state times keep
      // whole seconds. Both state entries are read by index, so m_StateInfoList must hold at least
      // two items or this throws. A null user-field list, or fields past its length, give empty
      // strings. For example, a list of three fills fields 0 to 2 and leaves 3 and 4 empty.
      var cwvEventRow = new VfiLrmFlat()
      {
        StartTime = DateTimeUnixExtension.FromUnixTimeToDateTime(e.m_Start.SecondsSince1970, DateTimeUnixExtension.UnixTimePrecision.Seconds, timeZoneName).AddMilliseconds(e.m_Start.MiliSeconds),
        EndTime = DateTimeUnixExtension.FromUnixTimeToDateTime(e.m_End.SecondsSince1970, DateTimeUnixExtension.UnixTimePrecision.Seconds, timeZoneName).AddMilliseconds(e.m_End.MiliSeconds),
        AckTime = DateTimeUnixExtension.FromUnixTimeToDateTime(e.m_Ack.SecondsSince1970, DateTimeUnixExtension.UnixTimePrecision.Seconds, timeZoneName),
        AlarmStatus0Time = DateTimeUnixExtension.FromUnixTimeToDateTime(e.m_StateInfoList[0].m_TimeStamp.SecondsSince1970, DateTimeUnixExtension.UnixTimePrecision.Seconds, timeZoneName),
        AlarmStatus1Time = DateTimeUnixExtension.FromUnixTimeToDateTime(e.m_StateInfoList[1].m_TimeStamp.SecondsSince1970, DateTimeUnixExtension.UnixTimePrecision.Seconds, timeZoneName),
        AlarmStatus0User = ReturnTrimmedString(e.m_StateInfoList[0].m_szUserName),
        AlarmStatus1User = ReturnTrimmedString(e.m_StateInfoList[1].m_szUserName),

        AlarmUserField0 = e.m_UserFieldList != null && 0 < e.m_UserFieldList.Count ? ReturnTrimmedString(e.m_UserFieldList[0]) : string.Empty,
        AlarmUserField1 = e.m_UserFieldList != null && 1 < e.m_UserFieldList.Count ? ReturnTrimmedString(e.m_UserFieldList[1]) : string.Empty,
        AlarmUserField2 = e.m_UserFieldList != null && 2 < e.m_UserFieldList.Count ? ReturnTrimmedString(e.m_UserFieldList[2]) : string.Empty,
        AlarmUserField3 = e.m_UserFieldList != null && 3 < e.m_UserFieldList.Count ? ReturnTrimmedString(e.m_UserFieldList[3]) : string.Empty,
        AlarmUserField4 = e.m_UserFieldList != null && 4 < e.m_UserFieldList.Count ? ReturnTrimmedString(e.m_UserFieldList[4]) : string.Empty,

        Severity = e.m_usSeverity,
        Zone = e.m_usZone,
        Class = eventSummaryAlarmClass.GetClassNames(),
        Family = ReturnTrimmedString(e.m_szFamily),
        ForceEnd = e.m_Attr.ForceEnd ? "+" : string.Empty,
        Station = ReturnTrimmedString(e.m_stnName),
        Path = ReturnTrimmedString(e.m_szAlarmPath),
        Comments = ReturnTrimmedString(comments),
        PrintHelp = e.m_AttrEx.m_PrintHelp ? "+" : string.Empty,

        User = ReturnTrimmedString(e.m_szAckId),
        AckStation = ReturnTrimmedString(e.m_szAckStnName),
        HandlerName = ReturnTrimmedString(e.m_szHandlerName),
        Text = ReturnTrimmedString(e.m_szText)
      };
      return cwvEventRow;
    }

    /// <summary>
    /// VfiLrm to VfiLrmFlat
    /// </summary>
    public static VfiLrmFlat ConvertFrom(VfiLrm e, string timeZoneName)
    {
      string comments = string.Empty;
      if (!string.IsNullOrEmpty(e.m_CommentId))
      {
        // Same first-character rule as the CmAlertShort overload. Changing one without the other
        // makes the Comments marker differ by source.
        comments = 0 != e.m_CommentId.ToCharArray()[0] && 32 != e.m_CommentId.ToCharArray()[0] && 0 != char.GetNumericValue(e.m_CommentId.ToCharArray()[0]) ? "+" : string.Empty;
      }

      var eventSummaryAlarmClass = EventSummaryAlarmClass.Parse(e.ulClass);

      // VfiLrm supplies times as plain seconds plus separate millisecond fields, and state times
      // and users as separate fields, not a list. Force-end, station, print-help and ack-station
      // are set to empty, so those columns stay blank for rows from this source.
      var cwvEventRow = new VfiLrmFlat()
      {
        StartTime = DateTimeUnixExtension.FromUnixTimeToDateTime(e.ulStartTime, DateTimeUnixExtension.UnixTimePrecision.Seconds, timeZoneName).AddMilliseconds(e.usStartMili),
        EndTime = DateTimeUnixExtension.FromUnixTimeToDateTime(e.ulEndTime, DateTimeUnixExtension.UnixTimePrecision.Seconds, timeZoneName).AddMilliseconds(e.usEndMili),
        AckTime = DateTimeUnixExtension.FromUnixTimeToDateTime(e.ulAckTime, DateTimeUnixExtension.UnixTimePrecision.Seconds, timeZoneName),
        AlarmStatus0Time = DateTimeUnixExtension.FromUnixTimeToDateTime(e.m_ulTimeStampState0, DateTimeUnixExtension.UnixTimePrecision.Seconds, timeZoneName),
        AlarmStatus1Time = DateTimeUnixExtension.FromUnixTimeToDateTime(e.m_ulTimeStampState1, DateTimeUnixExtension.UnixTimePrecision.Seconds, timeZoneName),
        AlarmStatus0User = ReturnTrimmedString(e.m_szUserNameState0),
        AlarmStatus1User = ReturnTrimmedString(e.m_szUserNameState1),

        AlarmUserField0 = e.m_UserFieldList != null && 0 < e.m_UserFieldList.Count ? ReturnTrimmedString(e.m_UserFieldList[0]) : string.Empty,
        AlarmUserField1 = e.m_UserFieldList != null && 1 < e.m_UserFieldList.Count ? ReturnTrimmedString(e.m_UserFieldList[1]) : string.Empty,
        AlarmUserField2 = e.m_UserFieldList != null && 2 < e.m_UserFieldList.Count ? ReturnTrimmedString(e.m_UserFieldList[2]) : string.Empty,
        AlarmUserField3 = e.m_UserFieldList != null && 3 < e.m_UserFieldList.Count ? ReturnTrimmedString(e.m_UserFieldList[3]) : string.Empty,
        AlarmUserField4 = e.m_UserFieldList != null && 4 < e.m_UserFieldList.Count ? ReturnTrimmedString(e.m_UserFieldList[4]) : string.Empty,

        Severity = e.usSeverity,
        Zone = e.usZone,

        Class = eventSummaryAlarmClass.GetClassNames(),
        Family = ReturnTrimmedString(e.szUnicodeFamilyName),
        ForceEnd = string.Empty,
        Station = string.Empty,
        Path = ReturnTrimmedString(e.m_Path),
        Comments = ReturnTrimmedString(comments),
        PrintHelp = string.Empty,

        User = ReturnTrimmedString(e.szUser),
        AckStation = string.Empty,
        HandlerName = ReturnTrimmedString(e.m_szHandlerName),
        Text = ReturnTrimmedString(e.szText)
      };
      return cwvEventRow;
    }
  }
}
