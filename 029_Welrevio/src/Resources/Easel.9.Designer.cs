namespace Resources {
    public partial class Easel {
        
        public static string WELCOME_05 {
            get {
                return ResourceManager.GetString("WELCOME_05", resourceCulture);
            }
        }
        
        public static string WELCOME_05_b1 {
            get {
                return ResourceManager.GetString("WELCOME_05_b1", resourceCulture);
            }
        }
        
        public static string WELCOME_05_b2 {
            get {
                return ResourceManager.GetString("WELCOME_05_b2", resourceCulture);
            }
        }
        
        public static string WELCOME_05_b3 {
            get {
                return ResourceManager.GetString("WELCOME_05_b3", resourceCulture);
            }
        }
        
        public static string WELCOME_06 {
            get {
                return ResourceManager.GetString("WELCOME_06", resourceCulture);
            }
        }
        
        public static string WELCOME_07 {
            get {
                return ResourceManager.GetString("WELCOME_07", resourceCulture);
            }
        }
        
        public static string WELCOME_08 {
            get {
                return ResourceManager.GetString("WELCOME_08", resourceCulture);
            }
        }
        
        public static string WELCOME_09 {
            get {
                return ResourceManager.GetString("WELCOME_09", resourceCulture);
            }
        }
        
        public static string WELCOME_HEADING {
            get {
                return ResourceManager.GetString("WELCOME_HEADING", resourceCulture);
            }
        }
        
        public static string WELCOME_LOGO {
            get {
                return ResourceManager.GetString("WELCOME_LOGO", resourceCulture);
            }
        }
        
        public static string WHATS_NEW {
            get {
                return ResourceManager.GetString("WHATS_NEW", resourceCulture);
            }
        }
        
        public static string WHERE {
            get {
                return ResourceManager.GetString("WHERE", resourceCulture);
            }
        }
        
        public static string WHERE_CLAUSE {
            get {
                return ResourceManager.GetString("WHERE_CLAUSE", resourceCulture);
            }
        }
        
        public static string WHOLE_NUMBER_REQUIRED {
            get {
                return ResourceManager.GetString("WHOLE_NUMBER_REQUIRED", resourceCulture);
            }
        }
        
        public static string WHOLE_PERIOD {
            get {
                return ResourceManager.GetString("WHOLE_PERIOD", resourceCulture);
            }
        }
        
        public static string WHOLE_PERIOD_ABBR {
            get {
                return ResourceManager.GetString("WHOLE_PERIOD_ABBR", resourceCulture);
            }
        }
        
        public static string WHOS_LOGGED_ON {
            get {
                return ResourceManager.GetString("WHOS_LOGGED_ON", resourceCulture);
            }
        }
        
        public static string WIDTH {
            get {
                return ResourceManager.GetString("WIDTH", resourceCulture);
            }
        }
        
        public static string WINDOW {
            get {
                return ResourceManager.GetString("WINDOW", resourceCulture);
            }
        }
        
        public static string WINDOWSTATUS_READY {
            get {
                return ResourceManager.GetString("WINDOWSTATUS_READY", resourceCulture);
            }
        }
        
        public static string WINTER {
            get {
                return ResourceManager.GetString("WINTER", resourceCulture);
            }
        }
        
        public static string WINTER_AND_SUMMER {
            get {
                return ResourceManager.GetString("WINTER_AND_SUMMER", resourceCulture);
            }
        }
        
        public static string WITH_FREE_AIR {
            get {
                return ResourceManager.GetString("WITH_FREE_AIR", resourceCulture);
            }
        }
        
        public static string WITHIN_LOWERCASE {
            get {
                return ResourceManager.GetString("WITHIN_LOWERCASE", resourceCulture);
            }
        }
        
        public static string WITHIN_PORTAL {
            get {
                return ResourceManager.GetString("WITHIN_PORTAL", resourceCulture);
            }
        }
        
        public static string WITHIN_TYPE {
            get {
                return ResourceManager.GetString("WITHIN_TYPE", resourceCulture);
            }
        }
        
        public static string WITHOUT {
            get {
                return ResourceManager.GetString("WITHOUT", resourceCulture);
            }
        }
        
        public static string WITHOUT_FREE_AIR {
            get {
                return ResourceManager.GetString("WITHOUT_FREE_AIR", resourceCulture);
            }
        }
        
        public static string WITHOUT_INVESTMENT {
            get {
                return ResourceManager.GetString("WITHOUT_INVESTMENT", resourceCulture);
            }
        }
        
        public static string WOOD {
            get {
                return ResourceManager.GetString("WOOD", resourceCulture);
            }
        }
        
        public static string WORSTS {
            get {
                return ResourceManager.GetString("WORSTS", resourceCulture);
            }
        }
        
        public static string WRITE {
            get {
                return ResourceManager.GetString("WRITE", resourceCulture);
            }
        }
        
        public static string WRITE_TO_ODBC {
            get {
                return ResourceManager.GetString("WRITE_TO_ODBC", resourceCulture);
            }
        }
        
        public static string WRONG_DEFINITION {
            get {
                return ResourceManager.GetString("WRONG_DEFINITION", resourceCulture);
            }
        }
        
        public static string X_AXIS {
            get {
                return ResourceManager.GetString("X_AXIS", resourceCulture);
            }
        }
        
        public static string X_OF_THE_Y {
            get {
                return ResourceManager.GetString("X_OF_THE_Y", resourceCulture);
            }
        }
        
        public static string Y_AXIS {
            get {
                return ResourceManager.GetString("Y_AXIS", resourceCulture);
            }
        }
        
        public static string YEAR {
            get {
                return ResourceManager.GetString("YEAR", resourceCulture);
            }
        }
        
        public static string YEAR_ABBR {
            get {
                return ResourceManager.GetString("YEAR_ABBR", resourceCulture);
            }
        }
        
        public static string YEAR_BUILT {
            get {
                return ResourceManager.GetString("YEAR_BUILT", resourceCulture);
            }
        }
        
        public static string YEARLY_TECHNICAL_REPORT {
            get {
                return ResourceManager.GetString("YEARLY_TECHNICAL_REPORT", resourceCulture);
            }
        }
        
        public static string YEARS {
            get {
                return ResourceManager.GetString("YEARS", resourceCulture);
            }
        }
        
        public static string YELLOW_CAPTION {
            get {
                return ResourceManager.GetString("YELLOW_CAPTION", resourceCulture);
            }
        }
        
        public static string YELLOW_MIN {
            get {
                return ResourceManager.GetString("YELLOW_MIN", resourceCulture);
            }
        }
        
        public static string YES {
            get {
                return ResourceManager.GetString("YES", resourceCulture);
            }
        }
        
        public static string YES_CONFIGURABLE {
            get {
                return ResourceManager.GetString("YES_CONFIGURABLE", resourceCulture);
            }
        }
        
        public static string YESTERDAY {
            get {
                return ResourceManager.GetString("YESTERDAY", resourceCulture);
            }
        }
        
        public static string YOU_ARE_REQUIRED_TO_ADD_A_COMMENT {
            get {
                return ResourceManager.GetString("YOU_ARE_REQUIRED_TO_ADD_A_COMMENT", resourceCulture);
            }
        }
        
        public static string YOU_ARE_REQUIRED_TO_INCLUDE_A_HANDLER {
            get {
                return ResourceManager.GetString("YOU_ARE_REQUIRED_TO_INCLUDE_A_HANDLER", resourceCulture);
            }
        }
        
        public static string YOU_ARE_REQUIRED_TO_SIGN_IN {
            get {
                return ResourceManager.GetString("YOU_ARE_REQUIRED_TO_SIGN_IN", resourceCulture);
            }
        }
        
        public static string Z_SCORE {
            get {
                return ResourceManager.GetString("Z_SCORE", resourceCulture);
            }
        }
        
        public static string ZEBRA {
            get {
                return ResourceManager.GetString("ZEBRA", resourceCulture);
            }
        }
        
        public static string ZONE {
            get {
                return ResourceManager.GetString("ZONE", resourceCulture);
            }
        }
        
        public static string ZONE_RANGE {
            get {
                return ResourceManager.GetString("ZONE_RANGE", resourceCulture);
            }
        }
        
        public static string ZONES {
            get {
                return ResourceManager.GetString("ZONES", resourceCulture);
            }
        }
        
        public static string ZOOM {
            get {
                return ResourceManager.GetString("ZOOM", resourceCulture);
            }
        }
        
        public static string ZOOM_BOX {
            get {
                return ResourceManager.GetString("ZOOM_BOX", resourceCulture);
            }
        }
        
        public static string ZOOM_IN {
            get {
                return ResourceManager.GetString("ZOOM_IN", resourceCulture);
            }
        }
        
        public static string ZOOM_OUT {
            get {
                return ResourceManager.GetString("ZOOM_OUT", resourceCulture);
            }
        }
    }
}
