/*
 * Rebuilds the key columns of a grid row from a serialized row sent back by the client, so the
 * selected alarm can be identified and acted on. Parse deserializes the text into a string
 * dictionary and converts each entry to its typed property. JQueryBoolParse reads the boolean
 * flags.
 */
namespace Welrevio.CGPlugins.EventViewer
{
  using Welrevio.BO.Apps.EventSummary;
  using Welrevio.BO.Util;
  using System;
  using System.Collections.Generic;

  public struct VfiLrmFlatMetaColumns
  {
    /// <summary>
    /// Fallback for empty StartTime or AckTime values. Its DateTimeKind is Unspecified.
    /// </summary>
    private static readonly DateTime _unixEpoch = new DateTime(1970, 1, 1);

    public uint EventId
    {
      get;
      set;
    }

    public EventSummaryAlarmFilterOnline IsOnlineOrOffline
    {
      get;
      set;
    }

    public DateTime StartTime
    {
      get;
      set;
    }

    public DateTime AckTime
    {
      get;
      set;
    }

    public ushort Zone
    {
      get;
      set;
    }

    public string Family
    {
      get;
      set;
    }

    public string Text
    {
      get;
      set;
    }

    public string Station
    {
      get;
      set;
    }

    public string CommentId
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

    public static VfiLrmFlatMetaColumns Parse(string row)
    {
      VfiLrmFlatMetaColumns cmAlertArchiveFlatMetaColumns = new VfiLrmFlatMetaColumns();

      // Deserialize the incoming row
      Dictionary<string, string> obj = BOUtil.Deserialize<Dictionary<string, string>>(row);
      // Only EventId is checked for presence. Any other missing key makes the dictionary indexer
      // throw KeyNotFoundException, so the client must send every key, even with an empty value.
      if (!obj.ContainsKey("EventId"))
      {
        throw new ArgumentNullException("Missing EventId");
      }

      cmAlertArchiveFlatMetaColumns.EventId = uint.Parse(obj["EventId"].ToString());
      // IsOnlineOrOffline and ResponseClass have no fallback for empty values: an empty or
      // non-numeric value throws FormatException. The int is cast with no range check, so an
      // undefined number still becomes an enum value.
      cmAlertArchiveFlatMetaColumns.IsOnlineOrOffline = (EventSummaryAlarmFilterOnline)int.Parse(obj["IsOnlineOrOffline"].ToString());
      cmAlertArchiveFlatMetaColumns.Station = string.IsNullOrEmpty(obj["Station"]) ? string.Empty : obj["Station"].ToString();
      cmAlertArchiveFlatMetaColumns.CommentId = string.IsNullOrEmpty(obj["CommentId"]) ? string.Empty : obj["CommentId"].ToString();
      // Empty dates fall back to the Unix epoch. Non-empty dates are parsed with the current
      // culture's date format.
      cmAlertArchiveFlatMetaColumns.StartTime = string.IsNullOrEmpty(obj["StartTime"]) ? _unixEpoch : DateTime.Parse(obj["StartTime"].ToString());
      cmAlertArchiveFlatMetaColumns.AckTime = string.IsNullOrEmpty(obj["AckTime"]) ? _unixEpoch : DateTime.Parse(obj["AckTime"].ToString());
      cmAlertArchiveFlatMetaColumns.Zone = string.IsNullOrEmpty(obj["Zone"]) ? (ushort)0 : ushort.Parse(obj["Zone"].ToString());
      cmAlertArchiveFlatMetaColumns.Family = string.IsNullOrEmpty(obj["Family"]) ? string.Empty : obj["Family"].ToString();
      cmAlertArchiveFlatMetaColumns.Text = string.IsNullOrEmpty(obj["Text"]) ? string.Empty : obj["Text"].ToString();
      cmAlertArchiveFlatMetaColumns.RequiresSignIn = JQueryBoolParse(obj["RequiresSignIn"]);
      cmAlertArchiveFlatMetaColumns.RequiresComment = JQueryBoolParse(obj["RequiresComment"]);
      cmAlertArchiveFlatMetaColumns.RequiresClass = JQueryBoolParse(obj["RequiresClass"]);

      cmAlertArchiveFlatMetaColumns.ResponseClassIsSet = JQueryBoolParse(obj["ResponseClassIsSet"]);
      cmAlertArchiveFlatMetaColumns.ResponseClass = uint.Parse(obj["ResponseClass"].ToString());
      cmAlertArchiveFlatMetaColumns.ResponseClassIsSet = JQueryBoolParse(obj["ResponseClassIsSet"]);
      return cmAlertArchiveFlatMetaColumns;
    }

    /// <summary>
    /// Case-insensitive match on "yes" or "true" only. "Yes" and "TRUE" give true, while "1", "no"
    /// or any other text gives false.
    /// </summary>
    private static bool JQueryBoolParse(object value)
    {
      return value.ToString().ToLower() == "yes" || value.ToString().ToLower() == "true";
    }
  }
}
