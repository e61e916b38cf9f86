namespace Welrevio.BO.CMDefinitions
{
    public class CmDef
    {
        // enumeration of  all the tag data types supported
        public const int CM_GT_FRMT_UNSIGNED16 = 0;  // Unsigned 16bit integer
        public const int CM_GT_FRMT_SIGNED16 = 1;   // Signed  16bit integer
        public const int CM_GT_FRMT_BCD = 2;      // Binary coded decimal ( 4 digits)
        public const int CM_GT_FRMT_FLOAT = 3;    // INtel 32 bit Floating point
        public const int CM_GT_FRMT_SIGNED32 = 4;   // signed 32bit integer (much like the above, only with 32 bit spread across 2 16bit registers)
        public const int CM_GT_FRMT_UNSIGNED32 = 5;  // Unigned 32bit integer (same as above except values are unsigned)
        public const int CM_GT_FRMT_DIGITAL = 6;   // One bit digital
        public const int CM_GT_FRMT_STRING = 7;    // can be used for Modbus 7 type device in table mode that contains strings

        // Enumeration of the write commands useed for WPGV

        public const int WPGV_WRITE_NOW = 1;

        public const int WGGV_CURRENT = 11;
        /// The ALERT_ANNUNCIATOR flag will be set on alert messages which
        /// are being delivered before their systems' startup initializations
        /// have completed. This is commonly known as "bulk loading" or "bulk
        /// alarming" and alerts in this state will not beep nor will they be 
        /// printed since the only purpose of delivering these alerts so early
        /// is so that the alert state can be initialized for each alert.
        public const uint ALERT_ANNUNCIATOR = 0x40000000;

        public const ushort BATCH_EVENT = 0x0002;
    }
}
