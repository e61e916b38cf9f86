/*
 * Holds per-user settings: an auto-refresh value that the constructor sets to 30, and ten tab
 * strings that stay null until they are assigned.
 */
using System;

namespace Welrevio.BO.Session
{
    public class UserSetting
    {
        public UserSetting()
        {
            // default values --------------------
            AutoRefresh = 30;
            //------------------------------------
        }


        public Int32 AutoRefresh { get; set; }

        public String Tab1 { get; set; }
        public String Tab2 { get; set; }
        public String Tab3 { get; set; }
        public String Tab4 { get; set; }
        public String Tab5 { get; set; }
        public String Tab6 { get; set; }
        public String Tab7 { get; set; }
        public String Tab8 { get; set; }
        public String Tab9 { get; set; }
        public String Tab10 { get; set; }
    }

}
