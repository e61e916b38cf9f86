using System;
using System.Timers;

using System.Runtime.Serialization;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract()]
    public class CMATLog
    {
        public CMATLog()
        {
            TagInfo = new CMATTagInfo();
            CommonInfo = new CMATCommonInfo();
        }

        /// <summary>
        /// Type of the data soure which generated this audit trail log
        /// </summary>
        [DataMember()]
        public CMATSourceType SourceType { get; set; }

        /// <summary>
        /// Name of the data source which generated this audit trail log
        /// </summary>
        [DataMember()]
        public string SourceName { get; set; }

        /// <summary>
        /// IP address of the machine generated this audit trail log
        /// </summary>
        [DataMember()]
        public string SourceIPAddress { get; set; }

        /// <summary>
        /// Type of the action for this audit trail log
        /// </summary>
        [DataMember()]
        public CMATActionType ActionType { get; set; }

        /// <summary>
        /// Tag info of the tag which was written
        /// </summary>
        [DataMember()]
        public CMATTagInfo TagInfo { get; set; }

        /// <summary>
        /// Some common information which can be used to log ant type of info
        /// </summary>
        [DataMember()]
        public CMATCommonInfo CommonInfo { get; set; }

        [DataMember()]
        public string ZoneName { get; set; }

        [DataMember()]
        public string MacroName { get; set; }
    }

    /// <summary>
    /// Tag info class for tag operations
    /// </summary>
    [DataContract()]
    public class CMATTagInfo
    {
        /// <summary>
        /// Name of the tag which was written for this audit trail log
        /// </summary>
        [DataMember()]
        public string TagName { get; set; }

        /// <summary>
        /// Numerical value of the tag which was written for this audit trail log
        /// </summary>
        [DataMember()]
        public double TagValue { get; set; }

        /// <summary>
        /// String value of the tag which was written for this audit trail log
        /// </summary>
        [DataMember()]
        public string StringTagValue { get; set; }

        /// <summary>
        /// Previous numerical value of the tag before it was written with new value
        /// </summary>
        [DataMember()]
        public double PreviousTagValue { get; set; }

        /// <summary>
        /// Previous string value of the tag before it was written with new value
        /// </summary>
        [DataMember()]
        public string PreviousStringTagValue { get; set; }
    }

    /// <summary>
    /// Data holder for common information. 
    /// </summary>
    [DataContract()]
    public class CMATCommonInfo
    {
        /// <summary>
        /// Name of the object which is logged in audit trail
        /// </summary>
        [DataMember()]
        public string ObjectName { get; set; }

        /// <summary>
        /// Free text 1
        /// </summary>
        [DataMember()]
        public string Info1 { get; set; }

        /// <summary>
        /// Free text 2
        /// </summary>
        [DataMember()]
        public string Info2 { get; set; }
    }
}
