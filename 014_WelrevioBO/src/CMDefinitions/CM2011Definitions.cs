using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Welrevio.BO.CMDefinitions
{
    /// <summary>
    /// Describes type of values.
    /// </summary>
    public enum CmValueType
    {
        Void = 0,
        Real = 1,
        String = 2
    }

    /// <summary>
    /// Flags used when opening files.
    /// </summary>
    public enum VfiOpenFlag
    {
        VfiOpenRead = 0x00000001,
        VfiOpenWrite = 0x00000002,
        VfiOpenReadLocal = 0x00000011,
        Default = VfiOpenRead
    }

    /// <summary>
    /// Error codes.
    /// </summary>
    public enum CmErr
    {
        CMERR_LRM_ACK_FAILED_ACCESS_DENIED = 375
    }

#region "Alarm Structures"
    //This Information is provided in the CM_START_ALARM_MSG
    public struct CmStartAlarm
    {
        /// <summary>
        /// Origin of the alarm.
        /// </summary>
        public string Family;
        /// <summary>
        /// Message of the alarm.
        /// </summary>
        public string Text;
        /// <summary>
        /// Severity. Sets the severity of this alarm. Severity assumes values 0 to 10. The greater the number, the more severe the alarm. Severity level 0 alarms are status alarms.
        /// </summary>
        public ushort Severity;
        /// <summary>
        /// Class. Used by operator to search for alarms. See Alarm defintion for each class number. The more alarms in the class area, the slower the searches within this class. Class 0 and 1 are reserved for internal use.
        /// </summary>
        public uint Class;
        /// <summary>
        /// Zone. The Zone. The operator moves between zones on the screen depending on the zone size and the zone size and Zone to Vis. Pointed to The Studio assigns this when naming the pictures.
        /// </summary>
        public ushort Zone;
        /// <summary>
        /// Information File. Can link to an external source that provides more detailed information about the alarm.
        /// </summary>
        public string InfoFile;
        /// <summary>
        /// Alarm attributes.
        /// </summary>
        public CmAlertAtt Att;
        /// <summary>
        /// Seconds.
        /// </summary>
        public uint Seconds;
        /// <summary>
        /// Miliseconds.
        /// </summary>
        public ushort MilliSeconds;
        /// <summary>
        /// Event. The event code for this alarm. 0 is valid but in general the event should be 'show_alarm' unless the Studio has special event codes.
        /// </summary>
        public ushort Event;
        public ushort ComNo;
        /// <summary>
        /// Alarm attributes 2.
        /// </summary>
        public CmAlert2 AlertEx;
        public uint Groups;
        public uint LevelId;
        public CmAamData AamData;
        public string ImageName;
        public string ZoneName;
        public System.Collections.Generic.List<string> UserFields;
        public string WindowName;
        public string ContextNameOrId;
    }
    [DataContract()]
    public struct CmAlertAtt
    {
        /// <summary>
        /// Receiving application decides to discard the alarm.
        /// </summary>
        [DataMember()]
        public bool Discard;
        /// <summary>
        /// No display, or show and auto-ack.
        /// </summary>
        [DataMember()]
        public bool AutoAck;
        /// <summary>
        /// No display, or show and auto-end when ack can be done
        /// </summary>
        [DataMember()]
        public bool AutoTerm;
        /// <summary>
        /// HelpFile defined for the alarm, under the property InfoFile
        /// </summary>
        [DataMember()]
        public bool HelpFile;
        /// <summary>
        /// Keep the alarms for history.
        /// </summary>
        [DataMember()]
        public bool History;
        /// <summary>
        /// Reserved for system alerts.
        /// </summary>
        [DataMember()]
        public bool System;
        /// <summary>
        /// Alarm class must be acked.
        /// </summary>
        [DataMember()]
        public bool AckClass;
        /// <summary>
        /// Serverity higher than specified value.
        /// </summary>
        [DataMember()]
        public bool Remote;
        /// <summary>
        /// Local altered received (Fake).
        /// </summary>
        [DataMember()]
        public bool LclChg;
        /// <summary>
        /// Alarm has been acked.
        /// </summary>
        [DataMember()]
        public bool Acked;
        /// <summary>
        /// Alarm has been ended.
        /// </summary>
        [DataMember()]
        public bool Ended;
        /// <summary>
        /// In use (display) at LrsServ.
        /// </summary>
        [DataMember()]
        public bool InUse;
        /// <summary>
        /// Alarm has been canceled (removed without ack or end).
        /// </summary>
        [DataMember()]
        public bool Canceled;
        /// <summary>
        /// Alarm is deleted, for removal.
        /// </summary>
        [DataMember()]
        public bool Deleted;
        /// <summary>
        /// For lifeboat alarms, dispaly and end.
        /// </summary>
        [DataMember()]
        public bool ForceEnd;
        /// <summary>
        /// Alarm is inhibited (NON AUDIO).
        /// </summary>
        [DataMember()]
        public bool Inhibit;
    }
    [DataContract()]
    public struct CmAlertAtt2
    {
        /// <summary>
        /// Event nr tabel for start activation.
        /// </summary>
        [DataMember()]
        public bool StartAction;
        /// <summary>
        /// Event nr tabel for ack activation.
        /// </summary>
        [DataMember()]
        public bool AckAction;
        /// <summary>
        /// Event nr tabel for end activation.
        /// </summary>
        [DataMember()]
        public bool EndAction;
        /// <summary>
        /// Dependency to a periodic tag.
        /// </summary>
        [DataMember()]
        public bool m_TagRelated;
        /// <summary>
        /// State/Delay Alarms. Not shown before elapsed delay time.
        /// </summary>
        [DataMember()]
        public bool m_DelayType;
        /// <summary>
        /// Used when changing from remote to local.
        /// </summary>
        [DataMember()]
        public bool m_ExcludePrint;
        /// <summary>
        /// Indication that 'Help' Exists.
        /// </summary>
        [DataMember()]
        public bool m_PrintHelp;
        /// <summary>
        /// Alarm has a state0 value.
        /// </summary>
        [DataMember()]
        public bool m_State0;
        /// <summary>
        /// Alarm has a state1 value.
        /// </summary>
        [DataMember()]
        public bool m_State1;
        /// <summary>
        /// Ack activation when ended.
        /// </summary>
        [DataMember()]
        public bool AckEnd;
        /// <summary>
        /// The sent alarm was acked at the start.
        /// </summary>
        [DataMember()]
        public bool EndAcked;
        /// <summary>
        /// An comment needs to be entered to silence/suppress the alarm.
        /// </summary>
        [DataMember()]
        public bool ForceComment;
        /// <summary>
        /// A sign in needs to be done to silence/suppress the alarm.
        /// </summary>
        [DataMember()]
        public bool ForceSignIn;
    }
    public struct CmAlert2
    {
        /// <summary>
        /// Additional attributes
        /// </summary>
        public CmAlertAtt2 AttrEx;
        /// <summary>
        /// Name of macro exec. at start
        /// </summary>
		public string NameStartMacro;
        /// <summary>
        /// Name of macro exec. at ack
        /// </summary>
		public string NameAckMacro;
        /// <summary>
        /// Name of macro exec. at end
        /// </summary>
		public string NameEndMacro;
        /// <summary>
        /// Send id of alarm
        /// </summary>
		public UInt32 SID;
    }

    /// <summary>
    /// Structure containing AAM data
    /// </summary>
    public struct CmAamData
    {
        /// <summary>
        /// AAM group id. Used when sending/receiving voice alerts
        /// </summary>
        public UInt32 m_Groups;
        /// <summary>
        /// Wav file with classical alarm
        /// </summary>
		public string m_szFile;
        /// <summary>
        /// Wav file with voice alarm
        /// </summary>
		public string m_szVoiceFile;
        /// <summary>
        /// ucSynthesized = 0 : Do not use voice files to play the alarm, it will use the WAV file as described in bit CM_AAM_VOICE_ALERT of  || m_usAAM2
        /// ucSynthesized = 1 : Always play with voice synthesis if possible, if no text is loaded for Voice synthesis it will play the WAV file. Default value
        /// </summary>
		public int m_ucSynthesized;
    }

    /// <summary>
    /// Time of an alert.
    /// </summary>
    public struct CmAlertTime
    {
        /// <summary>
        /// Seconds since 1970
        /// </summary>
        public UInt64 SecondsSince1970;
        /// <summary>
        /// Milliseconds
        /// </summary>
        public ushort MiliSeconds;
    }

    /// <summary>
    /// holds Alarm information used by Get/SetAlertInfo() calls. The
    /// Att field provide the alarm behavior in term of aknowledgement &amp; autoremove
    /// when alarm is ended.
    /// </summary>
    public struct CmAlert
    {
        /// <summary>
        /// Name of station where alarm originated
        /// </summary>
        public string stnName;
        /// <summary>
        /// Time when alert was started
        /// </summary>
        public CmAlertTime Start;
        /// <summary>
        /// Time when alert was ended
        /// </summary>
        public CmAlertTime End;
        /// <summary>
        /// Time when alert was acked
        /// </summary>
        public CmAlertTime Ack;
        /// <summary>
        /// Attributes
        /// </summary>
        public CmAlertAtt Att;
        /// <summary>
        /// Class used for alerting, 0 is system alert, 1-32 normal alerts
        /// </summary>
        public UInt64 ulClass;
        /// <summary>
        /// Command number from LCS
        /// </summary>
        public UInt64 ulComNo;
        /// <summary>
        /// User reaction on alarm CM_EVENT_HELP,
        ///  CM_EVENT_ACK
        ///  CM_EVENT_REMOVE
        ///  CM_EVENT_XREF
        ///  CM_EVENT_EXEC
        ///  CM_EVENT_MACRO_EXEC
        ///  CM_EVENT_AUTOACK_ACKED
        ///  CM_EVENT_AUTOACK_ENDED
        ///  CM_EVENT_AUTOREMOV_ENDED
        ///  CM_EVENT_AUTOREMOV_ACKED
        ///  CM_EVENT_DISPLAY_ALARM
        /// </summary>
        public ushort usEvent;
        /// <summary>
        /// Severity 0-15, 0 is information and 15 is sever problem
        /// </summary>
        public ushort usSeverity;
        /// <summary>
        /// Zone where mask of alarm is placed
        /// </summary>
        public ushort usZone;
        /// <summary>
        /// Alarm family
        /// </summary>
        public string szFamily;
        /// <summary>
        /// Text of alarm to be presented
        /// </summary>
		public string szText;
        /// <summary>
        /// Link to file containing info aboutALARM
        /// </summary>
		public string szInfoFile;
        public CmAlert2 AlertEx;
        public string m_CommentId;
		public string m_szAckId;
		public string m_szAlarmPath;
		public string m_szImageName;
		public string m_szZoneName;
        public CmAamData m_AamData;
        public System.Collections.Generic.List<CmAlarmStateInfo> m_StateInfoList;
        public System.Collections.Generic.List<string> m_UserFieldList;
        /// <summary>
        /// Station Name A user acknowledged the alarm on.
        /// </summary>
        public string m_szAckStnName;
        /// <summary>
        /// Handler or customer alarm module name.
        /// </summary>
        public string m_szHandlerName;
        /// <summary>
        /// Name of window to display on alarm processing.
        /// </summary>
        public string m_szWindowName;
        /// <summary>
        /// Context Name or Id to be applied on display. (Obsolenced)
        /// </summary>
        public string m_szContextNameOrId;
    }

    /// <summary>
    /// This struct is the alert definition.
    /// </summary>
    public struct CmAlertDef
    {
        /// <summary>
        /// This member holds the family or file or unit of the subsystem that generated this alert.
        /// </summary>
		public string szFamily;
        /// <summary>
        /// This member holds the severity of the alert. 1 is minor, 16 is critical. 0 is informative alert.
        /// </summary>
        public ushort severity;
        /// <summary>
        /// This member holds the class of the alert. 0 is general alert, and classes 1 to 32 are user defined.
        /// </summary>
        public UInt32 ulClass;
        /// <summary>
        /// This member holds the zone in the VP where this alert was generated. 0 if none, less than 255 normally.
        /// </summary>
        public ushort zone;
        /// <summary>
        /// This member holds the attributes of the alert. Attributes contain miscellaneous information.
        /// </summary>
		public CmAlertAtt attr;
        /// <summary>
        /// This member holds the location (pathname) of the help file specified for this alert.
        /// e.g. "help/unit/parameter.html"
        /// </summary>
		public string InfoFile;
        /// <summary>
        /// This member holds the text part ot the alert message.
        /// </summary>
		public string text;
        public CmAlertAtt2 attrEx;
		public string NameStartMacro;
		public string NameAckMacro;
		public string NameEndMacro;
        public UInt32 SID;
        public UInt32 groups;
        public UInt32 delayTime;
        /// <summary>
        /// Depth of State/Da;ay alert.
        /// </summary>
        public UInt32 levelIndex;
        public UInt32? relatedTagId;
        public string imageName;
        public string zoneName;
        public CmAamData aamData;
        public System.Collections.Generic.List<string> userFieldList;
        /// <summary>
        /// Id of the tag on which we need to watch the value.
        /// </summary>
        public UInt32? inhibitTagId;
        /// <summary>
        /// Tag value on which we need to start the alarm, if works if array is empty.
        /// </summary>
        public double inhibitTagValue;
        /// <summary>
        /// Length of time to inhibit the alarm, 0 infinite.
        /// </summary>
        public UInt32 inhibitTimeOut;
        /// <summary>
        /// Name of the window to display on processing alarms. can be a context.
        /// </summary>
        public string windowName;
        /// <summary>
        /// Context name or id to be used for display.
        /// </summary>
        public string contextNameOrId;
    }

    /// <summary>
    /// set of options to do selection and control of alarm queue
    /// </summary>
    public struct CmAlarmFilter
    {
        /// <summary>
        /// Size of structure, should be set to sizeof(CmAlarmFilter)
        /// </summary>
        public ushort m_usSize;
        /// <summary>
        /// Only alerts above this level are returned from filter.
        /// </summary>
        public ushort m_usMinSeverity;
        /// <summary>
        /// Only alerts below this value are returned from filter.
        /// </summary>
        public ushort m_usMaxSeverity;
        /// <summary>
        /// ulClass>0 : Filters a class.
        /// ulClass==0: Filters all. ulClass==CM_ALERT_ALL_CLASSES: Filters all.
        /// ulClass==CM_ALERT_NONCLASSED_CLASS Filters all non classed alarms.
        /// </summary>
        public ushort m_ulClass;
        /// <summary>
        /// Lowest zone of alarms being filtered. Note, No zones are entered and zonesetting are zero
        /// </summary>
        public ushort m_usMinZone;
        /// <summary>
        /// Highest zone, CM_MAX_ZONE_ON_VISU disables this filtering
        /// </summary>
        public ushort m_usMaxZone;
        public System.Collections.Generic.List<string> m_StnNameList;
        /// <summary>
        /// CM_NULL, or Alarm Source that needs to be in alarm. empty to disable filtering
        /// </summary>
		public string m_szFamily;
        public System.Collections.Generic.List<string> m_UserFieldList;
        public bool m_bAllStations;
        /// <summary>
        /// Unicode alarm family to do unicode filtering
        /// </summary>
        public string m_unicodeFamily;
    }

    /// <summary>
    /// Alarm settings
    /// </summary>
    public struct CmAlertShort
    {
        /// <summary>
        /// Name of the station
        /// </summary>
        public string m_stnName;
        /// <summary>
        /// Time and date of alarm start
        /// </summary>
        public CmAlertTime m_Start;
        /// <summary>
        /// Time and date of alarm end
        /// </summary>
        public CmAlertTime m_End;
        /// <summary>
        /// Time and date of alarm ack
        /// </summary>
        public CmAlertTime m_Ack;
        /// <summary>
        /// Attributes
        /// </summary>
        public CmAlertAtt m_Attr;
        /// <summary>
        /// 2. level of attributes
        /// </summary>
        public CmAlertAtt2 m_AttrEx;
        /// <summary>
        /// Name of macro exec. at start
        /// </summary>
		public string m_NameStartMacro;
        /// <summary>
        /// Name of macro exec. at ack
        /// </summary>
		public string m_NameAckMacro;
        /// <summary>
        /// Name of macro exec. at end
        /// </summary>
		public string m_NameEndMacro;
        /// <summary>
        /// Send id of alarm
        /// </summary>
        public UInt32 m_SID;
        /// <summary>
        /// Class
        /// </summary>
        public uint m_ulClass;
        /// <summary>
        /// Command no from LCS
        /// </summary>
        public uint m_ulComNo;
        /// <summary>
        /// Alarm event CM_EVENT_*
        /// </summary>
        public ushort m_usEvent;
        /// <summary>
        /// Severity
        /// </summary>
        public ushort m_usSeverity;
        /// <summary>
        /// Zone
        /// </summary>
        public ushort m_usZone;
        /// <summary>
        /// Family
        /// </summary>
        public string m_szFamily;
        /// <summary>
        /// Help filename
        /// </summary>
		public string m_szInfoFile;
        /// <summary>
        /// Alarm text
        /// </summary>
        public string m_szText;
        public string m_CommentId;
		public string m_szAckId;
		public string m_szAlarmPath;
		public string m_szImageName;
		public string m_szZoneName;
        public System.Collections.Generic.List<CmAlarmStateInfo> m_StateInfoList;
        public System.Collections.Generic.List<string> m_UserFieldList;
        /// <summary>
        /// Station Name A user acknowledged the alarm on.
        /// </summary>
        public string m_szAckStnName;
        /// <summary>
        /// Handler or customer alarm module name.
        /// </summary>
        public string m_szHandlerName;
        /// <summary>
        /// Name of window to display on alarm processing.
        /// </summary>
        public string m_szWindowName;
        /// <summary>
        /// Context Name or Id to be applied on display. (Obsolenced)
        /// </summary>
        public string m_szContextNameOrId;
    }
#endregion

    /// <summary>
    /// Logged alarm support
    /// </summary>
    public struct VfiLrm
    {
        //Alert
        /// <summary>
        /// Id of computerized center sending alert
        /// </summary>
        public ushort usStationId;
        public uint ulStartTime;
        public ushort usStartMili;
        /// <summary>
        /// End time of alarm
        /// </summary>
        public uint ulEndTime;
        /// <summary>
        /// Ms part of end time
        /// </summary>
        public ushort usEndMili;
        /// <summary>
        /// Time for ack
        /// </summary>
        public uint ulAckTime;
        /// <summary>
        /// Name of person doing ack
        /// </summary>
        public string szUser;
        /// <summary>
        /// Severity of alarm
        /// </summary>
        public ushort usSeverity;
        public uint ulClass;
        /// <summary>
        /// Zone of alarm
        /// </summary>
        public ushort usZone;
        /// <summary>
        /// Attributes of alarm
        /// </summary>
        public uint ulAttr;
        /// <summary>
        /// Identity, not used
        /// </summary>
        public string szIdentity;
        public string szName;
        /// <summary>
        /// Alarm text
        /// </summary>
        public string szText;
        public uint ulComNo;
        public string m_CommentId;
		public string m_Path;
        public uint m_ulTimeStampState0;
		public string m_szUserNameState0;
        public uint m_ulTimeStampState1;
		public string m_szUserNameState1;
        public System.Collections.Generic.List<string> m_UserFieldList;
        public ushort m_usAckStnId;
        public string m_szHandlerName;
        public string szUnicodeFamilyName;
    }


    /// <summary>
    /// Alarm filter used when reading alarms from LRM.
    /// </summary>
    public struct LrmFilter
    {
        /// <summary>
        /// Options set.
        /// </summary>
        public UInt32 ulOptions;
        /// <summary>
        /// First alarm to look at.
        /// </summary>
        public VfiLrm lrmFrom;
        /// <summary>
        /// If 'RLTDATE' flag is set, we need to read 2 strings a timespan and a fixed time point.
        /// This value indicates which part the caller wants to be filled when during any VfiFindFirst/VfiFindNext call.
        /// Used in conjunction with the 'RLTDATE' flag.
        /// </summary>
        public VfiLrm lrmTo;
        /// <summary>
        /// VFI_FILTER_IGNORE : this filtering is inactive
        /// </summary>
        public int ucIndexNumber; //CM_MAX_STATION_ON_VISU
    }

    /// <summary>
    /// Log a history event (VfiWriteHisPoint)
    /// </summary>
    public struct VfiHis
    {
        /// <summary>
        /// Gate to log
        /// </summary>
        public UInt32 gateId;
        /// <summary>
        /// Seconds since 1970
        /// </summary>
        public UInt32 lSecondsSince1970;
        /// <summary>
        /// Milliseconds
        /// </summary>
		public UInt16 usMiliseconds;
        /// <summary>
        /// Information flags
        /// </summary>
        public UInt16 usFlags;
        /// <summary>
        /// Real value
        /// </summary>
        public double dValue;
        /// <summary>
        /// String value
        /// </summary>
        public string szValue;
    }

    // struct for searching the history database
    public struct HisFilter
    {
        /// <summary>
        /// Gate to search for
        /// </summary>
        public UInt32 gtId;
        /// <summary>
        /// Start time
        /// </summary>
        public UInt32 lSecondsFrom;
        /// <summary>
        /// End time
        /// </summary>
        public UInt32 lSecondsTo;
        /// <summary>
        /// Info about how to search, see CM_HIS_LAST_BEFORE
        /// </summary>
        public UInt16 usFlags;
    }

    public struct CmVpEntry
    {
        public ushort VpID;
        public char Type;
        public string VpName;
    }

    public struct CmLayEntry
    {
        public ushort VpID;
        public ushort Type;
        public string VpName;
    }

    public struct LayerStat
    {
        public ushort Att;
        public string Name;
    }

    public struct Cm2DateTime
    {
        public ushort usYear;
        public ushort usMonth;
        public ushort usDay;
        public ushort usHours;
        public ushort usMinutes;
        public ushort usSeconds;
    }

    public struct Cm2TimePeriod
    {
        public ushort usDays;
        public ushort usHours;
        public ushort usMinutes;
        public ushort usSeconds;
    }

    [DataContract()]
    public enum CmMsgType : short
    {
        [EnumMember()]
        CM_SIGNAL_SHUT = 0,
        [EnumMember()]
        CM_GATE_VAL = 1,
        [EnumMember()]
        CM_GATE_STR = 2,
        [EnumMember()]
        CM_GATE_FLAG = 3,
        [EnumMember()]
        CM_ALERT_MSG = 8,
        [EnumMember()]
        CM_ALERT_LAST_MSG = 9,
        [EnumMember()]
        CM_ALERT_END_OPEN = 10,
        [EnumMember()]
        CM_ALERT_UNACK = 15,
        [EnumMember()]
        CM_NET_MSG = 16,
        [EnumMember()]
        CM_INIT_COMPLETE = 60,
        [EnumMember()]
        CM_GATE_DEF_MSG = 121,
        [EnumMember()]
        CM_ALERT_DEF_MSG = 122,
        [EnumMember()]
        CM_HB_ACTIVE = 123,
        [EnumMember()]
        CM_HB_PASSIVE = 124,
        [EnumMember()]
        CM_ALSERV_ALARM_STARTED_MSG = 125,
        [EnumMember()]
        CM_ALSERV_ALARM_ACKED_MSG = 126,
        [EnumMember()]
        CM_ALSERV_ALARM_ENDED_MSG = 127,
        [EnumMember()]
        CM_ALSERV_ALARM_FINISHED_MSG = 128,
        [EnumMember()]
        CM_ALSERV_STATUS_MSG = 129,
        [EnumMember()]
        CM_ALSERV_ALARM_STATE_0_MSG = 132,
        [EnumMember()]
        CM_ALSERV_ALARM_STATE_1_MSG = 133,
        [EnumMember()]
        CM_ALSERV_ALARM_ENDNOACK_MSG = 140,
        [EnumMember()]
        ALM_SYNC_START = 200,
        [EnumMember()]
        ALM_SYNC_DONE = 201,
        [EnumMember()]
        ALM_INSERTED = 202,
        [EnumMember()]
        ALM_MODIFIED = 203,
        [EnumMember()]
        ALM_DELETED = 204,
        [EnumMember()]
        ALM_SUMMARY = 205,
        [EnumMember()]
        ALM_ACK = 206,
        [EnumMember()]
        ALM_UNACK = 207,
        [EnumMember()]
        ALM_STATUS_UPDATE = 208,
        [EnumMember()]
        ALM_HIDE_ASSET = 209,
        [EnumMember()]
        ALM_UNHIDE = 210,
        [EnumMember()]
        ALM_CHANGE_PRIMARY_PARENT = 211,
    }

    /// <summary>
    /// Path support flags. Used for requesting different paths.
    /// </summary>
    public enum CmPathSupport : ushort
    {
        /// <summary>
        /// Valid Values for parameter Id in CM_GetPath().
        /// Returned string: path to .VP files
        /// </summary>
        PATH_VP = 0,
        /// <summary>
        /// Returned string: path to .HIS files
        /// </summary>
        PATH_HIS,
        /// <summary>
        /// Returned string: path to .LRM files
        /// </summary>
        PATH_LRM,
        /// <summary>
        /// Returned string: path to help files for CMHelp.DLL and ActiveAlert Web server
        /// </summary>
        PATH_ALERT_HELP,
        /// <summary>
        /// Returned string: .MPD, .VP, srch.txt.
        /// </summary>
        PATH_APP,
        /// <summary>
        /// Returned string: path to registerd users (usr.dat) xml messages.
        /// </summary>
        PATH_USERS,
        /// <summary>
        /// Returned string: *.OCM
        /// </summary>
        PATH_MACROS,
        /// <summary>
        /// Returned string: classes.txt.
        /// </summary>
        PATH_CLASSES,
        /// <summary>
        /// Returned string: images for OS32.
        /// </summary>
        PATH_IMG,
        /// <summary>
        /// Returned string: OPCIDs.txt or CM2000Ids.txt
        /// </summary>
        PATH_TXT,
        /// <summary>
        /// Returned string: .RCP or CmSrcSelect.cfg (obsolenced, do not use).
        /// </summary>
        PATH_RCP,
        /// <summary>
        /// Returned string: not used today.
        /// </summary>
        PATH_RCPMODEL,
        /// <summary>
        /// Returned string: not used today.
        /// </summary>
        PATH_CLUSTERS,
        /// <summary>
        /// Returned string: home dir.
        /// </summary>
        PATH_HOME,
        /// <summary>
        /// General limit on valid path ids.
        /// </summary>
        LAST_PATH=PATH_HOME,
    }

    public struct CmVp
    {
        public short x;
        public short y;
        public short cx;
        public short cy;
        /// <summary>
        /// Flags
        /// 1=CM_VFLAG_TITLE;
        /// 2=CM_VFLAG_SYSTEMMENU;
        /// 4=CM_VFLAG_MINBOX;
        /// 8=CM_VFLAG_MAXBOX;
        /// 0x10=CM_VFLAG_SIZEABLE;
        /// 0x20=CM_VFLAG_SCROLLBARS;
        /// 0x40=CM_VFLAG_MENU;
        /// 0x80=CM_VFLAG_TOP;
        /// 0x400=CM_VFLAG_NOCLOSEBOX;
        /// 0x800=CM_VFLAG_NOGLOBSCROLL;
        /// 0x8000=CM_VFLAG_THIN;
        /// 0x10000=CM_VFLAG_INVISIBLE;
        /// 0x40000=CM_VFLAG_FIRST_ZONE
        /// </summary>
        public UInt32 fsParams;
        /// <summary>
        /// Id (serial)
        /// </summary>
        public ushort Id;
        /// <summary>
        /// Type of vp (CM_VPLAY_*)
        /// </summary>
		public char Type;
        /// <summary>
        /// Name without path
        /// </summary>
		public string Name;
        /// <summary>
        /// Title (if default layout)
        /// </summary>
		public string Title;
    }

    /// <summary>
    /// Extended information struct
    /// </summary>
    public struct CmVpEx
    {
        /// <summary>
        /// X position relativ to screen
        /// </summary>
        public int x;
        /// <summary>
        /// Y position relativ to screen
        /// </summary>
        public int y;
        /// <summary>
        /// X size in pixels
        /// </summary>
        public int cx;
        /// <summary>
        /// Y size in pixels
        /// </summary>
        public int cy;
        /// <summary>
        /// flags
        /// </summary>
        public UInt32 flags;
        /// <summary>
        /// Id (serial)
        /// </summary>
        public UInt16 Id;
        /// <summary>
        /// type of vp
        /// </summary>
		public UInt16 Type;
        /// <summary>
        /// Name without path
        /// </summary>
		public string Name;
        /// <summary>
        /// title (if default layout)
        /// </summary>
		public string Title;
    }

    public struct CmSubLevelConst
    {
        /// <summary>
        /// If the reference is told to clear all alarms at this level and below this flag should be used
        /// </summary>
        public const int CM_SUBLEVEL_ID_CLEAR = 0x1;
        /// <summary>
        /// If the reference is told to do nothing to alarms at this level and below this flag should be used
        /// </summary>
        public const int CM_SUBLEVEL_ID_NOCHANGE = 0x2;
        /// <summary>
        /// transfer current alerts not finished to new alarm level (level change)
        /// </summary>
        public const int CM_SUBLEVEL_ID_TRANSFER = 0x3;
    }

    /// <summary>
    /// alarm level support
    /// </summary>
    [DataContract()]
    public enum CmAlarmLevelFlags : ushort
    {
        /// <summary>
        /// The change has only occured on the current level, nothing below!
        /// </summary>
        [EnumMember()]
        SINGLE_LEVEL_CHANGE = 0x0,
        /// <summary>
        /// All levels below has been changed, but not below the sublevels.
        /// </summary>
        [EnumMember()]
        RECURSIVE_LEVEL_CHANGE = 0x1,
        /// <summary>
        /// The change has only occured on the current level  includes alarms.
        /// </summary>
        [EnumMember()]
        INCLUDES_ALARMS_CHANGE = 0x2,
        /// <summary>
        /// All levels below has been changed, but not below the sublevels includes alarms.
        /// </summary>
        [EnumMember()]
        RECURSIVE_LEVEL_INCLUDES_ALARMS_CHANGE = 0x3,
        /// <summary>
        /// The level's alarms are inhibited from sounding.
        /// </summary>
        [EnumMember()]
        SoundInhibit = 0x4,
        /// <summary>
        /// The level's alarms are inhibited from showing messages.
        /// </summary>
        [EnumMember()]
        MsgInhibit = 0x8
    }

    public struct CmQueryImage
    {
        public ushort stSize;
        public ushort usVpId;
        public ushort usImageLen;
		public string szImageName;
        public ushort usZoneLen;
		public string szZoneName;
    }

    public struct CmContextDef
    {
        public ushort m_usSize;
        public string szUIName;
        public string szName;
        /// <summary>
        /// Context is a list of ctx_id;ctx_point; to set
        /// </summary>
		public string szContext;
    }
}
