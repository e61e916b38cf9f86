/*
 * Extension methods read a CmAlertShort's attribute flags and its Ack and End timestamps. They
 * derive the acknowledgement state, an icon path for that state, and whether sign-in or a comment
 * is required. StateIcon and StateForIconUrl work as a pair: StateForIconUrl maps each path
 * StateIcon can return back to a state label.
 */
namespace Welrevio.BO.CMDefinitions
{
    public static class CmAlertExtensionMethods
    {
        /// <summary>
        /// True only when the alert is acked and either needs no end acknowledgement or its end is
        /// already acked.
        /// </summary>
        public static bool IsAcked(this CmAlertShort that)
        {
            return that.m_Attr.Acked &&
                (!that.m_AttrEx.AckEnd || that.m_AttrEx.EndAcked);
        }

        /// <summary>
        /// This is the exact logical negation of IsAcked, so for any alert exactly one of the two
        /// returns true.
        /// </summary>
        public static bool IsUnAcked(this CmAlertShort that)
        {
            return !that.m_Attr.Acked ||
                (that.m_AttrEx.AckEnd && !that.m_AttrEx.EndAcked);
        }

        /// <summary>
        /// Picks the icon from whether Ack and End are zero. For example, Ack 0 and End 5 gives
        /// inAlarmNotAck, and both nonzero gives blank.
        /// </summary>
        public static string StateIcon(this CmAlertShort that)
        {
            if (that.m_Ack.SecondsSince1970 == 0 && that.m_End.SecondsSince1970 == 0)
            {
                return "App/EventViewer/state_inAlarm.png";
            }
            else if (that.m_Ack.SecondsSince1970 == 0 && that.m_End.SecondsSince1970 != 0)
            {
                return "App/EventViewer/state_inAlarmNotAck.png";
            }
            else if (that.m_Ack.SecondsSince1970 != 0 && that.m_End.SecondsSince1970 == 0)
            {
                return "App/EventViewer/state_inAlarmAck.png";
            }
            return "App/EventViewer/state_blank.png";
        }

        /// <summary>
        /// The blank icon maps to an empty string, and any path not listed here maps to "Unknown".
        /// </summary>
        public static string StateForIconUrl(string url)
        {
            switch (url)
            {
                case "App/EventViewer/state_inAlarm.png": return "Active";
                case "App/EventViewer/state_inAlarmNotAck.png": return "Ended";
                case "App/EventViewer/state_inAlarmAck.png": return "Acknowledged";
                case "App/EventViewer/state_blank.png": return string.Empty;
            }
            return "Unknown";
        }

        /// <summary>
        /// Both require the alert to be unacked under IsUnAcked, so an acked alert never requires
        /// sign-in or a comment, whatever its Force flag.
        /// </summary>
        public static bool RequiresSignIn(this CmAlertShort that)
        {
            if (that.IsUnAcked() && that.m_AttrEx.ForceSignIn)
            {
                return true;
            }
            return false;
        }

        public static bool RequiresComment(this CmAlertShort that)
        {
            if (that.IsUnAcked() && that.m_AttrEx.ForceComment)
            {
                return true;
            }
            return false;
        }
    }
}
