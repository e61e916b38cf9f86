namespace Resources {
    public partial class Easel {
        
        public static string PARAM_OBJECT_TYPE {
            get {
                return ResourceManager.GetString("PARAM_OBJECT_TYPE", resourceCulture);
            }
        }
        
        public static string PARAM_PROPERTY {
            get {
                return ResourceManager.GetString("PARAM_PROPERTY", resourceCulture);
            }
        }
        
        public static string PARAM_START_DATE {
            get {
                return ResourceManager.GetString("PARAM_START_DATE", resourceCulture);
            }
        }
        
        public static string PARAMETER {
            get {
                return ResourceManager.GetString("PARAMETER", resourceCulture);
            }
        }
        
        public static string PARAMETERS {
            get {
                return ResourceManager.GetString("PARAMETERS", resourceCulture);
            }
        }
        
        public static string PARENT {
            get {
                return ResourceManager.GetString("PARENT", resourceCulture);
            }
        }
        
        public static string PARENT_PAGE {
            get {
                return ResourceManager.GetString("PARENT_PAGE", resourceCulture);
            }
        }
        
        public static string PARENT_TYPE {
            get {
                return ResourceManager.GetString("PARENT_TYPE", resourceCulture);
            }
        }
        
        public static string PARENTS {
            get {
                return ResourceManager.GetString("PARENTS", resourceCulture);
            }
        }
        
        public static string PARITY_BITS {
            get {
                return ResourceManager.GetString("PARITY_BITS", resourceCulture);
            }
        }
        
        public static string PARKING {
            get {
                return ResourceManager.GetString("PARKING", resourceCulture);
            }
        }
        
        public static string PARKING_AREA_ENCLOSED {
            get {
                return ResourceManager.GetString("PARKING_AREA_ENCLOSED", resourceCulture);
            }
        }
        
        public static string PARKING_AREA_OPEN_WITH_ROOF {
            get {
                return ResourceManager.GetString("PARKING_AREA_OPEN_WITH_ROOF", resourceCulture);
            }
        }
        
        public static string PARKING_AREA_OPEN_WITHOUT_ROOF {
            get {
                return ResourceManager.GetString("PARKING_AREA_OPEN_WITHOUT_ROOF", resourceCulture);
            }
        }
        
        public static string PARSE_RESULT {
            get {
                return ResourceManager.GetString("PARSE_RESULT", resourceCulture);
            }
        }
        
        public static string PARTIAL {
            get {
                return ResourceManager.GetString("PARTIAL", resourceCulture);
            }
        }
        
        public static string PARTIAL_CONFIGURATION {
            get {
                return ResourceManager.GetString("PARTIAL_CONFIGURATION", resourceCulture);
            }
        }
        
        public static string PARTIAL_PEAK_EVENING {
            get {
                return ResourceManager.GetString("PARTIAL_PEAK_EVENING", resourceCulture);
            }
        }
        
        public static string PARTIAL_PEAK_MORNING {
            get {
                return ResourceManager.GetString("PARTIAL_PEAK_MORNING", resourceCulture);
            }
        }
        
        public static string PARTITION {
            get {
                return ResourceManager.GetString("PARTITION", resourceCulture);
            }
        }
        
        public static string PARTITION_TABLES {
            get {
                return ResourceManager.GetString("PARTITION_TABLES", resourceCulture);
            }
        }
        
        public static string PASSWORD {
            get {
                return ResourceManager.GetString("PASSWORD", resourceCulture);
            }
        }
        
        public static string PASSWORD_CHANGE_UNSUCCESSFUL {
            get {
                return ResourceManager.GetString("PASSWORD_CHANGE_UNSUCCESSFUL", resourceCulture);
            }
        }
        
        public static string PASSWORD_CHECK_FAILED {
            get {
                return ResourceManager.GetString("PASSWORD_CHECK_FAILED", resourceCulture);
            }
        }
        
        public static string PASSWORD_EXPIRATION {
            get {
                return ResourceManager.GetString("PASSWORD_EXPIRATION", resourceCulture);
            }
        }
        
        public static string PASSWORD_EXPIRED {
            get {
                return ResourceManager.GetString("PASSWORD_EXPIRED", resourceCulture);
            }
        }
        
        public static string PASSWORD_MISSING {
            get {
                return ResourceManager.GetString("PASSWORD_MISSING", resourceCulture);
            }
        }
        
        public static string PASSWORD_RECOVERY {
            get {
                return ResourceManager.GetString("PASSWORD_RECOVERY", resourceCulture);
            }
        }
        
        public static string PASSWORD_RECOVERY_EMAIL {
            get {
                return ResourceManager.GetString("PASSWORD_RECOVERY_EMAIL", resourceCulture);
            }
        }
        
        public static string PASSWORD_RECOVERY_INTRODUCTION {
            get {
                return ResourceManager.GetString("PASSWORD_RECOVERY_INTRODUCTION", resourceCulture);
            }
        }
        
        public static string PASSWORD_RECOVERY_REDIRECTION {
            get {
                return ResourceManager.GetString("PASSWORD_RECOVERY_REDIRECTION", resourceCulture);
            }
        }
        
        public static string PASSWORD_SECURITY {
            get {
                return ResourceManager.GetString("PASSWORD_SECURITY", resourceCulture);
            }
        }
        
        public static string PASSWORD_WILL_EXPIRE_ALERT {
            get {
                return ResourceManager.GetString("PASSWORD_WILL_EXPIRE_ALERT", resourceCulture);
            }
        }
        
        public static string PATH {
            get {
                return ResourceManager.GetString("PATH", resourceCulture);
            }
        }
        
        public static string PATTERN {
            get {
                return ResourceManager.GetString("PATTERN", resourceCulture);
            }
        }
        
        public static string PAUSE {
            get {
                return ResourceManager.GetString("PAUSE", resourceCulture);
            }
        }
        
        public static string PEAK {
            get {
                return ResourceManager.GetString("PEAK", resourceCulture);
            }
        }
        
        public static string PEAK_COST {
            get {
                return ResourceManager.GetString("PEAK_COST", resourceCulture);
            }
        }
        
        public static string PEAK_DEMAND {
            get {
                return ResourceManager.GetString("PEAK_DEMAND", resourceCulture);
            }
        }
        
        public static string PEAK_SHAVING {
            get {
                return ResourceManager.GetString("PEAK_SHAVING", resourceCulture);
            }
        }
        
        public static string PER {
            get {
                return ResourceManager.GetString("PER", resourceCulture);
            }
        }
        
        public static string PERCENT_AIR_CONDITIONED {
            get {
                return ResourceManager.GetString("PERCENT_AIR_CONDITIONED", resourceCulture);
            }
        }
        
        public static string PERCENT_HEATED {
            get {
                return ResourceManager.GetString("PERCENT_HEATED", resourceCulture);
            }
        }
        
        public static string PERCENT_SAVED {
            get {
                return ResourceManager.GetString("PERCENT_SAVED", resourceCulture);
            }
        }
        
        public static string PERCENTAGE {
            get {
                return ResourceManager.GetString("PERCENTAGE", resourceCulture);
            }
        }
        
        public static string PERCENTAGE_BAD_QUALITY {
            get {
                return ResourceManager.GetString("PERCENTAGE_BAD_QUALITY", resourceCulture);
            }
        }
        
        public static string PERCENTAGE_IDENTICAL_VALUES {
            get {
                return ResourceManager.GetString("PERCENTAGE_IDENTICAL_VALUES", resourceCulture);
            }
        }
        
        public static string PERCENTAGE_OF_AREA_FOR_LIVING_UNITS {
            get {
                return ResourceManager.GetString("PERCENTAGE_OF_AREA_FOR_LIVING_UNITS", resourceCulture);
            }
        }
        
        public static string PERCENTAGE_SHIFT {
            get {
                return ResourceManager.GetString("PERCENTAGE_SHIFT", resourceCulture);
            }
        }
        
        public static string PERFORMANCE {
            get {
                return ResourceManager.GetString("PERFORMANCE", resourceCulture);
            }
        }
        
        public static string PERIOD {
            get {
                return ResourceManager.GetString("PERIOD", resourceCulture);
            }
        }
        
        public static string PERIOD_COMPONENT {
            get {
                return ResourceManager.GetString("PERIOD_COMPONENT", resourceCulture);
            }
        }
        
        public static string PERIOD_GRANULARITY {
            get {
                return ResourceManager.GetString("PERIOD_GRANULARITY", resourceCulture);
            }
        }
        
        public static string PERIOD_WINDOW {
            get {
                return ResourceManager.GetString("PERIOD_WINDOW", resourceCulture);
            }
        }
        
        public static string PERIODS {
            get {
                return ResourceManager.GetString("PERIODS", resourceCulture);
            }
        }
        
        public static string PERMISSION {
            get {
                return ResourceManager.GetString("PERMISSION", resourceCulture);
            }
        }
        
        public static string PERMISSION_FAILED {
            get {
                return ResourceManager.GetString("PERMISSION_FAILED", resourceCulture);
            }
        }
        
        public static string PERMISSION_SET {
            get {
                return ResourceManager.GetString("PERMISSION_SET", resourceCulture);
            }
        }
        
        public static string PERMISSION_SETS {
            get {
                return ResourceManager.GetString("PERMISSION_SETS", resourceCulture);
            }
        }
        
        public static string PERMISSIONS_DEFAULT {
            get {
                return ResourceManager.GetString("PERMISSIONS_DEFAULT", resourceCulture);
            }
        }
        
        public static string PERMISSIONS_EXPLICIT {
            get {
                return ResourceManager.GetString("PERMISSIONS_EXPLICIT", resourceCulture);
            }
        }
        
        public static string PERSONNEL {
            get {
                return ResourceManager.GetString("PERSONNEL", resourceCulture);
            }
        }
        
        public static string PGLAYOUT_01 {
            get {
                return ResourceManager.GetString("PGLAYOUT_01", resourceCulture);
            }
        }
        
        public static string PGLAYOUT_02 {
            get {
                return ResourceManager.GetString("PGLAYOUT_02", resourceCulture);
            }
        }
        
        public static string PGLAYOUT_03 {
            get {
                return ResourceManager.GetString("PGLAYOUT_03", resourceCulture);
            }
        }
        
        public static string PHONE {
            get {
                return ResourceManager.GetString("PHONE", resourceCulture);
            }
        }
        
        public static string PHONE_NUMBER {
            get {
                return ResourceManager.GetString("PHONE_NUMBER", resourceCulture);
            }
        }
        
        public static string PI_DATABASE {
            get {
                return ResourceManager.GetString("PI_DATABASE", resourceCulture);
            }
        }
        
        public static string PICK {
            get {
                return ResourceManager.GetString("PICK", resourceCulture);
            }
        }
        
        public static string PICK_ACCESS_GROUP {
            get {
                return ResourceManager.GetString("PICK_ACCESS_GROUP", resourceCulture);
            }
        }
        
        public static string PICK_COLOR {
            get {
                return ResourceManager.GetString("PICK_COLOR", resourceCulture);
            }
        }
        
        public static string PICK_SAVED_SEARCH {
            get {
                return ResourceManager.GetString("PICK_SAVED_SEARCH", resourceCulture);
            }
        }
        
        public static string PICK_TASK {
            get {
                return ResourceManager.GetString("PICK_TASK", resourceCulture);
            }
        }
        
        public static string PIVOT {
            get {
                return ResourceManager.GetString("PIVOT", resourceCulture);
            }
        }
        
        public static string PIVOT_AGGREGATION {
            get {
                return ResourceManager.GetString("PIVOT_AGGREGATION", resourceCulture);
            }
        }
        
        public static string PLAY {
            get {
                return ResourceManager.GetString("PLAY", resourceCulture);
            }
        }
        
        public static string PLC_VERSION {
            get {
                return ResourceManager.GetString("PLC_VERSION", resourceCulture);
            }
        }
        
        public static string PLEASE_ENTER_MODULE_TITLE {
            get {
                return ResourceManager.GetString("PLEASE_ENTER_MODULE_TITLE", resourceCulture);
            }
        }
        
        public static string PLEASE_ENTER_YOUR_USER_NAME_AND_PASSWORD {
            get {
                return ResourceManager.GetString("PLEASE_ENTER_YOUR_USER_NAME_AND_PASSWORD", resourceCulture);
            }
        }
        
        public static string PLEASE_SELECT_A_SINGLE_ROW {
            get {
                return ResourceManager.GetString("PLEASE_SELECT_A_SINGLE_ROW", resourceCulture);
            }
        }
        
        public static string PLEASE_SELECT_AN_ITEM {
            get {
                return ResourceManager.GetString("PLEASE_SELECT_AN_ITEM", resourceCulture);
            }
        }
        
        public static string PLEASE_SELECT_AT_LEAST_ONE_ITEM {
            get {
                return ResourceManager.GetString("PLEASE_SELECT_AT_LEAST_ONE_ITEM", resourceCulture);
            }
        }
        
        public static string PLEASE_SELECT_ONE_OR_MORE_ROWS {
            get {
                return ResourceManager.GetString("PLEASE_SELECT_ONE_OR_MORE_ROWS", resourceCulture);
            }
        }
        
        public static string PLURAL {
            get {
                return ResourceManager.GetString("PLURAL", resourceCulture);
            }
        }
        
        public static string PMID {
            get {
                return ResourceManager.GetString("PMID", resourceCulture);
            }
        }
        
        public static string POINT {
            get {
                return ResourceManager.GetString("POINT", resourceCulture);
            }
        }
        
        public static string POINT_CLASS {
            get {
                return ResourceManager.GetString("POINT_CLASS", resourceCulture);
            }
        }
        
        public static string POINT_SOURCE {
            get {
                return ResourceManager.GetString("POINT_SOURCE", resourceCulture);
            }
        }
        
        public static string POINT_TYPE {
            get {
                return ResourceManager.GetString("POINT_TYPE", resourceCulture);
            }
        }
        
        public static string POOL_SIZE {
            get {
                return ResourceManager.GetString("POOL_SIZE", resourceCulture);
            }
        }
        
        public static string POOL_TYPE {
            get {
                return ResourceManager.GetString("POOL_TYPE", resourceCulture);
            }
        }
        
        public static string POP_UP {
            get {
                return ResourceManager.GetString("POP_UP", resourceCulture);
            }
        }
        
        public static string POPULATION_STANDARD_DEVIATIONS {
            get {
                return ResourceManager.GetString("POPULATION_STANDARD_DEVIATIONS", resourceCulture);
            }
        }
        
        public static string POPUP {
            get {
                return ResourceManager.GetString("POPUP", resourceCulture);
            }
        }
        
        public static string POPUP_BUZZ {
            get {
                return ResourceManager.GetString("POPUP_BUZZ", resourceCulture);
            }
        }
        
        public static string PORTAL {
            get {
                return ResourceManager.GetString("PORTAL", resourceCulture);
            }
        }
        
        public static string PORTAL_ASSOCIATIONS {
            get {
                return ResourceManager.GetString("PORTAL_ASSOCIATIONS", resourceCulture);
            }
        }
        
        public static string PORTAL_DEFAULT {
            get {
                return ResourceManager.GetString("PORTAL_DEFAULT", resourceCulture);
            }
        }
        
        public static string PORTAL_GROUP_DESCRIPTION {
            get {
                return ResourceManager.GetString("PORTAL_GROUP_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string PORTAL_LIMIT_ERROR_1 {
            get {
                return ResourceManager.GetString("PORTAL_LIMIT_ERROR_1", resourceCulture);
            }
        }
        
        public static string PORTAL_LIMIT_ERROR_2 {
            get {
                return ResourceManager.GetString("PORTAL_LIMIT_ERROR_2", resourceCulture);
            }
        }
        
        public static string PORTAL_LIMIT_ERROR_3 {
            get {
                return ResourceManager.GetString("PORTAL_LIMIT_ERROR_3", resourceCulture);
            }
        }
        
        public static string PORTAL_LIMIT_ERROR_4 {
            get {
                return ResourceManager.GetString("PORTAL_LIMIT_ERROR_4", resourceCulture);
            }
        }
        
        public static string PORTAL_LIMIT_IND_1 {
            get {
                return ResourceManager.GetString("PORTAL_LIMIT_IND_1", resourceCulture);
            }
        }
        
        public static string PORTAL_LIMIT_IND_2 {
            get {
                return ResourceManager.GetString("PORTAL_LIMIT_IND_2", resourceCulture);
            }
        }
        
        public static string PORTAL_MANAGER {
            get {
                return ResourceManager.GetString("PORTAL_MANAGER", resourceCulture);
            }
        }
        
        public static string PORTAL_POPULARITY {
            get {
                return ResourceManager.GetString("PORTAL_POPULARITY", resourceCulture);
            }
        }
        
        public static string PORTAL_SETTINGS {
            get {
                return ResourceManager.GetString("PORTAL_SETTINGS", resourceCulture);
            }
        }
        
        public static string PORTAL_WIDE_ACCESS_NAME {
            get {
                return ResourceManager.GetString("PORTAL_WIDE_ACCESS_NAME", resourceCulture);
            }
        }
        
        public static string PORTALS {
            get {
                return ResourceManager.GetString("PORTALS", resourceCulture);
            }
        }
        
        public static string PORTALS_EXCEED_LIMITS {
            get {
                return ResourceManager.GetString("PORTALS_EXCEED_LIMITS", resourceCulture);
            }
        }
        
        public static string PORTALSETTINGS_09 {
            get {
                return ResourceManager.GetString("PORTALSETTINGS_09", resourceCulture);
            }
        }
        
        public static string PORTFOLIO_MANAGER_MODE {
            get {
                return ResourceManager.GetString("PORTFOLIO_MANAGER_MODE", resourceCulture);
            }
        }
        
        public static string PORTFOLIO_MANAGER_OVERRIDES_MAESTRO {
            get {
                return ResourceManager.GetString("PORTFOLIO_MANAGER_OVERRIDES_MAESTRO", resourceCulture);
            }
        }
        
        public static string POSITION {
            get {
                return ResourceManager.GetString("POSITION", resourceCulture);
            }
        }
        
        public static string POSITIVE_NUMBER {
            get {
                return ResourceManager.GetString("POSITIVE_NUMBER", resourceCulture);
            }
        }
        
        public static string POSTAL_CODE {
            get {
                return ResourceManager.GetString("POSTAL_CODE", resourceCulture);
            }
        }
        
        public static string POSTPONED {
            get {
                return ResourceManager.GetString("POSTPONED", resourceCulture);
            }
        }
        
        public static string POUND {
            get {
                return ResourceManager.GetString("POUND", resourceCulture);
            }
        }
        
        public static string POWERED_BY_WELREVIO {
            get {
                return ResourceManager.GetString("POWERED_BY_WELREVIO", resourceCulture);
            }
        }
        
        public static string PRECISION {
            get {
                return ResourceManager.GetString("PRECISION", resourceCulture);
            }
        }
        
        public static string PREDEFINED_PERIOD {
            get {
                return ResourceManager.GetString("PREDEFINED_PERIOD", resourceCulture);
            }
        }
        
        public static string PREDICTED {
            get {
                return ResourceManager.GetString("PREDICTED", resourceCulture);
            }
        }
        
        public static string PREDICTED_CONSUMPTION {
            get {
                return ResourceManager.GetString("PREDICTED_CONSUMPTION", resourceCulture);
            }
        }
        
        public static string PREDICTED_RUNTIME {
            get {
                return ResourceManager.GetString("PREDICTED_RUNTIME", resourceCulture);
            }
        }
        
        public static string PREDICTION_YEAR {
            get {
                return ResourceManager.GetString("PREDICTION_YEAR", resourceCulture);
            }
        }
        
        public static string PREFERRED_CULTURE {
            get {
                return ResourceManager.GetString("PREFERRED_CULTURE", resourceCulture);
            }
        }
        
        public static string PREFERRED_LANGUAGE {
            get {
                return ResourceManager.GetString("PREFERRED_LANGUAGE", resourceCulture);
            }
        }
        
        public static string PREFERRED_TIMEZONE {
            get {
                return ResourceManager.GetString("PREFERRED_TIMEZONE", resourceCulture);
            }
        }
        
        public static string PREFIX {
            get {
                return ResourceManager.GetString("PREFIX", resourceCulture);
            }
        }
        
        public static string PREFIX_REMOTE_DEVICE_ID {
            get {
                return ResourceManager.GetString("PREFIX_REMOTE_DEVICE_ID", resourceCulture);
            }
        }
        
        public static string PREFIX_REMOTE_OBJECT_ID {
            get {
                return ResourceManager.GetString("PREFIX_REMOTE_OBJECT_ID", resourceCulture);
            }
        }
        
        public static string PREVIEW {
            get {
                return ResourceManager.GetString("PREVIEW", resourceCulture);
            }
        }
        
        public static string PREVIOUS {
            get {
                return ResourceManager.GetString("PREVIOUS", resourceCulture);
            }
        }
        
        public static string PREVIOUS_DAY {
            get {
                return ResourceManager.GetString("PREVIOUS_DAY", resourceCulture);
            }
        }
        
        public static string PREVIOUS_FRAME {
            get {
                return ResourceManager.GetString("PREVIOUS_FRAME", resourceCulture);
            }
        }
        
        public static string PREVIOUS_MONTH {
            get {
                return ResourceManager.GetString("PREVIOUS_MONTH", resourceCulture);
            }
        }
        
        public static string PREVIOUS_TIP {
            get {
                return ResourceManager.GetString("PREVIOUS_TIP", resourceCulture);
            }
        }
        
        public static string PREVIOUS_WEEK {
            get {
                return ResourceManager.GetString("PREVIOUS_WEEK", resourceCulture);
            }
        }
        
        public static string PREVIOUS_YEAR {
            get {
                return ResourceManager.GetString("PREVIOUS_YEAR", resourceCulture);
            }
        }
        
        public static string PREVIOUS_YEAR_ESTIMATION {
            get {
                return ResourceManager.GetString("PREVIOUS_YEAR_ESTIMATION", resourceCulture);
            }
        }
        
        public static string PRICE {
            get {
                return ResourceManager.GetString("PRICE", resourceCulture);
            }
        }
        
        public static string PRIMARY {
            get {
                return ResourceManager.GetString("PRIMARY", resourceCulture);
            }
        }
        
        public static string PRIMARY_ACCESS_GROUP {
            get {
                return ResourceManager.GetString("PRIMARY_ACCESS_GROUP", resourceCulture);
            }
        }
        
        public static string PRIMARY_MODULE_PACKAGES {
            get {
                return ResourceManager.GetString("PRIMARY_MODULE_PACKAGES", resourceCulture);
            }
        }
        
        public static string PRINT {
            get {
                return ResourceManager.GetString("PRINT", resourceCulture);
            }
        }
        
        public static string PRINT_PREVIEW {
            get {
                return ResourceManager.GetString("PRINT_PREVIEW", resourceCulture);
            }
        }
        
        public static string PRINTED_BY {
            get {
                return ResourceManager.GetString("PRINTED_BY", resourceCulture);
            }
        }
        
        public static string PROBLEM {
            get {
                return ResourceManager.GetString("PROBLEM", resourceCulture);
            }
        }
        
        public static string PROBLEM_DETAILS {
            get {
                return ResourceManager.GetString("PROBLEM_DETAILS", resourceCulture);
            }
        }
        
        public static string PROBLEM_TYPE {
            get {
                return ResourceManager.GetString("PROBLEM_TYPE", resourceCulture);
            }
        }
        
        public static string PROBLEM_WILL_BE_ADDRESSED_ASAP {
            get {
                return ResourceManager.GetString("PROBLEM_WILL_BE_ADDRESSED_ASAP", resourceCulture);
            }
        }
        
        public static string PROCEDURE {
            get {
                return ResourceManager.GetString("PROCEDURE", resourceCulture);
            }
        }
        
        public static string PROCESSING {
            get {
                return ResourceManager.GetString("PROCESSING", resourceCulture);
            }
        }
        
        public static string PROFILE {
            get {
                return ResourceManager.GetString("PROFILE", resourceCulture);
            }
        }
        
        public static string PROFILE_CHART {
            get {
                return ResourceManager.GetString("PROFILE_CHART", resourceCulture);
            }
        }
        
        public static string PROFILE_DIFFERENTIAL {
            get {
                return ResourceManager.GetString("PROFILE_DIFFERENTIAL", resourceCulture);
            }
        }
        
        public static string PROFILE_DIFFERENTIAL_DESCRIPTION {
            get {
                return ResourceManager.GetString("PROFILE_DIFFERENTIAL_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string PROFILE_LOW_VARIANCE {
            get {
                return ResourceManager.GetString("PROFILE_LOW_VARIANCE", resourceCulture);
            }
        }
        
        public static string PROFILE_LOW_VARIANCE_DESCRIPTION {
            get {
                return ResourceManager.GetString("PROFILE_LOW_VARIANCE_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string PROFILE_MANAGER {
            get {
                return ResourceManager.GetString("PROFILE_MANAGER", resourceCulture);
            }
        }
        
        public static string PROFILE_MANAGER_MSG01 {
            get {
                return ResourceManager.GetString("PROFILE_MANAGER_MSG01", resourceCulture);
            }
        }
        
        public static string PROFILE_REPORT {
            get {
                return ResourceManager.GetString("PROFILE_REPORT", resourceCulture);
            }
        }
        
        public static string PROFILE_REPORT_CLIENT_NO_DATA {
            get {
                return ResourceManager.GetString("PROFILE_REPORT_CLIENT_NO_DATA", resourceCulture);
            }
        }
        
        public static string PROFILE_REPORT_DESCRIPTION {
            get {
                return ResourceManager.GetString("PROFILE_REPORT_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string PROFILE_REPORT_GRAN_1_MIN {
            get {
                return ResourceManager.GetString("PROFILE_REPORT_GRAN_1_MIN", resourceCulture);
            }
        }
        
        public static string PROFILE_REPORT_GRAN_10_MIN {
            get {
                return ResourceManager.GetString("PROFILE_REPORT_GRAN_10_MIN", resourceCulture);
            }
        }
        
        public static string PROFILE_REPORT_GRAN_15_MIN {
            get {
                return ResourceManager.GetString("PROFILE_REPORT_GRAN_15_MIN", resourceCulture);
            }
        }
        
        public static string PROFILE_REPORT_GRAN_30_MIN {
            get {
                return ResourceManager.GetString("PROFILE_REPORT_GRAN_30_MIN", resourceCulture);
            }
        }
        
        public static string PROFILE_REPORT_GRAN_5_MIN {
            get {
                return ResourceManager.GetString("PROFILE_REPORT_GRAN_5_MIN", resourceCulture);
            }
        }
        
        public static string PROFILE_REPORT_GRAN_60_MIN {
            get {
                return ResourceManager.GetString("PROFILE_REPORT_GRAN_60_MIN", resourceCulture);
            }
        }
        
        public static string PROFILE_REPORT_INVALID_FILTER {
            get {
                return ResourceManager.GetString("PROFILE_REPORT_INVALID_FILTER", resourceCulture);
            }
        }
        
        public static string PROFILE_REPORT_VIEW_PROFILE {
            get {
                return ResourceManager.GetString("PROFILE_REPORT_VIEW_PROFILE", resourceCulture);
            }
        }
        
        public static string PROJECT {
            get {
                return ResourceManager.GetString("PROJECT", resourceCulture);
            }
        }
        
        public static string PROMPT {
            get {
                return ResourceManager.GetString("PROMPT", resourceCulture);
            }
        }
        
        public static string PROPANE {
            get {
                return ResourceManager.GetString("PROPANE", resourceCulture);
            }
        }
        
        public static string PROPERTIES {
            get {
                return ResourceManager.GetString("PROPERTIES", resourceCulture);
            }
        }
        
        public static string PROPERTIES_SYSTEM_REFERENCES {
            get {
                return ResourceManager.GetString("PROPERTIES_SYSTEM_REFERENCES", resourceCulture);
            }
        }
        
        public static string PROPERTIES_WITH_NO_VALUE {
            get {
                return ResourceManager.GetString("PROPERTIES_WITH_NO_VALUE", resourceCulture);
            }
        }
        
        public static string PROPERTY {
            get {
                return ResourceManager.GetString("PROPERTY", resourceCulture);
            }
        }
        
        public static string PROPERTY_AGE {
            get {
                return ResourceManager.GetString("PROPERTY_AGE", resourceCulture);
            }
        }
        
        public static string PROPERTY_BINDINGS {
            get {
                return ResourceManager.GetString("PROPERTY_BINDINGS", resourceCulture);
            }
        }
        
        public static string PROPERTY_BINDINGS_DESCRIPTION {
            get {
                return ResourceManager.GetString("PROPERTY_BINDINGS_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string PROPERTY_CLASSIFICATION {
            get {
                return ResourceManager.GetString("PROPERTY_CLASSIFICATION", resourceCulture);
            }
        }
        
        public static string PROPERTY_CONFIGURATION {
            get {
                return ResourceManager.GetString("PROPERTY_CONFIGURATION", resourceCulture);
            }
        }
        
        public static string PROPERTY_MANAGER {
            get {
                return ResourceManager.GetString("PROPERTY_MANAGER", resourceCulture);
            }
        }
        
        public static string PROPERTY_NAME {
            get {
                return ResourceManager.GetString("PROPERTY_NAME", resourceCulture);
            }
        }
        
        public static string PROPERTY_VALUE {
            get {
                return ResourceManager.GetString("PROPERTY_VALUE", resourceCulture);
            }
        }
        
        public static string PRORATE {
            get {
                return ResourceManager.GetString("PRORATE", resourceCulture);
            }
        }
        
        public static string PRORATED {
            get {
                return ResourceManager.GetString("PRORATED", resourceCulture);
            }
        }
        
        public static string PROXIMITY {
            get {
                return ResourceManager.GetString("PROXIMITY", resourceCulture);
            }
        }
        
        public static string PROXIMITY_UNIT {
            get {
                return ResourceManager.GetString("PROXIMITY_UNIT", resourceCulture);
            }
        }
        
        public static string PRTMAN_01 {
            get {
                return ResourceManager.GetString("PRTMAN_01", resourceCulture);
            }
        }
        
        public static string PSKEY_DESC_ACTIVE_LANGUAGES {
            get {
                return ResourceManager.GetString("PSKEY_DESC_ACTIVE_LANGUAGES", resourceCulture);
            }
        }
        
        public static string PSKEY_DESC_ACTIVE_TIMEZONES {
            get {
                return ResourceManager.GetString("PSKEY_DESC_ACTIVE_TIMEZONES", resourceCulture);
            }
        }
        
        public static string PSKEY_DESC_SITESETTINGS_BILLING_ADDRESS_CITY {
            get {
                return ResourceManager.GetString("PSKEY_DESC_SITESETTINGS_BILLING_ADDRESS_CITY", resourceCulture);
            }
        }
        
        public static string PSKEY_DESC_SITESETTINGS_BILLING_ADDRESS_COUNTRY {
            get {
                return ResourceManager.GetString("PSKEY_DESC_SITESETTINGS_BILLING_ADDRESS_COUNTRY", resourceCulture);
            }
        }
        
        public static string PSKEY_DESC_SITESETTINGS_BILLING_ADDRESS_NAME {
            get {
                return ResourceManager.GetString("PSKEY_DESC_SITESETTINGS_BILLING_ADDRESS_NAME", resourceCulture);
            }
        }
        
        public static string PSKEY_DESC_SITESETTINGS_BILLING_ADDRESS_PHONE {
            get {
                return ResourceManager.GetString("PSKEY_DESC_SITESETTINGS_BILLING_ADDRESS_PHONE", resourceCulture);
            }
        }
        
        public static string PSKEY_DESC_SITESETTINGS_BILLING_ADDRESS_POSTAL_CODE {
            get {
                return ResourceManager.GetString("PSKEY_DESC_SITESETTINGS_BILLING_ADDRESS_POSTAL_CODE", resourceCulture);
            }
        }
        
        public static string PSKEY_DESC_SITESETTINGS_BILLING_ADDRESS_STATE {
            get {
                return ResourceManager.GetString("PSKEY_DESC_SITESETTINGS_BILLING_ADDRESS_STATE", resourceCulture);
            }
        }
        
        public static string PSKEY_DESC_SITESETTINGS_BILLING_ADDRESS_STREET {
            get {
                return ResourceManager.GetString("PSKEY_DESC_SITESETTINGS_BILLING_ADDRESS_STREET", resourceCulture);
            }
        }
        
        public static string PSKEY_DESC_SITESETTINGS_DEFAULT_PROPERTIES {
            get {
                return ResourceManager.GetString("PSKEY_DESC_SITESETTINGS_DEFAULT_PROPERTIES", resourceCulture);
            }
        }
    }
}
