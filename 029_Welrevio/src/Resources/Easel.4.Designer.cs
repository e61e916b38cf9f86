namespace Resources {
    public partial class Easel {
        
        public static string ENERGY_STAR_METER {
            get {
                return ResourceManager.GetString("ENERGY_STAR_METER", resourceCulture);
            }
        }
        
        public static string ENERGY_STAR_SPACE {
            get {
                return ResourceManager.GetString("ENERGY_STAR_SPACE", resourceCulture);
            }
        }
        
        public static string ENERGY_TEAM {
            get {
                return ResourceManager.GetString("ENERGY_TEAM", resourceCulture);
            }
        }
        
        public static string ENERGY_TYPE {
            get {
                return ResourceManager.GetString("ENERGY_TYPE", resourceCulture);
            }
        }
        
        public static string ENERGY_UNIT {
            get {
                return ResourceManager.GetString("ENERGY_UNIT", resourceCulture);
            }
        }
        
        public static string ENGINEERING_UNITS {
            get {
                return ResourceManager.GetString("ENGINEERING_UNITS", resourceCulture);
            }
        }
        
        public static string ENTER_IP_ADDRESS {
            get {
                return ResourceManager.GetString("ENTER_IP_ADDRESS", resourceCulture);
            }
        }
        
        public static string ENTER_MESSAGE {
            get {
                return ResourceManager.GetString("ENTER_MESSAGE", resourceCulture);
            }
        }
        
        public static string ENTER_TASK {
            get {
                return ResourceManager.GetString("ENTER_TASK", resourceCulture);
            }
        }
        
        public static string ENTER_THE_CODE_SHOWN {
            get {
                return ResourceManager.GetString("ENTER_THE_CODE_SHOWN", resourceCulture);
            }
        }
        
        public static string ENTERPRISE {
            get {
                return ResourceManager.GetString("ENTERPRISE", resourceCulture);
            }
        }
        
        public static string ENTERPRISE_DATA_COLLECTION_RATES {
            get {
                return ResourceManager.GetString("ENTERPRISE_DATA_COLLECTION_RATES", resourceCulture);
            }
        }
        
        public static string ENTERPRISE_ONLY {
            get {
                return ResourceManager.GetString("ENTERPRISE_ONLY", resourceCulture);
            }
        }
        
        public static string ENTERPRISE_RATE {
            get {
                return ResourceManager.GetString("ENTERPRISE_RATE", resourceCulture);
            }
        }
        
        public static string ENTERPRISE_RECORD_RATE {
            get {
                return ResourceManager.GetString("ENTERPRISE_RECORD_RATE", resourceCulture);
            }
        }
        
        public static string ENTERPRISE_SAMPLE_RATE {
            get {
                return ResourceManager.GetString("ENTERPRISE_SAMPLE_RATE", resourceCulture);
            }
        }
        
        public static string ENTITIES {
            get {
                return ResourceManager.GetString("ENTITIES", resourceCulture);
            }
        }
        
        public static string ENTITY {
            get {
                return ResourceManager.GetString("ENTITY", resourceCulture);
            }
        }
        
        public static string ENTITY_GROUP {
            get {
                return ResourceManager.GetString("ENTITY_GROUP", resourceCulture);
            }
        }
        
        public static string ENTITY_GROUPS {
            get {
                return ResourceManager.GetString("ENTITY_GROUPS", resourceCulture);
            }
        }
        
        public static string ENTITY_TYPE {
            get {
                return ResourceManager.GetString("ENTITY_TYPE", resourceCulture);
            }
        }
        
        public static string ENTRIES {
            get {
                return ResourceManager.GetString("ENTRIES", resourceCulture);
            }
        }
        
        public static string ENUMERATION {
            get {
                return ResourceManager.GetString("ENUMERATION", resourceCulture);
            }
        }
        
        public static string ENVIRO_ATTRIBUTE_OWNED {
            get {
                return ResourceManager.GetString("ENVIRO_ATTRIBUTE_OWNED", resourceCulture);
            }
        }
        
        public static string ENVIRONMENT {
            get {
                return ResourceManager.GetString("ENVIRONMENT", resourceCulture);
            }
        }
        
        public static string EOP_ACTIVITY_REPORT {
            get {
                return ResourceManager.GetString("EOP_ACTIVITY_REPORT", resourceCulture);
            }
        }
        
        public static string EOP_ACTIVITY_REPORT_DESCRIPTION {
            get {
                return ResourceManager.GetString("EOP_ACTIVITY_REPORT_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string EOP_ADD_COMMENT {
            get {
                return ResourceManager.GetString("EOP_ADD_COMMENT", resourceCulture);
            }
        }
        
        public static string EOP_ADD_ISSUE {
            get {
                return ResourceManager.GetString("EOP_ADD_ISSUE", resourceCulture);
            }
        }
        
        public static string EOP_CLOSED_STATE {
            get {
                return ResourceManager.GetString("EOP_CLOSED_STATE", resourceCulture);
            }
        }
        
        public static string EOP_DEFAULT_STATE {
            get {
                return ResourceManager.GetString("EOP_DEFAULT_STATE", resourceCulture);
            }
        }
        
        public static string EOP_EDIT_ALL_ISSUE {
            get {
                return ResourceManager.GetString("EOP_EDIT_ALL_ISSUE", resourceCulture);
            }
        }
        
        public static string EOP_EDIT_ISSUE {
            get {
                return ResourceManager.GetString("EOP_EDIT_ISSUE", resourceCulture);
            }
        }
        
        public static string EOP_EDIT_ISSUE_STATE {
            get {
                return ResourceManager.GetString("EOP_EDIT_ISSUE_STATE", resourceCulture);
            }
        }
        
        public static string EOP_ISSUE_OVERVIEW_REPORT {
            get {
                return ResourceManager.GetString("EOP_ISSUE_OVERVIEW_REPORT", resourceCulture);
            }
        }
        
        public static string EOP_ISSUE_OVERVIEW_REPORT_DESCRIPTION {
            get {
                return ResourceManager.GetString("EOP_ISSUE_OVERVIEW_REPORT_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string EOP_MULTISITE_ISSUE_SUMMARY_REPORT {
            get {
                return ResourceManager.GetString("EOP_MULTISITE_ISSUE_SUMMARY_REPORT", resourceCulture);
            }
        }
        
        public static string EOP_MULTISITE_ISSUE_SUMMARY_REPORT_DESCRIPTION {
            get {
                return ResourceManager.GetString("EOP_MULTISITE_ISSUE_SUMMARY_REPORT_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string EOP_STATE {
            get {
                return ResourceManager.GetString("EOP_STATE", resourceCulture);
            }
        }
        
        public static string EOP_STATE_HISTORY {
            get {
                return ResourceManager.GetString("EOP_STATE_HISTORY", resourceCulture);
            }
        }
        
        public static string EOP_STATE_REQUIRES_COMMENT {
            get {
                return ResourceManager.GetString("EOP_STATE_REQUIRES_COMMENT", resourceCulture);
            }
        }
        
        public static string EQUAL {
            get {
                return ResourceManager.GetString("EQUAL", resourceCulture);
            }
        }
        
        public static string EQUALIZATION_SETPOINT {
            get {
                return ResourceManager.GetString("EQUALIZATION_SETPOINT", resourceCulture);
            }
        }
        
        public static string ERROR {
            get {
                return ResourceManager.GetString("ERROR", resourceCulture);
            }
        }
        
        public static string ERROR_CODES {
            get {
                return ResourceManager.GetString("ERROR_CODES", resourceCulture);
            }
        }
        
        public static string ERROR_FACTOR {
            get {
                return ResourceManager.GetString("ERROR_FACTOR", resourceCulture);
            }
        }
        
        public static string ERROR_LOG {
            get {
                return ResourceManager.GetString("ERROR_LOG", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE", resourceCulture);
            }
        }
        
        public static string ERROR_NUMBER {
            get {
                return ResourceManager.GetString("ERROR_NUMBER", resourceCulture);
            }
        }
        
        public static string ERROR_TYPE {
            get {
                return ResourceManager.GetString("ERROR_TYPE", resourceCulture);
            }
        }
        
        public static string ERRORLOG_01 {
            get {
                return ResourceManager.GetString("ERRORLOG_01", resourceCulture);
            }
        }
        
        public static string ERRORLOG_02 {
            get {
                return ResourceManager.GetString("ERRORLOG_02", resourceCulture);
            }
        }
        
        public static string ERRORLOG_03 {
            get {
                return ResourceManager.GetString("ERRORLOG_03", resourceCulture);
            }
        }
        
        public static string ESPID {
            get {
                return ResourceManager.GetString("ESPID", resourceCulture);
            }
        }
        
        public static string ESTAR_01 {
            get {
                return ResourceManager.GetString("ESTAR_01", resourceCulture);
            }
        }
        
        public static string ESTAR_02 {
            get {
                return ResourceManager.GetString("ESTAR_02", resourceCulture);
            }
        }
        
        public static string ESTAR_03 {
            get {
                return ResourceManager.GetString("ESTAR_03", resourceCulture);
            }
        }
        
        public static string ESTAR_04 {
            get {
                return ResourceManager.GetString("ESTAR_04", resourceCulture);
            }
        }
        
        public static string ESTAR_05 {
            get {
                return ResourceManager.GetString("ESTAR_05", resourceCulture);
            }
        }
        
        public static string ESTAR_06 {
            get {
                return ResourceManager.GetString("ESTAR_06", resourceCulture);
            }
        }
        
        public static string ESTAR_07 {
            get {
                return ResourceManager.GetString("ESTAR_07", resourceCulture);
            }
        }
        
        public static string ESTAR_08 {
            get {
                return ResourceManager.GetString("ESTAR_08", resourceCulture);
            }
        }
        
        public static string ESTAR_09 {
            get {
                return ResourceManager.GetString("ESTAR_09", resourceCulture);
            }
        }
        
        public static string ESTAR_10 {
            get {
                return ResourceManager.GetString("ESTAR_10", resourceCulture);
            }
        }
        
        public static string ESTAR_11 {
            get {
                return ResourceManager.GetString("ESTAR_11", resourceCulture);
            }
        }
        
        public static string ESTAR_12 {
            get {
                return ResourceManager.GetString("ESTAR_12", resourceCulture);
            }
        }
        
        public static string ESTAR_13 {
            get {
                return ResourceManager.GetString("ESTAR_13", resourceCulture);
            }
        }
        
        public static string ESTAR_14 {
            get {
                return ResourceManager.GetString("ESTAR_14", resourceCulture);
            }
        }
        
        public static string ESTAR_15 {
            get {
                return ResourceManager.GetString("ESTAR_15", resourceCulture);
            }
        }
        
        public static string ESTAR_16 {
            get {
                return ResourceManager.GetString("ESTAR_16", resourceCulture);
            }
        }
        
        public static string ESTAR_17 {
            get {
                return ResourceManager.GetString("ESTAR_17", resourceCulture);
            }
        }
        
        public static string ESTAR_18 {
            get {
                return ResourceManager.GetString("ESTAR_18", resourceCulture);
            }
        }
        
        public static string ESTAR_19 {
            get {
                return ResourceManager.GetString("ESTAR_19", resourceCulture);
            }
        }
        
        public static string ESTAR_20 {
            get {
                return ResourceManager.GetString("ESTAR_20", resourceCulture);
            }
        }
        
        public static string ESTAR_21 {
            get {
                return ResourceManager.GetString("ESTAR_21", resourceCulture);
            }
        }
        
        public static string ESTAR_22 {
            get {
                return ResourceManager.GetString("ESTAR_22", resourceCulture);
            }
        }
        
        public static string ESTAR_23 {
            get {
                return ResourceManager.GetString("ESTAR_23", resourceCulture);
            }
        }
        
        public static string ESTIMATED_GAINS {
            get {
                return ResourceManager.GetString("ESTIMATED_GAINS", resourceCulture);
            }
        }
        
        public static string ESTIMATED_GAINS_YEARLY {
            get {
                return ResourceManager.GetString("ESTIMATED_GAINS_YEARLY", resourceCulture);
            }
        }
        
        public static string ESTIMATED_LOSS {
            get {
                return ResourceManager.GetString("ESTIMATED_LOSS", resourceCulture);
            }
        }
        
        public static string ESTIMATED_LOSS_CUMULATIVE {
            get {
                return ResourceManager.GetString("ESTIMATED_LOSS_CUMULATIVE", resourceCulture);
            }
        }
        
        public static string ESTIMATED_SUMMER_MONTHLY_BILL {
            get {
                return ResourceManager.GetString("ESTIMATED_SUMMER_MONTHLY_BILL", resourceCulture);
            }
        }
        
        public static string ESTIMATED_WINTER_MONTHLY_BILL {
            get {
                return ResourceManager.GetString("ESTIMATED_WINTER_MONTHLY_BILL", resourceCulture);
            }
        }
        
        public static string ESTIMATED_YEARLY_GAINS {
            get {
                return ResourceManager.GetString("ESTIMATED_YEARLY_GAINS", resourceCulture);
            }
        }
        
        public static string ETHERNET {
            get {
                return ResourceManager.GetString("ETHERNET", resourceCulture);
            }
        }
        
        public static string EUROPE {
            get {
                return ResourceManager.GetString("EUROPE", resourceCulture);
            }
        }
        
        public static string EVALUATED {
            get {
                return ResourceManager.GetString("EVALUATED", resourceCulture);
            }
        }
        
        public static string EVENT {
            get {
                return ResourceManager.GetString("EVENT", resourceCulture);
            }
        }
        
        public static string EVENT_COUNTS {
            get {
                return ResourceManager.GetString("EVENT_COUNTS", resourceCulture);
            }
        }
        
        public static string EVENT_DETAILS {
            get {
                return ResourceManager.GetString("EVENT_DETAILS", resourceCulture);
            }
        }
        
        public static string EVENT_LOG {
            get {
                return ResourceManager.GetString("EVENT_LOG", resourceCulture);
            }
        }
        
        public static string EVENT_SUMMARY_COMMENT_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("EVENT_SUMMARY_COMMENT_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        public static string EVENT_TYPE {
            get {
                return ResourceManager.GetString("EVENT_TYPE", resourceCulture);
            }
        }
        
        public static string EVENT_TYPES {
            get {
                return ResourceManager.GetString("EVENT_TYPES", resourceCulture);
            }
        }
        
        public static string EVENT_VIEWER {
            get {
                return ResourceManager.GetString("EVENT_VIEWER", resourceCulture);
            }
        }
        
        public static string EVENTS_SUMMARY {
            get {
                return ResourceManager.GetString("EVENTS_SUMMARY", resourceCulture);
            }
        }
        
        public static string EVENTS_SUMMARY_AND_PROFILE_SETTINGS {
            get {
                return ResourceManager.GetString("EVENTS_SUMMARY_AND_PROFILE_SETTINGS", resourceCulture);
            }
        }
        
        public static string EVERY_MONTH {
            get {
                return ResourceManager.GetString("EVERY_MONTH", resourceCulture);
            }
        }
        
        public static string EVERYDAY_LOWERCASE {
            get {
                return ResourceManager.GetString("EVERYDAY_LOWERCASE", resourceCulture);
            }
        }
        
        public static string EVIDENCE_AGAINST_NORMALITY {
            get {
                return ResourceManager.GetString("EVIDENCE_AGAINST_NORMALITY", resourceCulture);
            }
        }
        
        public static string EVOLUTION {
            get {
                return ResourceManager.GetString("EVOLUTION", resourceCulture);
            }
        }
        
        public static string EVOLUTION_COMPARED_TO {
            get {
                return ResourceManager.GetString("EVOLUTION_COMPARED_TO", resourceCulture);
            }
        }
        
        public static string EXCEPT {
            get {
                return ResourceManager.GetString("EXCEPT", resourceCulture);
            }
        }
        
        public static string EXCEPTION_MODE {
            get {
                return ResourceManager.GetString("EXCEPTION_MODE", resourceCulture);
            }
        }
        
        public static string EXCESS_CONSUMPTION {
            get {
                return ResourceManager.GetString("EXCESS_CONSUMPTION", resourceCulture);
            }
        }
        
        public static string EXCESS_COST {
            get {
                return ResourceManager.GetString("EXCESS_COST", resourceCulture);
            }
        }
        
        public static string EXCHANGER {
            get {
                return ResourceManager.GetString("EXCHANGER", resourceCulture);
            }
        }
        
        public static string EXCLUDE {
            get {
                return ResourceManager.GetString("EXCLUDE", resourceCulture);
            }
        }
        
        public static string EXCLUDE_COMPLETE {
            get {
                return ResourceManager.GetString("EXCLUDE_COMPLETE", resourceCulture);
            }
        }
        
        public static string EXCLUDE_FULL_INTERPOLATIONS {
            get {
                return ResourceManager.GetString("EXCLUDE_FULL_INTERPOLATIONS", resourceCulture);
            }
        }
        
        public static string EXCLUDE_INACTIVE {
            get {
                return ResourceManager.GetString("EXCLUDE_INACTIVE", resourceCulture);
            }
        }
        
        public static string EXCLUDE_NULL_BUDGETED {
            get {
                return ResourceManager.GetString("EXCLUDE_NULL_BUDGETED", resourceCulture);
            }
        }
        
        public static string EXCLUDE_REFERENCES {
            get {
                return ResourceManager.GetString("EXCLUDE_REFERENCES", resourceCulture);
            }
        }
        
        public static string EXCLUDE_STATUS_CODE {
            get {
                return ResourceManager.GetString("EXCLUDE_STATUS_CODE", resourceCulture);
            }
        }
        
        public static string EXCLUDE_STATUS_ID {
            get {
                return ResourceManager.GetString("EXCLUDE_STATUS_ID", resourceCulture);
            }
        }
        
        public static string EXCLUDE_TYPES {
            get {
                return ResourceManager.GetString("EXCLUDE_TYPES", resourceCulture);
            }
        }
        
        public static string EXCLUDE_UNMATCHED {
            get {
                return ResourceManager.GetString("EXCLUDE_UNMATCHED", resourceCulture);
            }
        }
        
        public static string EXCLUDE_VALUE {
            get {
                return ResourceManager.GetString("EXCLUDE_VALUE", resourceCulture);
            }
        }
        
        public static string EXCLUDE_VALUES_ABOVE {
            get {
                return ResourceManager.GetString("EXCLUDE_VALUES_ABOVE", resourceCulture);
            }
        }
        
        public static string EXCLUDE_VALUES_BELOW {
            get {
                return ResourceManager.GetString("EXCLUDE_VALUES_BELOW", resourceCulture);
            }
        }
        
        public static string EXCLUDE_ZERO_BUDGETED {
            get {
                return ResourceManager.GetString("EXCLUDE_ZERO_BUDGETED", resourceCulture);
            }
        }
        
        public static string EXCLUDE_ZERO_TRENDING {
            get {
                return ResourceManager.GetString("EXCLUDE_ZERO_TRENDING", resourceCulture);
            }
        }
        
        public static string EXCLUDE_ZEROS {
            get {
                return ResourceManager.GetString("EXCLUDE_ZEROS", resourceCulture);
            }
        }
        
        public static string EXCLUDED {
            get {
                return ResourceManager.GetString("EXCLUDED", resourceCulture);
            }
        }
        
        public static string EXECUTE {
            get {
                return ResourceManager.GetString("EXECUTE", resourceCulture);
            }
        }
        
        public static string EXECUTE_ADVANCED_SEARCH {
            get {
                return ResourceManager.GetString("EXECUTE_ADVANCED_SEARCH", resourceCulture);
            }
        }
        
        public static string EXECUTE_AS {
            get {
                return ResourceManager.GetString("EXECUTE_AS", resourceCulture);
            }
        }
        
        public static string EXECUTE_BUILDER_SEARCH {
            get {
                return ResourceManager.GetString("EXECUTE_BUILDER_SEARCH", resourceCulture);
            }
        }
        
        public static string EXECUTE_QUICK_SEARCH {
            get {
                return ResourceManager.GetString("EXECUTE_QUICK_SEARCH", resourceCulture);
            }
        }
        
        public static string EXECUTE_SAVED_REPORT {
            get {
                return ResourceManager.GetString("EXECUTE_SAVED_REPORT", resourceCulture);
            }
        }
        
        public static string EXECUTE_SAVED_SEARCH {
            get {
                return ResourceManager.GetString("EXECUTE_SAVED_SEARCH", resourceCulture);
            }
        }
        
        public static string EXECUTE_SELECTED_REPORT {
            get {
                return ResourceManager.GetString("EXECUTE_SELECTED_REPORT", resourceCulture);
            }
        }
        
        public static string EXECUTED {
            get {
                return ResourceManager.GetString("EXECUTED", resourceCulture);
            }
        }
        
        public static string EXECUTION_ACCOUNT {
            get {
                return ResourceManager.GetString("EXECUTION_ACCOUNT", resourceCulture);
            }
        }
        
        public static string EXECUTIVE_ENERGY_REPORT {
            get {
                return ResourceManager.GetString("EXECUTIVE_ENERGY_REPORT", resourceCulture);
            }
        }
        
        public static string EXECUTIVE_ENERGY_REPORT_DESCRIPTION {
            get {
                return ResourceManager.GetString("EXECUTIVE_ENERGY_REPORT_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string EXECUTIVE_OVERVIEW {
            get {
                return ResourceManager.GetString("EXECUTIVE_OVERVIEW", resourceCulture);
            }
        }
        
        public static string EXECUTIVE_OVERVIEW_MSG01 {
            get {
                return ResourceManager.GetString("EXECUTIVE_OVERVIEW_MSG01", resourceCulture);
            }
        }
        
        public static string EXHAUST_FAN {
            get {
                return ResourceManager.GetString("EXHAUST_FAN", resourceCulture);
            }
        }
        
        public static string EXHAUST_FAN_DRAW_KW {
            get {
                return ResourceManager.GetString("EXHAUST_FAN_DRAW_KW", resourceCulture);
            }
        }
        
        public static string EXHAUST_FAN_EFFICIENCY {
            get {
                return ResourceManager.GetString("EXHAUST_FAN_EFFICIENCY", resourceCulture);
            }
        }
        
        public static string EXHAUST_FAN_EFFICIENCY_COMPOSITE {
            get {
                return ResourceManager.GetString("EXHAUST_FAN_EFFICIENCY_COMPOSITE", resourceCulture);
            }
        }
        
        public static string EXHAUST_FAN_ID {
            get {
                return ResourceManager.GetString("EXHAUST_FAN_ID", resourceCulture);
            }
        }
        
        public static string EXISTING_ACTIONS {
            get {
                return ResourceManager.GetString("EXISTING_ACTIONS", resourceCulture);
            }
        }
        
        public static string EXISTING_DEFINITIONS {
            get {
                return ResourceManager.GetString("EXISTING_DEFINITIONS", resourceCulture);
            }
        }
        
        public static string EXISTING_IMPORT_DATA {
            get {
                return ResourceManager.GetString("EXISTING_IMPORT_DATA", resourceCulture);
            }
        }
        
        public static string EXISTING_ITEM_REQUIRED {
            get {
                return ResourceManager.GetString("EXISTING_ITEM_REQUIRED", resourceCulture);
            }
        }
        
        public static string EXISTING_MEMBERS {
            get {
                return ResourceManager.GetString("EXISTING_MEMBERS", resourceCulture);
            }
        }
        
        public static string EXISTING_TAGS {
            get {
                return ResourceManager.GetString("EXISTING_TAGS", resourceCulture);
            }
        }
        
        public static string EXPAND {
            get {
                return ResourceManager.GetString("EXPAND", resourceCulture);
            }
        }
        
        public static string EXPAND_MOVING {
            get {
                return ResourceManager.GetString("EXPAND_MOVING", resourceCulture);
            }
        }
        
        public static string EXPAND_OBJECT_MODEL_TREE_ON_LOAD {
            get {
                return ResourceManager.GetString("EXPAND_OBJECT_MODEL_TREE_ON_LOAD", resourceCulture);
            }
        }
        
        public static string EXPANDABLE {
            get {
                return ResourceManager.GetString("EXPANDABLE", resourceCulture);
            }
        }
        
        public static string EXPECTED_TYPE {
            get {
                return ResourceManager.GetString("EXPECTED_TYPE", resourceCulture);
            }
        }
        
        public static string EXPIRATION_DATE {
            get {
                return ResourceManager.GetString("EXPIRATION_DATE", resourceCulture);
            }
        }
        
        public static string EXPIRE_DATE {
            get {
                return ResourceManager.GetString("EXPIRE_DATE", resourceCulture);
            }
        }
        
        public static string EXPLICIT {
            get {
                return ResourceManager.GetString("EXPLICIT", resourceCulture);
            }
        }
        
        public static string EXPORT {
            get {
                return ResourceManager.GetString("EXPORT", resourceCulture);
            }
        }
        
        public static string EXPORT_01 {
            get {
                return ResourceManager.GetString("EXPORT_01", resourceCulture);
            }
        }
        
        public static string EXPORT_02 {
            get {
                return ResourceManager.GetString("EXPORT_02", resourceCulture);
            }
        }
        
        public static string EXPORT_RESULTS {
            get {
                return ResourceManager.GetString("EXPORT_RESULTS", resourceCulture);
            }
        }
        
        public static string EXPORT_TO_CSV {
            get {
                return ResourceManager.GetString("EXPORT_TO_CSV", resourceCulture);
            }
        }
        
        public static string EXPORT_TO_JPG {
            get {
                return ResourceManager.GetString("EXPORT_TO_JPG", resourceCulture);
            }
        }
        
        public static string EXPORT_TO_PDF {
            get {
                return ResourceManager.GetString("EXPORT_TO_PDF", resourceCulture);
            }
        }
        
        public static string EXPORT_TO_SIMPLE_TEXT {
            get {
                return ResourceManager.GetString("EXPORT_TO_SIMPLE_TEXT", resourceCulture);
            }
        }
        
        public static string EXPORT_TO_TXT {
            get {
                return ResourceManager.GetString("EXPORT_TO_TXT", resourceCulture);
            }
        }
        
        public static string EXPORT_TO_XLS {
            get {
                return ResourceManager.GetString("EXPORT_TO_XLS", resourceCulture);
            }
        }
        
        public static string EXPORT_TO_XML {
            get {
                return ResourceManager.GetString("EXPORT_TO_XML", resourceCulture);
            }
        }
        
        public static string EXPRESSION {
            get {
                return ResourceManager.GetString("EXPRESSION", resourceCulture);
            }
        }
        
        public static string EXPRESSION_WIZARD {
            get {
                return ResourceManager.GetString("EXPRESSION_WIZARD", resourceCulture);
            }
        }
        
        public static string EXTENDED_PROPERTY {
            get {
                return ResourceManager.GetString("EXTENDED_PROPERTY", resourceCulture);
            }
        }
        
        public static string EXTERIOR_ENTRANCE {
            get {
                return ResourceManager.GetString("EXTERIOR_ENTRANCE", resourceCulture);
            }
        }
        
        public static string EXTERNAL_ERROR_LOG {
            get {
                return ResourceManager.GetString("EXTERNAL_ERROR_LOG", resourceCulture);
            }
        }
        
        public static string EXTERNAL_ERROR_LOG_REPORT {
            get {
                return ResourceManager.GetString("EXTERNAL_ERROR_LOG_REPORT", resourceCulture);
            }
        }
        
        public static string EXTERNAL_ERROR_LOG_REPORT_DESCRIPTION {
            get {
                return ResourceManager.GetString("EXTERNAL_ERROR_LOG_REPORT_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string EXTERNAL_URL {
            get {
                return ResourceManager.GetString("EXTERNAL_URL", resourceCulture);
            }
        }
        
        public static string EXTERNAL_URL_DESCRIPTION {
            get {
                return ResourceManager.GetString("EXTERNAL_URL_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string EXTRA_RATE {
            get {
                return ResourceManager.GetString("EXTRA_RATE", resourceCulture);
            }
        }
        
        public static string FACILITY {
            get {
                return ResourceManager.GetString("FACILITY", resourceCulture);
            }
        }
        
        public static string FACILITY_BASE {
            get {
                return ResourceManager.GetString("FACILITY_BASE", resourceCulture);
            }
        }
        
        public static string FACILITY_BASE_DRAW_KW {
            get {
                return ResourceManager.GetString("FACILITY_BASE_DRAW_KW", resourceCulture);
            }
        }
        
        public static string FACILITY_BASE_DRAW_TIMESTAMP {
            get {
                return ResourceManager.GetString("FACILITY_BASE_DRAW_TIMESTAMP", resourceCulture);
            }
        }
        
        public static string FACILITY_CONFIGURATION {
            get {
                return ResourceManager.GetString("FACILITY_CONFIGURATION", resourceCulture);
            }
        }
        
        public static string FACILITY_OBJECT_TYPE {
            get {
                return ResourceManager.GetString("FACILITY_OBJECT_TYPE", resourceCulture);
            }
        }
        
        public static string FACTOR {
            get {
                return ResourceManager.GetString("FACTOR", resourceCulture);
            }
        }
        
        public static string FAHRENHEIT {
            get {
                return ResourceManager.GetString("FAHRENHEIT", resourceCulture);
            }
        }
        
        public static string FAIL_RETRIEVE_ALARM_FILTER {
            get {
                return ResourceManager.GetString("FAIL_RETRIEVE_ALARM_FILTER", resourceCulture);
            }
        }
        
        public static string FAILED {
            get {
                return ResourceManager.GetString("FAILED", resourceCulture);
            }
        }
        
        public static string FALSE {
            get {
                return ResourceManager.GetString("FALSE", resourceCulture);
            }
        }
        
        public static string FAMILIES {
            get {
                return ResourceManager.GetString("FAMILIES", resourceCulture);
            }
        }
        
        public static string FAMILY {
            get {
                return ResourceManager.GetString("FAMILY", resourceCulture);
            }
        }
        
        public static string FAMILY_RANGE {
            get {
                return ResourceManager.GetString("FAMILY_RANGE", resourceCulture);
            }
        }
        
        public static string FAN_RUNTIME {
            get {
                return ResourceManager.GetString("FAN_RUNTIME", resourceCulture);
            }
        }
        
        public static string FAQ {
            get {
                return ResourceManager.GetString("FAQ", resourceCulture);
            }
        }
        
        public static string FAST_RENDERING {
            get {
                return ResourceManager.GetString("FAST_RENDERING", resourceCulture);
            }
        }
        
        public static string FAVORITE_TYPE {
            get {
                return ResourceManager.GetString("FAVORITE_TYPE", resourceCulture);
            }
        }
        
        public static string FAVORITES {
            get {
                return ResourceManager.GetString("FAVORITES", resourceCulture);
            }
        }
        
        public static string FAVORITES_ONLY {
            get {
                return ResourceManager.GetString("FAVORITES_ONLY", resourceCulture);
            }
        }
        
        public static string FEATURE_ERROR_REFER_TO_HELP {
            get {
                return ResourceManager.GetString("FEATURE_ERROR_REFER_TO_HELP", resourceCulture);
            }
        }
        
        public static string FEATURE_EXPERIENCED_UNEXPECTED_ERROR {
            get {
                return ResourceManager.GetString("FEATURE_EXPERIENCED_UNEXPECTED_ERROR", resourceCulture);
            }
        }
        
        public static string FEATURE_USAGE {
            get {
                return ResourceManager.GetString("FEATURE_USAGE", resourceCulture);
            }
        }
        
        public static string FEATURE_USAGE_01 {
            get {
                return ResourceManager.GetString("FEATURE_USAGE_01", resourceCulture);
            }
        }
        
        public static string FEATURE_USAGE_REPORT {
            get {
                return ResourceManager.GetString("FEATURE_USAGE_REPORT", resourceCulture);
            }
        }
        
        public static string FEATURE_USAGE_REPORT_DESCRIPTION {
            get {
                return ResourceManager.GetString("FEATURE_USAGE_REPORT_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string FEBRUARY {
            get {
                return ResourceManager.GetString("FEBRUARY", resourceCulture);
            }
        }
        
        public static string FEBRUARY_ABBR {
            get {
                return ResourceManager.GetString("FEBRUARY_ABBR", resourceCulture);
            }
        }
        
        public static string FIELD {
            get {
                return ResourceManager.GetString("FIELD", resourceCulture);
            }
        }
        
        public static string FIELD_ATTRIBUTES {
            get {
                return ResourceManager.GetString("FIELD_ATTRIBUTES", resourceCulture);
            }
        }
    }
}
