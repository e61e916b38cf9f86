namespace Resources {
    public partial class Easel {
        
        public static string CLEARANCE_LEVELS {
            get {
                return ResourceManager.GetString("CLEARANCE_LEVELS", resourceCulture);
            }
        }
        
        public static string CLICK_HOME_TO_RETURN {
            get {
                return ResourceManager.GetString("CLICK_HOME_TO_RETURN", resourceCulture);
            }
        }
        
        public static string CLICK_LOGIN_TO_RETURN {
            get {
                return ResourceManager.GetString("CLICK_LOGIN_TO_RETURN", resourceCulture);
            }
        }
        
        public static string CLICK_TO_CONFIGURE {
            get {
                return ResourceManager.GetString("CLICK_TO_CONFIGURE", resourceCulture);
            }
        }
        
        public static string CLICK_TO_CONFIGURE_DROP_TO_ADD {
            get {
                return ResourceManager.GetString("CLICK_TO_CONFIGURE_DROP_TO_ADD", resourceCulture);
            }
        }
        
        public static string CLOCK_SYNC_OFFSET {
            get {
                return ResourceManager.GetString("CLOCK_SYNC_OFFSET", resourceCulture);
            }
        }
        
        public static string CLOCK_SYNC_RATE {
            get {
                return ResourceManager.GetString("CLOCK_SYNC_RATE", resourceCulture);
            }
        }
        
        public static string CLONE {
            get {
                return ResourceManager.GetString("CLONE", resourceCulture);
            }
        }
        
        public static string CLONE_01 {
            get {
                return ResourceManager.GetString("CLONE_01", resourceCulture);
            }
        }
        
        public static string CLONE_02 {
            get {
                return ResourceManager.GetString("CLONE_02", resourceCulture);
            }
        }
        
        public static string CLONE_ALARMS {
            get {
                return ResourceManager.GetString("CLONE_ALARMS", resourceCulture);
            }
        }
        
        public static string CLONE_DATA_POINTS {
            get {
                return ResourceManager.GetString("CLONE_DATA_POINTS", resourceCulture);
            }
        }
        
        public static string CLONE_FIELD_VALUES {
            get {
                return ResourceManager.GetString("CLONE_FIELD_VALUES", resourceCulture);
            }
        }
        
        public static string CLONE_PREFIX {
            get {
                return ResourceManager.GetString("CLONE_PREFIX", resourceCulture);
            }
        }
        
        public static string CLONE_REFERENCES {
            get {
                return ResourceManager.GetString("CLONE_REFERENCES", resourceCulture);
            }
        }
        
        public static string CLONE_REMOTE_BINDINGS {
            get {
                return ResourceManager.GetString("CLONE_REMOTE_BINDINGS", resourceCulture);
            }
        }
        
        public static string CLONE_RESULT {
            get {
                return ResourceManager.GetString("CLONE_RESULT", resourceCulture);
            }
        }
        
        public static string CLONE_TAGS {
            get {
                return ResourceManager.GetString("CLONE_TAGS", resourceCulture);
            }
        }
        
        public static string CLONE_TYPE {
            get {
                return ResourceManager.GetString("CLONE_TYPE", resourceCulture);
            }
        }
        
        public static string CLONING_ON_REFERENCE {
            get {
                return ResourceManager.GetString("CLONING_ON_REFERENCE", resourceCulture);
            }
        }
        
        public static string CLOSE {
            get {
                return ResourceManager.GetString("CLOSE", resourceCulture);
            }
        }
        
        public static string CLOSE_ALL_BUT_THIS {
            get {
                return ResourceManager.GetString("CLOSE_ALL_BUT_THIS", resourceCulture);
            }
        }
        
        public static string CLOSE_DATE {
            get {
                return ResourceManager.GetString("CLOSE_DATE", resourceCulture);
            }
        }
        
        public static string CLOSED {
            get {
                return ResourceManager.GetString("CLOSED", resourceCulture);
            }
        }
        
        public static string CLOSED_STATES {
            get {
                return ResourceManager.GetString("CLOSED_STATES", resourceCulture);
            }
        }
        
        public static string CLUSTER {
            get {
                return ResourceManager.GetString("CLUSTER", resourceCulture);
            }
        }
        
        public static string CMTOD {
            get {
                return ResourceManager.GetString("CMTOD", resourceCulture);
            }
        }
        
        public static string CNTCP_01 {
            get {
                return ResourceManager.GetString("CNTCP_01", resourceCulture);
            }
        }
        
        public static string CNTCP_03 {
            get {
                return ResourceManager.GetString("CNTCP_03", resourceCulture);
            }
        }
        
        public static string CNTCP_04 {
            get {
                return ResourceManager.GetString("CNTCP_04", resourceCulture);
            }
        }
        
        public static string CNTCP_05 {
            get {
                return ResourceManager.GetString("CNTCP_05", resourceCulture);
            }
        }
        
        public static string CO2_EMISSION_FACTORS {
            get {
                return ResourceManager.GetString("CO2_EMISSION_FACTORS", resourceCulture);
            }
        }
        
        public static string CO2_EMISSIONS {
            get {
                return ResourceManager.GetString("CO2_EMISSIONS", resourceCulture);
            }
        }
        
        public static string COAL_ANTHRACITE {
            get {
                return ResourceManager.GetString("COAL_ANTHRACITE", resourceCulture);
            }
        }
        
        public static string COAL_BITUMINOUS {
            get {
                return ResourceManager.GetString("COAL_BITUMINOUS", resourceCulture);
            }
        }
        
        public static string CODE {
            get {
                return ResourceManager.GetString("CODE", resourceCulture);
            }
        }
        
        public static string CODE_UC {
            get {
                return ResourceManager.GetString("CODE_UC", resourceCulture);
            }
        }
        
        public static string COKE {
            get {
                return ResourceManager.GetString("COKE", resourceCulture);
            }
        }
        
        public static string COLD_CONSUMPTION {
            get {
                return ResourceManager.GetString("COLD_CONSUMPTION", resourceCulture);
            }
        }
        
        public static string COLLAPSE {
            get {
                return ResourceManager.GetString("COLLAPSE", resourceCulture);
            }
        }
        
        public static string COLLECTION {
            get {
                return ResourceManager.GetString("COLLECTION", resourceCulture);
            }
        }
        
        public static string COLLECTION_AGGREGATE {
            get {
                return ResourceManager.GetString("COLLECTION_AGGREGATE", resourceCulture);
            }
        }
        
        public static string COLOR {
            get {
                return ResourceManager.GetString("COLOR", resourceCulture);
            }
        }
        
        public static string COLOR_CODES {
            get {
                return ResourceManager.GetString("COLOR_CODES", resourceCulture);
            }
        }
        
        public static string COLOR_SCHEME {
            get {
                return ResourceManager.GetString("COLOR_SCHEME", resourceCulture);
            }
        }
        
        public static string COLORS {
            get {
                return ResourceManager.GetString("COLORS", resourceCulture);
            }
        }
        
        public static string COLUMN {
            get {
                return ResourceManager.GetString("COLUMN", resourceCulture);
            }
        }
        
        public static string COLUMN_ALIGN {
            get {
                return ResourceManager.GetString("COLUMN_ALIGN", resourceCulture);
            }
        }
        
        public static string COLUMN_CHOOSER {
            get {
                return ResourceManager.GetString("COLUMN_CHOOSER", resourceCulture);
            }
        }
        
        public static string COLUMN_LAYOUTS {
            get {
                return ResourceManager.GetString("COLUMN_LAYOUTS", resourceCulture);
            }
        }
        
        public static string COLUMN_NAME {
            get {
                return ResourceManager.GetString("COLUMN_NAME", resourceCulture);
            }
        }
        
        public static string COLUMN_SELECTOR {
            get {
                return ResourceManager.GetString("COLUMN_SELECTOR", resourceCulture);
            }
        }
        
        public static string COLUMNS {
            get {
                return ResourceManager.GetString("COLUMNS", resourceCulture);
            }
        }
        
        public static string COLUMNS_LIST {
            get {
                return ResourceManager.GetString("COLUMNS_LIST", resourceCulture);
            }
        }
        
        public static string COM_01 {
            get {
                return ResourceManager.GetString("COM_01", resourceCulture);
            }
        }
        
        public static string COM_PORT_NAME {
            get {
                return ResourceManager.GetString("COM_PORT_NAME", resourceCulture);
            }
        }
        
        public static string COM2_CONFIGURATION {
            get {
                return ResourceManager.GetString("COM2_CONFIGURATION", resourceCulture);
            }
        }
        
        public static string COM2_SERVER_PROPERTIES {
            get {
                return ResourceManager.GetString("COM2_SERVER_PROPERTIES", resourceCulture);
            }
        }
        
        public static string COM2_SERVERS {
            get {
                return ResourceManager.GetString("COM2_SERVERS", resourceCulture);
            }
        }
        
        public static string COMM_CHANNEL {
            get {
                return ResourceManager.GetString("COMM_CHANNEL", resourceCulture);
            }
        }
        
        public static string COMM_CHANNEL_DEFINITION {
            get {
                return ResourceManager.GetString("COMM_CHANNEL_DEFINITION", resourceCulture);
            }
        }
        
        public static string COMM_SERVER {
            get {
                return ResourceManager.GetString("COMM_SERVER", resourceCulture);
            }
        }
        
        public static string COMMAND {
            get {
                return ResourceManager.GetString("COMMAND", resourceCulture);
            }
        }
        
        public static string COMMENT {
            get {
                return ResourceManager.GetString("COMMENT", resourceCulture);
            }
        }
        
        public static string COMMENTS {
            get {
                return ResourceManager.GetString("COMMENTS", resourceCulture);
            }
        }
        
        public static string COMMIT_FAILED {
            get {
                return ResourceManager.GetString("COMMIT_FAILED", resourceCulture);
            }
        }
        
        public static string COMMODITIES {
            get {
                return ResourceManager.GetString("COMMODITIES", resourceCulture);
            }
        }
        
        public static string COMMODITY {
            get {
                return ResourceManager.GetString("COMMODITY", resourceCulture);
            }
        }
        
        public static string COMMODITY_USAGE_DAILY_TREND {
            get {
                return ResourceManager.GetString("COMMODITY_USAGE_DAILY_TREND", resourceCulture);
            }
        }
        
        public static string COMMON_TAGS {
            get {
                return ResourceManager.GetString("COMMON_TAGS", resourceCulture);
            }
        }
        
        public static string COMMUNITY_NAME {
            get {
                return ResourceManager.GetString("COMMUNITY_NAME", resourceCulture);
            }
        }
        
        public static string COMPARATIVE_BILL {
            get {
                return ResourceManager.GetString("COMPARATIVE_BILL", resourceCulture);
            }
        }
        
        public static string COMPARATIVE_BILL_REPORT {
            get {
                return ResourceManager.GetString("COMPARATIVE_BILL_REPORT", resourceCulture);
            }
        }
        
        public static string COMPARATIVE_BILL_REPORT_DESCRIPTION {
            get {
                return ResourceManager.GetString("COMPARATIVE_BILL_REPORT_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string COMPARATIVE_BILL_REPORT_MSG01 {
            get {
                return ResourceManager.GetString("COMPARATIVE_BILL_REPORT_MSG01", resourceCulture);
            }
        }
        
        public static string COMPARATIVE_BILL_REPORT_MSG02 {
            get {
                return ResourceManager.GetString("COMPARATIVE_BILL_REPORT_MSG02", resourceCulture);
            }
        }
        
        public static string COMPARATIVE_BILL_REPORT_MSG03 {
            get {
                return ResourceManager.GetString("COMPARATIVE_BILL_REPORT_MSG03", resourceCulture);
            }
        }
        
        public static string COMPARATIVE_BILL_REPORT_MSG04 {
            get {
                return ResourceManager.GetString("COMPARATIVE_BILL_REPORT_MSG04", resourceCulture);
            }
        }
        
        public static string COMPARATIVE_BILL_REPORT_MSG05 {
            get {
                return ResourceManager.GetString("COMPARATIVE_BILL_REPORT_MSG05", resourceCulture);
            }
        }
        
        public static string COMPARISON_END_DATE {
            get {
                return ResourceManager.GetString("COMPARISON_END_DATE", resourceCulture);
            }
        }
        
        public static string COMPARISON_PERIOD {
            get {
                return ResourceManager.GetString("COMPARISON_PERIOD", resourceCulture);
            }
        }
        
        public static string COMPARISON_START_DATE {
            get {
                return ResourceManager.GetString("COMPARISON_START_DATE", resourceCulture);
            }
        }
        
        public static string COMPARISON_VALUE {
            get {
                return ResourceManager.GetString("COMPARISON_VALUE", resourceCulture);
            }
        }
        
        public static string COMPILATION_ERROR {
            get {
                return ResourceManager.GetString("COMPILATION_ERROR", resourceCulture);
            }
        }
        
        public static string COMPILATION_SUCCESSFUL {
            get {
                return ResourceManager.GetString("COMPILATION_SUCCESSFUL", resourceCulture);
            }
        }
        
        public static string COMPLETE {
            get {
                return ResourceManager.GetString("COMPLETE", resourceCulture);
            }
        }
        
        public static string COMPLETED {
            get {
                return ResourceManager.GetString("COMPLETED", resourceCulture);
            }
        }
        
        public static string COMPLETION_COST {
            get {
                return ResourceManager.GetString("COMPLETION_COST", resourceCulture);
            }
        }
        
        public static string COMPLETION_DATE {
            get {
                return ResourceManager.GetString("COMPLETION_DATE", resourceCulture);
            }
        }
        
        public static string COMPLETION_DIFF {
            get {
                return ResourceManager.GetString("COMPLETION_DIFF", resourceCulture);
            }
        }
        
        public static string COMPLETION_TIME {
            get {
                return ResourceManager.GetString("COMPLETION_TIME", resourceCulture);
            }
        }
        
        public static string COMPLETION_TIME_MINUTES {
            get {
                return ResourceManager.GetString("COMPLETION_TIME_MINUTES", resourceCulture);
            }
        }
        
        public static string COMPONENT {
            get {
                return ResourceManager.GetString("COMPONENT", resourceCulture);
            }
        }
        
        public static string COMPONENT_BILLS {
            get {
                return ResourceManager.GetString("COMPONENT_BILLS", resourceCulture);
            }
        }
        
        public static string COMPONENTS {
            get {
                return ResourceManager.GetString("COMPONENTS", resourceCulture);
            }
        }
        
        public static string COMPOUND_CONSTANT_1 {
            get {
                return ResourceManager.GetString("COMPOUND_CONSTANT_1", resourceCulture);
            }
        }
        
        public static string COMPOUND_CONSTANT_2 {
            get {
                return ResourceManager.GetString("COMPOUND_CONSTANT_2", resourceCulture);
            }
        }
        
        public static string COMPOUND_DATAPOINT_1 {
            get {
                return ResourceManager.GetString("COMPOUND_DATAPOINT_1", resourceCulture);
            }
        }
        
        public static string COMPOUND_DATAPOINT_2 {
            get {
                return ResourceManager.GetString("COMPOUND_DATAPOINT_2", resourceCulture);
            }
        }
        
        public static string COMPRESSOR {
            get {
                return ResourceManager.GetString("COMPRESSOR", resourceCulture);
            }
        }
        
        public static string COMPRESSOR_DRAW_KW {
            get {
                return ResourceManager.GetString("COMPRESSOR_DRAW_KW", resourceCulture);
            }
        }
        
        public static string COMPRESSOR_ID {
            get {
                return ResourceManager.GetString("COMPRESSOR_ID", resourceCulture);
            }
        }
        
        public static string COMPRESSORS {
            get {
                return ResourceManager.GetString("COMPRESSORS", resourceCulture);
            }
        }
        
        public static string COMPUTED_DATA {
            get {
                return ResourceManager.GetString("COMPUTED_DATA", resourceCulture);
            }
        }
        
        public static string COMPUTER_DATA_CENTER {
            get {
                return ResourceManager.GetString("COMPUTER_DATA_CENTER", resourceCulture);
            }
        }
        
        public static string COMPUTER_LAB {
            get {
                return ResourceManager.GetString("COMPUTER_LAB", resourceCulture);
            }
        }
        
        public static string CONDITION {
            get {
                return ResourceManager.GetString("CONDITION", resourceCulture);
            }
        }
        
        public static string CONDITIONAL {
            get {
                return ResourceManager.GetString("CONDITIONAL", resourceCulture);
            }
        }
        
        public static string CONDITIONS {
            get {
                return ResourceManager.GetString("CONDITIONS", resourceCulture);
            }
        }
        
        public static string CONFIGURATION {
            get {
                return ResourceManager.GetString("CONFIGURATION", resourceCulture);
            }
        }
        
        public static string CONFIGURE {
            get {
                return ResourceManager.GetString("CONFIGURE", resourceCulture);
            }
        }
        
        public static string CONFIGURE_CONTEXT {
            get {
                return ResourceManager.GetString("CONFIGURE_CONTEXT", resourceCulture);
            }
        }
        
        public static string CONFIGURE_FOR_INSTANCE {
            get {
                return ResourceManager.GetString("CONFIGURE_FOR_INSTANCE", resourceCulture);
            }
        }
        
        public static string CONFIGURE_GADGET {
            get {
                return ResourceManager.GetString("CONFIGURE_GADGET", resourceCulture);
            }
        }
        
        public static string CONFIGURE_GADGET_LINKING {
            get {
                return ResourceManager.GetString("CONFIGURE_GADGET_LINKING", resourceCulture);
            }
        }
        
        public static string CONFIGURE_MODIFIER {
            get {
                return ResourceManager.GetString("CONFIGURE_MODIFIER", resourceCulture);
            }
        }
        
        public static string CONFIGURE_ROOT_GROUP {
            get {
                return ResourceManager.GetString("CONFIGURE_ROOT_GROUP", resourceCulture);
            }
        }
        
        public static string CONFIGURE_ROUTE_HISTORY {
            get {
                return ResourceManager.GetString("CONFIGURE_ROUTE_HISTORY", resourceCulture);
            }
        }
        
        public static string CONFIGURE_SEARCH {
            get {
                return ResourceManager.GetString("CONFIGURE_SEARCH", resourceCulture);
            }
        }
        
        public static string CONFIGURE_SERIES {
            get {
                return ResourceManager.GetString("CONFIGURE_SERIES", resourceCulture);
            }
        }
        
        public static string CONFIRM_CLONE {
            get {
                return ResourceManager.GetString("CONFIRM_CLONE", resourceCulture);
            }
        }
        
        public static string CONFIRM_CLOSE_ALL_BUT_THIS {
            get {
                return ResourceManager.GetString("CONFIRM_CLOSE_ALL_BUT_THIS", resourceCulture);
            }
        }
        
        public static string CONFIRM_DELETE {
            get {
                return ResourceManager.GetString("CONFIRM_DELETE", resourceCulture);
            }
        }
        
        public static string CONFIRM_DELETE_ALL_ELEMENTS {
            get {
                return ResourceManager.GetString("CONFIRM_DELETE_ALL_ELEMENTS", resourceCulture);
            }
        }
        
        public static string CONFIRM_DELETE_EVENT {
            get {
                return ResourceManager.GetString("CONFIRM_DELETE_EVENT", resourceCulture);
            }
        }
        
        public static string CONFIRM_DELETE_EXPLICIT {
            get {
                return ResourceManager.GetString("CONFIRM_DELETE_EXPLICIT", resourceCulture);
            }
        }
        
        public static string CONFIRM_DELETE_SELECTED_ELEMENTS {
            get {
                return ResourceManager.GetString("CONFIRM_DELETE_SELECTED_ELEMENTS", resourceCulture);
            }
        }
        
        public static string CONFIRM_DEV_CONFIG_APPLY {
            get {
                return ResourceManager.GetString("CONFIRM_DEV_CONFIG_APPLY", resourceCulture);
            }
        }
        
        public static string CONFIRM_LOSE_CHANGES {
            get {
                return ResourceManager.GetString("CONFIRM_LOSE_CHANGES", resourceCulture);
            }
        }
        
        public static string CONFIRM_MOVE {
            get {
                return ResourceManager.GetString("CONFIRM_MOVE", resourceCulture);
            }
        }
        
        public static string CONFIRM_NEW_DEVICE {
            get {
                return ResourceManager.GetString("CONFIRM_NEW_DEVICE", resourceCulture);
            }
        }
        
        public static string CONFIRM_NEW_OBJECT {
            get {
                return ResourceManager.GetString("CONFIRM_NEW_OBJECT", resourceCulture);
            }
        }
        
        public static string CONFIRM_NEW_PASSWORD {
            get {
                return ResourceManager.GetString("CONFIRM_NEW_PASSWORD", resourceCulture);
            }
        }
        
        public static string CONFIRM_NEW_REFERENCE {
            get {
                return ResourceManager.GetString("CONFIRM_NEW_REFERENCE", resourceCulture);
            }
        }
        
        public static string CONFIRM_PASSWORD {
            get {
                return ResourceManager.GetString("CONFIRM_PASSWORD", resourceCulture);
            }
        }
        
        public static string CONFIRM_PASSWORD_MISSING {
            get {
                return ResourceManager.GetString("CONFIRM_PASSWORD_MISSING", resourceCulture);
            }
        }
        
        public static string CONFIRM_TAB_DELETE {
            get {
                return ResourceManager.GetString("CONFIRM_TAB_DELETE", resourceCulture);
            }
        }
        
        public static string CONFLICT_RESOLUTION {
            get {
                return ResourceManager.GetString("CONFLICT_RESOLUTION", resourceCulture);
            }
        }
        
        public static string CONNECTION_COUNT {
            get {
                return ResourceManager.GetString("CONNECTION_COUNT", resourceCulture);
            }
        }
        
        public static string CONNECTION_STRING {
            get {
                return ResourceManager.GetString("CONNECTION_STRING", resourceCulture);
            }
        }
        
        public static string CONS_DISTRIB_REPORT_CONSUMPTION {
            get {
                return ResourceManager.GetString("CONS_DISTRIB_REPORT_CONSUMPTION", resourceCulture);
            }
        }
        
        public static string CONS_DISTRIB_REPORT_DETAILS {
            get {
                return ResourceManager.GetString("CONS_DISTRIB_REPORT_DETAILS", resourceCulture);
            }
        }
        
        public static string CONS_DISTRIB_REPORT_SUMMARY {
            get {
                return ResourceManager.GetString("CONS_DISTRIB_REPORT_SUMMARY", resourceCulture);
            }
        }
        
        public static string CONS_SUM_RPT_CLI_CONS_COL {
            get {
                return ResourceManager.GetString("CONS_SUM_RPT_CLI_CONS_COL", resourceCulture);
            }
        }
        
        public static string CONS_SUM_RPT_CLI_DO_COL {
            get {
                return ResourceManager.GetString("CONS_SUM_RPT_CLI_DO_COL", resourceCulture);
            }
        }
        
        public static string CONS_SUM_RPT_CLI_EVOL_COL {
            get {
                return ResourceManager.GetString("CONS_SUM_RPT_CLI_EVOL_COL", resourceCulture);
            }
        }
        
        public static string CONS_SUM_RPT_CLI_NAT_COL {
            get {
                return ResourceManager.GetString("CONS_SUM_RPT_CLI_NAT_COL", resourceCulture);
            }
        }
        
        public static string CONS_SUM_RPT_CLI_PERF_COL {
            get {
                return ResourceManager.GetString("CONS_SUM_RPT_CLI_PERF_COL", resourceCulture);
            }
        }
        
        public static string CONS_SUM_RPT_CLI_PRICE_COL {
            get {
                return ResourceManager.GetString("CONS_SUM_RPT_CLI_PRICE_COL", resourceCulture);
            }
        }
        
        public static string CONS_SUM_RPT_CLI_PRICE_EVOL_COL {
            get {
                return ResourceManager.GetString("CONS_SUM_RPT_CLI_PRICE_EVOL_COL", resourceCulture);
            }
        }
        
        public static string CONS_SUM_RPT_CLI_RANG_COL {
            get {
                return ResourceManager.GetString("CONS_SUM_RPT_CLI_RANG_COL", resourceCulture);
            }
        }
        
        public static string CONS_SUM_RPT_CLI_TEND_COL {
            get {
                return ResourceManager.GetString("CONS_SUM_RPT_CLI_TEND_COL", resourceCulture);
            }
        }
        
        public static string CONS_SUM_RPT_DETAILS {
            get {
                return ResourceManager.GetString("CONS_SUM_RPT_DETAILS", resourceCulture);
            }
        }
        
        public static string CONS_SUM_RPT_DISPLAY {
            get {
                return ResourceManager.GetString("CONS_SUM_RPT_DISPLAY", resourceCulture);
            }
        }
        
        public static string CONS_SUM_RPT_END_DATE {
            get {
                return ResourceManager.GetString("CONS_SUM_RPT_END_DATE", resourceCulture);
            }
        }
        
        public static string CONS_SUM_RPT_EXP_TBL_R0C0 {
            get {
                return ResourceManager.GetString("CONS_SUM_RPT_EXP_TBL_R0C0", resourceCulture);
            }
        }
        
        public static string CONS_SUM_RPT_EXP_TBL_R0C1 {
            get {
                return ResourceManager.GetString("CONS_SUM_RPT_EXP_TBL_R0C1", resourceCulture);
            }
        }
        
        public static string CONS_SUM_RPT_EXP_TBL_R1C0 {
            get {
                return ResourceManager.GetString("CONS_SUM_RPT_EXP_TBL_R1C0", resourceCulture);
            }
        }
        
        public static string CONS_SUM_RPT_EXP_TBL_R1C1 {
            get {
                return ResourceManager.GetString("CONS_SUM_RPT_EXP_TBL_R1C1", resourceCulture);
            }
        }
        
        public static string CONS_SUM_RPT_EXP_TBL_R2C1 {
            get {
                return ResourceManager.GetString("CONS_SUM_RPT_EXP_TBL_R2C1", resourceCulture);
            }
        }
        
        public static string CONS_SUM_RPT_EXP_TBL_R3C0 {
            get {
                return ResourceManager.GetString("CONS_SUM_RPT_EXP_TBL_R3C0", resourceCulture);
            }
        }
        
        public static string CONS_SUM_RPT_EXP_TBL_R3C1 {
            get {
                return ResourceManager.GetString("CONS_SUM_RPT_EXP_TBL_R3C1", resourceCulture);
            }
        }
        
        public static string CONS_SUM_RPT_EXP_TBL_R4C0 {
            get {
                return ResourceManager.GetString("CONS_SUM_RPT_EXP_TBL_R4C0", resourceCulture);
            }
        }
        
        public static string CONS_SUM_RPT_EXP_TBL_R4C1 {
            get {
                return ResourceManager.GetString("CONS_SUM_RPT_EXP_TBL_R4C1", resourceCulture);
            }
        }
        
        public static string CONS_SUM_RPT_EXP_TBL_R5C0 {
            get {
                return ResourceManager.GetString("CONS_SUM_RPT_EXP_TBL_R5C0", resourceCulture);
            }
        }
        
        public static string CONS_SUM_RPT_EXP_TBL_R5C1 {
            get {
                return ResourceManager.GetString("CONS_SUM_RPT_EXP_TBL_R5C1", resourceCulture);
            }
        }
        
        public static string CONS_SUM_RPT_EXP_TBL_R6C0 {
            get {
                return ResourceManager.GetString("CONS_SUM_RPT_EXP_TBL_R6C0", resourceCulture);
            }
        }
        
        public static string CONS_SUM_RPT_EXP_TBL_R6C1 {
            get {
                return ResourceManager.GetString("CONS_SUM_RPT_EXP_TBL_R6C1", resourceCulture);
            }
        }
        
        public static string CONS_SUM_RPT_EXP_TBL_R7C0 {
            get {
                return ResourceManager.GetString("CONS_SUM_RPT_EXP_TBL_R7C0", resourceCulture);
            }
        }
        
        public static string CONS_SUM_RPT_EXP_TBL_R7C1 {
            get {
                return ResourceManager.GetString("CONS_SUM_RPT_EXP_TBL_R7C1", resourceCulture);
            }
        }
        
        public static string CONS_SUM_RPT_EXP_TBL_R8C0 {
            get {
                return ResourceManager.GetString("CONS_SUM_RPT_EXP_TBL_R8C0", resourceCulture);
            }
        }
        
        public static string CONS_SUM_RPT_EXP_TBL_R8C1 {
            get {
                return ResourceManager.GetString("CONS_SUM_RPT_EXP_TBL_R8C1", resourceCulture);
            }
        }
        
        public static string CONS_SUM_RPT_EXPLANATION {
            get {
                return ResourceManager.GetString("CONS_SUM_RPT_EXPLANATION", resourceCulture);
            }
        }
        
        public static string CONS_SUM_RPT_GROUPED_PROPERTY {
            get {
                return ResourceManager.GetString("CONS_SUM_RPT_GROUPED_PROPERTY", resourceCulture);
            }
        }
        
        public static string CONS_SUM_RPT_NORMALIZATION {
            get {
                return ResourceManager.GetString("CONS_SUM_RPT_NORMALIZATION", resourceCulture);
            }
        }
        
        public static string CONS_SUM_RPT_PERIOD {
            get {
                return ResourceManager.GetString("CONS_SUM_RPT_PERIOD", resourceCulture);
            }
        }
        
        public static string CONS_SUM_RPT_PROPERTY {
            get {
                return ResourceManager.GetString("CONS_SUM_RPT_PROPERTY", resourceCulture);
            }
        }
        
        public static string CONS_SUM_RPT_START_DATE {
            get {
                return ResourceManager.GetString("CONS_SUM_RPT_START_DATE", resourceCulture);
            }
        }
        
        public static string CONS_SUM_RPT_SUMMARY {
            get {
                return ResourceManager.GetString("CONS_SUM_RPT_SUMMARY", resourceCulture);
            }
        }
        
        public static string CONSECUTIVE_RULE_ENABLED {
            get {
                return ResourceManager.GetString("CONSECUTIVE_RULE_ENABLED", resourceCulture);
            }
        }
        
        public static string CONSTANT {
            get {
                return ResourceManager.GetString("CONSTANT", resourceCulture);
            }
        }
        
        public static string CONSTANT_BOOLEAN {
            get {
                return ResourceManager.GetString("CONSTANT_BOOLEAN", resourceCulture);
            }
        }
        
        public static string CONSTANT_COEFFICIENT {
            get {
                return ResourceManager.GetString("CONSTANT_COEFFICIENT", resourceCulture);
            }
        }
        
        public static string CONSTANT_SHIFT {
            get {
                return ResourceManager.GetString("CONSTANT_SHIFT", resourceCulture);
            }
        }
        
        public static string CONSTANT_TYPE {
            get {
                return ResourceManager.GetString("CONSTANT_TYPE", resourceCulture);
            }
        }
        
        public static string CONSTRAINT_OPERATION {
            get {
                return ResourceManager.GetString("CONSTRAINT_OPERATION", resourceCulture);
            }
        }
        
        public static string CONSTRAINT_VALUE {
            get {
                return ResourceManager.GetString("CONSTRAINT_VALUE", resourceCulture);
            }
        }
        
        public static string CONSUMPTION {
            get {
                return ResourceManager.GetString("CONSUMPTION", resourceCulture);
            }
        }
        
        public static string CONSUMPTION_ACTUAL {
            get {
                return ResourceManager.GetString("CONSUMPTION_ACTUAL", resourceCulture);
            }
        }
        
        public static string CONSUMPTION_AND_PENALTY {
            get {
                return ResourceManager.GetString("CONSUMPTION_AND_PENALTY", resourceCulture);
            }
        }
        
        public static string CONSUMPTION_BILL_SHIFTED_REPORT {
            get {
                return ResourceManager.GetString("CONSUMPTION_BILL_SHIFTED_REPORT", resourceCulture);
            }
        }
        
        public static string CONSUMPTION_BILL_SHIFTED_REPORT_ADMIN {
            get {
                return ResourceManager.GetString("CONSUMPTION_BILL_SHIFTED_REPORT_ADMIN", resourceCulture);
            }
        }
        
        public static string CONSUMPTION_BILL_SHIFTED_REPORT_DESCRIPTION {
            get {
                return ResourceManager.GetString("CONSUMPTION_BILL_SHIFTED_REPORT_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string CONSUMPTION_BILL_SHIFTED_REPORT_ESTIMATION_VISUALIZATION {
            get {
                return ResourceManager.GetString("CONSUMPTION_BILL_SHIFTED_REPORT_ESTIMATION_VISUALIZATION", resourceCulture);
            }
        }
        
        public static string CONSUMPTION_CALCULATED {
            get {
                return ResourceManager.GetString("CONSUMPTION_CALCULATED", resourceCulture);
            }
        }
        
        public static string CONSUMPTION_CALCULATION {
            get {
                return ResourceManager.GetString("CONSUMPTION_CALCULATION", resourceCulture);
            }
        }
    }
}
