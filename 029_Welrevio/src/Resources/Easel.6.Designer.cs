namespace Resources {
    public partial class Easel {

        public static string MSG_EOP_02 {
            get {
                return ResourceManager.GetString("MSG_EOP_02", resourceCulture);
            }
        }
        
        public static string MSG_EOP_03 {
            get {
                return ResourceManager.GetString("MSG_EOP_03", resourceCulture);
            }
        }

        public static string MSG_EOP_05 {
            get {
                return ResourceManager.GetString("MSG_EOP_05", resourceCulture);
            }
        }
        
        public static string MSG_EOP_06 {
            get {
                return ResourceManager.GetString("MSG_EOP_06", resourceCulture);
            }
        }
        
        public static string MSG_EOP_07 {
            get {
                return ResourceManager.GetString("MSG_EOP_07", resourceCulture);
            }
        }
        
        public static string MSG_EOP_08 {
            get {
                return ResourceManager.GetString("MSG_EOP_08", resourceCulture);
            }
        }
        
        public static string MSG_EOP_09 {
            get {
                return ResourceManager.GetString("MSG_EOP_09", resourceCulture);
            }
        }
        
        public static string MSG_EOP_10 {
            get {
                return ResourceManager.GetString("MSG_EOP_10", resourceCulture);
            }
        }
        
        public static string MSG_EOP_11 {
            get {
                return ResourceManager.GetString("MSG_EOP_11", resourceCulture);
            }
        }
        
        public static string MSG_EOP_12 {
            get {
                return ResourceManager.GetString("MSG_EOP_12", resourceCulture);
            }
        }

        public static string MSG_EOP_14 {
            get {
                return ResourceManager.GetString("MSG_EOP_14", resourceCulture);
            }
        }
        
        public static string MSG_EOP_15 {
            get {
                return ResourceManager.GetString("MSG_EOP_15", resourceCulture);
            }
        }
        
        public static string MSG_EOP_16 {
            get {
                return ResourceManager.GetString("MSG_EOP_16", resourceCulture);
            }
        }
        
        public static string MSG_EOP_17 {
            get {
                return ResourceManager.GetString("MSG_EOP_17", resourceCulture);
            }
        }
        
        public static string MSG_EOP_18 {
            get {
                return ResourceManager.GetString("MSG_EOP_18", resourceCulture);
            }
        }
        
        public static string MSG_NO_OBJECT_IN_CONTEXT {
            get {
                return ResourceManager.GetString("MSG_NO_OBJECT_IN_CONTEXT", resourceCulture);
            }
        }
        
        public static string MSG_OBJECT_DROPPED_SHOULD_BE_OF_TYPE {
            get {
                return ResourceManager.GetString("MSG_OBJECT_DROPPED_SHOULD_BE_OF_TYPE", resourceCulture);
            }
        }
        
        public static string MSG_OPP_NO_ALARM_SELECTED {
            get {
                return ResourceManager.GetString("MSG_OPP_NO_ALARM_SELECTED", resourceCulture);
            }
        }
        
        public static string MSG_TARIFFMANAGER_01 {
            get {
                return ResourceManager.GetString("MSG_TARIFFMANAGER_01", resourceCulture);
            }
        }
        
        public static string MSG_TARIFFMANAGER_02 {
            get {
                return ResourceManager.GetString("MSG_TARIFFMANAGER_02", resourceCulture);
            }
        }
        
        public static string MSG_TARIFFMANAGER_03 {
            get {
                return ResourceManager.GetString("MSG_TARIFFMANAGER_03", resourceCulture);
            }
        }
        
        public static string MSG_TARIFFMANAGER_04 {
            get {
                return ResourceManager.GetString("MSG_TARIFFMANAGER_04", resourceCulture);
            }
        }
        
        public static string MSG_TARIFFMANAGER_05 {
            get {
                return ResourceManager.GetString("MSG_TARIFFMANAGER_05", resourceCulture);
            }
        }
        
        public static string MSG_TARIFFMANAGER_06 {
            get {
                return ResourceManager.GetString("MSG_TARIFFMANAGER_06", resourceCulture);
            }
        }
        
        public static string MSG_TARIFFMANAGER_07 {
            get {
                return ResourceManager.GetString("MSG_TARIFFMANAGER_07", resourceCulture);
            }
        }
        
        public static string MSG_TARIFFMANAGER_08 {
            get {
                return ResourceManager.GetString("MSG_TARIFFMANAGER_08", resourceCulture);
            }
        }
        
        public static string MSG_TARIFFMANAGER_09 {
            get {
                return ResourceManager.GetString("MSG_TARIFFMANAGER_09", resourceCulture);
            }
        }
        
        public static string MSG_TARIFFMANAGER_10 {
            get {
                return ResourceManager.GetString("MSG_TARIFFMANAGER_10", resourceCulture);
            }
        }
        
        public static string MSG_TARIFFMANAGER_11 {
            get {
                return ResourceManager.GetString("MSG_TARIFFMANAGER_11", resourceCulture);
            }
        }
        
        public static string MSG_TARIFFMANAGER_12 {
            get {
                return ResourceManager.GetString("MSG_TARIFFMANAGER_12", resourceCulture);
            }
        }
        
        public static string MSG_TARIFFMANAGER_13 {
            get {
                return ResourceManager.GetString("MSG_TARIFFMANAGER_13", resourceCulture);
            }
        }
        
        public static string MSG_TARIFFMANAGER_14 {
            get {
                return ResourceManager.GetString("MSG_TARIFFMANAGER_14", resourceCulture);
            }
        }
        
        public static string MSG_TARIFFMANAGER_15 {
            get {
                return ResourceManager.GetString("MSG_TARIFFMANAGER_15", resourceCulture);
            }
        }
        
        public static string MSG_TARIFFMANAGER_16 {
            get {
                return ResourceManager.GetString("MSG_TARIFFMANAGER_16", resourceCulture);
            }
        }
        
        public static string MSG_TARIFFMANAGER_17 {
            get {
                return ResourceManager.GetString("MSG_TARIFFMANAGER_17", resourceCulture);
            }
        }
        
        public static string MSG_TARIFFMANAGER_18 {
            get {
                return ResourceManager.GetString("MSG_TARIFFMANAGER_18", resourceCulture);
            }
        }
        
        public static string MSG_TARIFFMANAGER_19 {
            get {
                return ResourceManager.GetString("MSG_TARIFFMANAGER_19", resourceCulture);
            }
        }
        
        public static string MULTI_SITE_BILL_VALIDATION_REPORT {
            get {
                return ResourceManager.GetString("MULTI_SITE_BILL_VALIDATION_REPORT", resourceCulture);
            }
        }

        public static string MULTI_SITE_BILL_VALIDATION_REPORT_DESCRIPTION {
            get {
                return ResourceManager.GetString("MULTI_SITE_BILL_VALIDATION_REPORT_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string MULTI_SITES_BILL_VALIDATION {
            get {
                return ResourceManager.GetString("MULTI_SITES_BILL_VALIDATION", resourceCulture);
            }
        }
        
        public static string MULTIFAMILY_HOUSING {
            get {
                return ResourceManager.GetString("MULTIFAMILY_HOUSING", resourceCulture);
            }
        }
        
        public static string MULTIPLE {
            get {
                return ResourceManager.GetString("MULTIPLE", resourceCulture);
            }
        }
        
        public static string MULTISITE_ANALYSIS_TARGET {
            get {
                return ResourceManager.GetString("MULTISITE_ANALYSIS_TARGET", resourceCulture);
            }
        }
        
        public static string MULTISITE_CHART_REPORT {
            get {
                return ResourceManager.GetString("MULTISITE_CHART_REPORT", resourceCulture);
            }
        }
        
        public static string MULTISITE_CHART_REPORT_DESCRIPTION {
            get {
                return ResourceManager.GetString("MULTISITE_CHART_REPORT_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string MULTISITE_CHART_REPORT_MSG01 {
            get {
                return ResourceManager.GetString("MULTISITE_CHART_REPORT_MSG01", resourceCulture);
            }
        }
        
        public static string MULTISITE_ELECTRIC_BILL_VALIDATION_REPORT {
            get {
                return ResourceManager.GetString("MULTISITE_ELECTRIC_BILL_VALIDATION_REPORT", resourceCulture);
            }
        }

        public static string MULTISITE_ELECTRIC_BILL_VALIDATION_REPORT_DESCRIPTION {
            get {
                return ResourceManager.GetString("MULTISITE_ELECTRIC_BILL_VALIDATION_REPORT_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string MULTISITE_ELECTRIC_BILL_VALIDATION_REPORT_MSG01 {
            get {
                return ResourceManager.GetString("MULTISITE_ELECTRIC_BILL_VALIDATION_REPORT_MSG01", resourceCulture);
            }
        }
        
        public static string MULTISITE_ELECTRIC_BILL_VALIDATION_REPORT_MSG02 {
            get {
                return ResourceManager.GetString("MULTISITE_ELECTRIC_BILL_VALIDATION_REPORT_MSG02", resourceCulture);
            }
        }
        
        public static string MULTISITE_ELECTRIC_BILL_VALIDATION_REPORT_MSG03 {
            get {
                return ResourceManager.GetString("MULTISITE_ELECTRIC_BILL_VALIDATION_REPORT_MSG03", resourceCulture);
            }
        }
        
        public static string MULTISITE_REPORTS {
            get {
                return ResourceManager.GetString("MULTISITE_REPORTS", resourceCulture);
            }
        }
        
        public static string MULTISITE_REPORTS_GROUP_DESCRIPTION {
            get {
                return ResourceManager.GetString("MULTISITE_REPORTS_GROUP_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string MUNICIPAL_WASTEWATER {
            get {
                return ResourceManager.GetString("MUNICIPAL_WASTEWATER", resourceCulture);
            }
        }
        
        public static string MYSELF {
            get {
                return ResourceManager.GetString("MYSELF", resourceCulture);
            }
        }
        
        public static string NAME {
            get {
                return ResourceManager.GetString("NAME", resourceCulture);
            }
        }

        public static string NAME_CONFLICT {
            get {
                return ResourceManager.GetString("NAME_CONFLICT", resourceCulture);
            }
        }
        
        public static string NAME_FILTER {
            get {
                return ResourceManager.GetString("NAME_FILTER", resourceCulture);
            }
        }
        
        public static string NAME_SEARCH {
            get {
                return ResourceManager.GetString("NAME_SEARCH", resourceCulture);
            }
        }
        
        public static string NATURAL_GAS {
            get {
                return ResourceManager.GetString("NATURAL_GAS", resourceCulture);
            }
        }
        
        public static string NATURAL_GAS_CONTRACT {
            get {
                return ResourceManager.GetString("NATURAL_GAS_CONTRACT", resourceCulture);
            }
        }
        
        public static string NAVIGATION_BAR {
            get {
                return ResourceManager.GetString("NAVIGATION_BAR", resourceCulture);
            }
        }
        
        public static string NB_ROWS_PER_PAGE {
            get {
                return ResourceManager.GetString("NB_ROWS_PER_PAGE", resourceCulture);
            }
        }
        
        public static string NEAREST {
            get {
                return ResourceManager.GetString("NEAREST", resourceCulture);
            }
        }

        public static string NEAREST_OBJECT {
            get {
                return ResourceManager.GetString("NEAREST_OBJECT", resourceCulture);
            }
        }
        
        public static string NEAREST_OBJECT_MAP {
            get {
                return ResourceManager.GetString("NEAREST_OBJECT_MAP", resourceCulture);
            }
        }
        
        public static string NEAREST_OBJECT_TYPE {
            get {
                return ResourceManager.GetString("NEAREST_OBJECT_TYPE", resourceCulture);
            }
        }
        
        public static string NEAREST_OBJECT_TYPE1 {
            get {
                return ResourceManager.GetString("NEAREST_OBJECT_TYPE1", resourceCulture);
            }
        }
        
        public static string NEAREST_OBJECTS {
            get {
                return ResourceManager.GetString("NEAREST_OBJECTS", resourceCulture);
            }
        }
        
        public static string NET_TOTAL {
            get {
                return ResourceManager.GetString("NET_TOTAL", resourceCulture);
            }
        }
        
        public static string NETCOOL_NOTIFICATION {
            get {
                return ResourceManager.GetString("NETCOOL_NOTIFICATION", resourceCulture);
            }
        }
        
        public static string NETWORK_ADDRESS {
            get {
                return ResourceManager.GetString("NETWORK_ADDRESS", resourceCulture);
            }
        }
        
        public static string NETWORK_TYPE {
            get {
                return ResourceManager.GetString("NETWORK_TYPE", resourceCulture);
            }
        }
        
        public static string NEW {
            get {
                return ResourceManager.GetString("NEW", resourceCulture);
            }
        }
        
        public static string NEW_ACCESS_GROUP {
            get {
                return ResourceManager.GetString("NEW_ACCESS_GROUP", resourceCulture);
            }
        }
        
        public static string NEW_ACTION {
            get {
                return ResourceManager.GetString("NEW_ACTION", resourceCulture);
            }
        }
        
        public static string NEW_ADVANCED_SEARCH {
            get {
                return ResourceManager.GetString("NEW_ADVANCED_SEARCH", resourceCulture);
            }
        }
        
        public static string NEW_ALARM_DEFINITION {
            get {
                return ResourceManager.GetString("NEW_ALARM_DEFINITION", resourceCulture);
            }
        }
        
        public static string NEW_ALARM_NOT_ACKNOWLEDGED_ENDED_BLINKING {
            get {
                return ResourceManager.GetString("NEW_ALARM_NOT_ACKNOWLEDGED_ENDED_BLINKING", resourceCulture);
            }
        }
        
        public static string NEW_ANNUAL_PERIOD {
            get {
                return ResourceManager.GetString("NEW_ANNUAL_PERIOD", resourceCulture);
            }
        }
        
        public static string NEW_BUDGET {
            get {
                return ResourceManager.GetString("NEW_BUDGET", resourceCulture);
            }
        }
        
        public static string NEW_BUILDING {
            get {
                return ResourceManager.GetString("NEW_BUILDING", resourceCulture);
            }
        }
        
        public static string NEW_CLASSIFICATION {
            get {
                return ResourceManager.GetString("NEW_CLASSIFICATION", resourceCulture);
            }
        }
        
        public static string NEW_CONTACT {
            get {
                return ResourceManager.GetString("NEW_CONTACT", resourceCulture);
            }
        }
        
        public static string NEW_CONTROL_MAESTRO_STATION {
            get {
                return ResourceManager.GetString("NEW_CONTROL_MAESTRO_STATION", resourceCulture);
            }
        }
        
        public static string NEW_DASHBOARD {
            get {
                return ResourceManager.GetString("NEW_DASHBOARD", resourceCulture);
            }
        }
        
        public static string NEW_DEVICE_CONFIGURATION {
            get {
                return ResourceManager.GetString("NEW_DEVICE_CONFIGURATION", resourceCulture);
            }
        }
        
        public static string NEW_DEVICE_TYPE {
            get {
                return ResourceManager.GetString("NEW_DEVICE_TYPE", resourceCulture);
            }
        }
        
        public static string NEW_EVENT_POSITION {
            get {
                return ResourceManager.GetString("NEW_EVENT_POSITION", resourceCulture);
            }
        }
        
        public static string NEW_FIELD_DEFINITION {
            get {
                return ResourceManager.GetString("NEW_FIELD_DEFINITION", resourceCulture);
            }
        }
        
        public static string NEW_FILTER {
            get {
                return ResourceManager.GetString("NEW_FILTER", resourceCulture);
            }
        }
        
        public static string NEW_GROUP {
            get {
                return ResourceManager.GetString("NEW_GROUP", resourceCulture);
            }
        }
        
        public static string NEW_HAL_SERVER {
            get {
                return ResourceManager.GetString("NEW_HAL_SERVER", resourceCulture);
            }
        }
        
        public static string NEW_INDEX {
            get {
                return ResourceManager.GetString("NEW_INDEX", resourceCulture);
            }
        }
        
        public static string NEW_ITEM {
            get {
                return ResourceManager.GetString("NEW_ITEM", resourceCulture);
            }
        }
        
        public static string NEW_METER {
            get {
                return ResourceManager.GetString("NEW_METER", resourceCulture);
            }
        }
        
        public static string NEW_NOTIFICATION_LIST {
            get {
                return ResourceManager.GetString("NEW_NOTIFICATION_LIST", resourceCulture);
            }
        }
        
        public static string NEW_OBJECT {
            get {
                return ResourceManager.GetString("NEW_OBJECT", resourceCulture);
            }
        }
        
        public static string NEW_OBJECT_TYPE {
            get {
                return ResourceManager.GetString("NEW_OBJECT_TYPE", resourceCulture);
            }
        }
        
        public static string NEW_PAGE_NAME {
            get {
                return ResourceManager.GetString("NEW_PAGE_NAME", resourceCulture);
            }
        }
        
        public static string NEW_PASSWORD {
            get {
                return ResourceManager.GetString("NEW_PASSWORD", resourceCulture);
            }
        }
        
        public static string NEW_PASSWORD_MISSING {
            get {
                return ResourceManager.GetString("NEW_PASSWORD_MISSING", resourceCulture);
            }
        }
        
        public static string NEW_PERIOD {
            get {
                return ResourceManager.GetString("NEW_PERIOD", resourceCulture);
            }
        }
        
        public static string NEW_PERMISSION_SET {
            get {
                return ResourceManager.GetString("NEW_PERMISSION_SET", resourceCulture);
            }
        }
        
        public static string NEW_PORTAL {
            get {
                return ResourceManager.GetString("NEW_PORTAL", resourceCulture);
            }
        }
        
        public static string NEW_REAL_TIME_SESSION {
            get {
                return ResourceManager.GetString("NEW_REAL_TIME_SESSION", resourceCulture);
            }
        }
        
        public static string NEW_REPORT {
            get {
                return ResourceManager.GetString("NEW_REPORT", resourceCulture);
            }
        }
        
        public static string NEW_ROLE {
            get {
                return ResourceManager.GetString("NEW_ROLE", resourceCulture);
            }
        }
        
        public static string NEW_SAVED_SEARCH {
            get {
                return ResourceManager.GetString("NEW_SAVED_SEARCH", resourceCulture);
            }
        }
        
        public static string NEW_SCHEDULED_REPORT {
            get {
                return ResourceManager.GetString("NEW_SCHEDULED_REPORT", resourceCulture);
            }
        }
        
        public static string NEW_SCOPE {
            get {
                return ResourceManager.GetString("NEW_SCOPE", resourceCulture);
            }
        }
        
        public static string NEW_SEARCH {
            get {
                return ResourceManager.GetString("NEW_SEARCH", resourceCulture);
            }
        }
        
        public static string NEW_SPACE {
            get {
                return ResourceManager.GetString("NEW_SPACE", resourceCulture);
            }
        }
        
        public static string NEW_TAB {
            get {
                return ResourceManager.GetString("NEW_TAB", resourceCulture);
            }
        }
        
        public static string NEW_TARIFF {
            get {
                return ResourceManager.GetString("NEW_TARIFF", resourceCulture);
            }
        }
        
        public static string NEW_TEXT_DOCUMENT {
            get {
                return ResourceManager.GetString("NEW_TEXT_DOCUMENT", resourceCulture);
            }
        }
        
        public static string NEW_UNITARY_PRICE {
            get {
                return ResourceManager.GetString("NEW_UNITARY_PRICE", resourceCulture);
            }
        }
        
        public static string NEW_USER {
            get {
                return ResourceManager.GetString("NEW_USER", resourceCulture);
            }
        }
        
        public static string NEW_USER_REGISTRATION {
            get {
                return ResourceManager.GetString("NEW_USER_REGISTRATION", resourceCulture);
            }
        }
        
        public static string NEW_VALUE {
            get {
                return ResourceManager.GetString("NEW_VALUE", resourceCulture);
            }
        }
        
        public static string NEW_VIRTUAL_DATA_SOURCE {
            get {
                return ResourceManager.GetString("NEW_VIRTUAL_DATA_SOURCE", resourceCulture);
            }
        }
        
        public static string NEW_WINDOW {
            get {
                return ResourceManager.GetString("NEW_WINDOW", resourceCulture);
            }
        }
        
        public static string NEXT {
            get {
                return ResourceManager.GetString("NEXT", resourceCulture);
            }
        }
        
        public static string NEXT_CHANGE {
            get {
                return ResourceManager.GetString("NEXT_CHANGE", resourceCulture);
            }
        }
        
        public static string NEXT_EXECUTION {
            get {
                return ResourceManager.GetString("NEXT_EXECUTION", resourceCulture);
            }
        }
        
        public static string NEXT_FRAME {
            get {
                return ResourceManager.GetString("NEXT_FRAME", resourceCulture);
            }
        }
        
        public static string NEXT_GRADE {
            get {
                return ResourceManager.GetString("NEXT_GRADE", resourceCulture);
            }
        }
        
        public static string NEXT_MONTH {
            get {
                return ResourceManager.GetString("NEXT_MONTH", resourceCulture);
            }
        }
        
        public static string NEXT_TIP {
            get {
                return ResourceManager.GetString("NEXT_TIP", resourceCulture);
            }
        }
        
        public static string NO {
            get {
                return ResourceManager.GetString("NO", resourceCulture);
            }
        }

        public static string NO_ACTIVITY_DETECTED {
            get {
                return ResourceManager.GetString("NO_ACTIVITY_DETECTED", resourceCulture);
            }
        }
        
        public static string NO_COMMUNICATIONS_DETECTED {
            get {
                return ResourceManager.GetString("NO_COMMUNICATIONS_DETECTED", resourceCulture);
            }
        }
        
        public static string NO_CONFIGURABLE {
            get {
                return ResourceManager.GetString("NO_CONFIGURABLE", resourceCulture);
            }
        }
        
        public static string NO_CONTEXT_EXECUTION {
            get {
                return ResourceManager.GetString("NO_CONTEXT_EXECUTION", resourceCulture);
            }
        }
        
        public static string NO_CUSTOM_DATASOURCE_AVAILABLE {
            get {
                return ResourceManager.GetString("NO_CUSTOM_DATASOURCE_AVAILABLE", resourceCulture);
            }
        }

        public static string NO_DATA {
            get {
                return ResourceManager.GetString("NO_DATA", resourceCulture);
            }
        }
        
        public static string NO_DEPENDENCIES_FOUND {
            get {
                return ResourceManager.GetString("NO_DEPENDENCIES_FOUND", resourceCulture);
            }
        }
        
        public static string NO_DESCRIPTION_DEFINED {
            get {
                return ResourceManager.GetString("NO_DESCRIPTION_DEFINED", resourceCulture);
            }
        }
        
        public static string NO_DEVICE_CONFIGURATION_DEFINITION_DEFINED {
            get {
                return ResourceManager.GetString("NO_DEVICE_CONFIGURATION_DEFINITION_DEFINED", resourceCulture);
            }
        }
        
        public static string NO_EVENT_SUMMARY_DEFINED {
            get {
                return ResourceManager.GetString("NO_EVENT_SUMMARY_DEFINED", resourceCulture);
            }
        }
        
        public static string NO_EVENT_VIEWER_DEFINED {
            get {
                return ResourceManager.GetString("NO_EVENT_VIEWER_DEFINED", resourceCulture);
            }
        }
        
        public static string NO_GPS_DATA {
            get {
                return ResourceManager.GetString("NO_GPS_DATA", resourceCulture);
            }
        }
        
        public static string NO_LONGER_REGISTERED_WITH_RESOURCE_MANAGER {
            get {
                return ResourceManager.GetString("NO_LONGER_REGISTERED_WITH_RESOURCE_MANAGER", resourceCulture);
            }
        }
        
        public static string NO_PROPERTIES {
            get {
                return ResourceManager.GetString("NO_PROPERTIES", resourceCulture);
            }
        }
        
        public static string NO_SYNTAX_DEFINED {
            get {
                return ResourceManager.GetString("NO_SYNTAX_DEFINED", resourceCulture);
            }
        }
        
        public static string NO_TAGS_DEFINED {
            get {
                return ResourceManager.GetString("NO_TAGS_DEFINED", resourceCulture);
            }
        }
        
        public static string NO_TIME_AVAILABLE {
            get {
                return ResourceManager.GetString("NO_TIME_AVAILABLE", resourceCulture);
            }
        }
        
        public static string NODE {
            get {
                return ResourceManager.GetString("NODE", resourceCulture);
            }
        }
        
        public static string NON_CONTINUOUS_SINGLE_VALUE {
            get {
                return ResourceManager.GetString("NON_CONTINUOUS_SINGLE_VALUE", resourceCulture);
            }
        }
        
        public static string NON_FLOAT_CANNOT_CONTAIN_FRACTION {
            get {
                return ResourceManager.GetString("NON_FLOAT_CANNOT_CONTAIN_FRACTION", resourceCulture);
            }
        }
        
        public static string NON_GPS {
            get {
                return ResourceManager.GetString("NON_GPS", resourceCulture);
            }
        }
        
        public static string NONE {
            get {
                return ResourceManager.GetString("NONE", resourceCulture);
            }
        }
        
        public static string NONE_ABBR {
            get {
                return ResourceManager.GetString("NONE_ABBR", resourceCulture);
            }
        }
        
        public static string NORM_REFERENCE_CHAIN {
            get {
                return ResourceManager.GetString("NORM_REFERENCE_CHAIN", resourceCulture);
            }
        }

        public static string NORMAL {
            get {
                return ResourceManager.GetString("NORMAL", resourceCulture);
            }
        }
        
        public static string NORMAL_DISTRIBUTION {
            get {
                return ResourceManager.GetString("NORMAL_DISTRIBUTION", resourceCulture);
            }
        }
        
        public static string NORMAL_DISTRIBUTION_CURVE {
            get {
                return ResourceManager.GetString("NORMAL_DISTRIBUTION_CURVE", resourceCulture);
            }
        }
        
        public static string NORMAL_MODE {
            get {
                return ResourceManager.GetString("NORMAL_MODE", resourceCulture);
            }
        }
        
        public static string NORMALIZATION {
            get {
                return ResourceManager.GetString("NORMALIZATION", resourceCulture);
            }
        }
        
        public static string NORMALIZATION_PROPERTY {
            get {
                return ResourceManager.GetString("NORMALIZATION_PROPERTY", resourceCulture);
            }
        }
        
        public static string NORMALIZATION_REFERENCE {
            get {
                return ResourceManager.GetString("NORMALIZATION_REFERENCE", resourceCulture);
            }
        }
        
        public static string NORMALIZATIONS {
            get {
                return ResourceManager.GetString("NORMALIZATIONS", resourceCulture);
            }
        }
        
        public static string NORMALIZE {
            get {
                return ResourceManager.GetString("NORMALIZE", resourceCulture);
            }
        }
        
        public static string NORMALIZE_AREA {
            get {
                return ResourceManager.GetString("NORMALIZE_AREA", resourceCulture);
            }
        }

        public static string NORMALIZED_CONSUMPTION {
            get {
                return ResourceManager.GetString("NORMALIZED_CONSUMPTION", resourceCulture);
            }
        }
        
        public static string NORMALIZED_VALUE {
            get {
                return ResourceManager.GetString("NORMALIZED_VALUE", resourceCulture);
            }
        }
        
        public static string NOT_APPLICABLE {
            get {
                return ResourceManager.GetString("NOT_APPLICABLE", resourceCulture);
            }
        }
        
        public static string NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("NOT_AVAILABLE", resourceCulture);
            }
        }
        
        public static string NOT_CURRENTLY_IMPLEMENTED {
            get {
                return ResourceManager.GetString("NOT_CURRENTLY_IMPLEMENTED", resourceCulture);
            }
        }
        
        public static string NOT_ENFORCED {
            get {
                return ResourceManager.GetString("NOT_ENFORCED", resourceCulture);
            }
        }
        
        public static string NOT_EVALUATED {
            get {
                return ResourceManager.GetString("NOT_EVALUATED", resourceCulture);
            }
        }
        
        public static string NOT_LIKE {
            get {
                return ResourceManager.GetString("NOT_LIKE", resourceCulture);
            }
        }
        
        public static string NOT_LOADED {
            get {
                return ResourceManager.GetString("NOT_LOADED", resourceCulture);
            }
        }
        
        public static string NOT_RATED {
            get {
                return ResourceManager.GetString("NOT_RATED", resourceCulture);
            }
        }
        
        public static string NOT_SET {
            get {
                return ResourceManager.GetString("NOT_SET", resourceCulture);
            }
        }
        
        public static string NOT_SYNCHRONIZED {
            get {
                return ResourceManager.GetString("NOT_SYNCHRONIZED", resourceCulture);
            }
        }
        
        public static string NOT_USED {
            get {
                return ResourceManager.GetString("NOT_USED", resourceCulture);
            }
        }
        
        public static string NOTES {
            get {
                return ResourceManager.GetString("NOTES", resourceCulture);
            }
        }
        
        public static string NOTIFICATION {
            get {
                return ResourceManager.GetString("NOTIFICATION", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_LIST {
            get {
                return ResourceManager.GetString("NOTIFICATION_LIST", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_LIST_MANAGER {
            get {
                return ResourceManager.GetString("NOTIFICATION_LIST_MANAGER", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_LISTS {
            get {
                return ResourceManager.GetString("NOTIFICATION_LISTS", resourceCulture);
            }
        }
        
        public static string NOVEMBER {
            get {
                return ResourceManager.GetString("NOVEMBER", resourceCulture);
            }
        }
        
        public static string NOVEMBER_ABBR {
            get {
                return ResourceManager.GetString("NOVEMBER_ABBR", resourceCulture);
            }
        }
        
        public static string NOW {
            get {
                return ResourceManager.GetString("NOW", resourceCulture);
            }
        }
        
        public static string NULL {
            get {
                return ResourceManager.GetString("NULL", resourceCulture);
            }
        }
        
        public static string NUM_INTERP_VALUES {
            get {
                return ResourceManager.GetString("NUM_INTERP_VALUES", resourceCulture);
            }
        }
        
        public static string NUMBER {
            get {
                return ResourceManager.GetString("NUMBER", resourceCulture);
            }
        }
        
        public static string NUMBER_OF_ALARMS_IN_EVENT_VIEWER {
            get {
                return ResourceManager.GetString("NUMBER_OF_ALARMS_IN_EVENT_VIEWER", resourceCulture);
            }
        }
        
        public static string NUMBER_OF_BUILDINGS {
            get {
                return ResourceManager.GetString("NUMBER_OF_BUILDINGS", resourceCulture);
            }
        }
        
        public static string NUMBER_OF_CASH_REGISTERS {
            get {
                return ResourceManager.GetString("NUMBER_OF_CASH_REGISTERS", resourceCulture);
            }
        }
        
        public static string NUMBER_OF_COMMON_LAUNDRY_HOOKUPS {
            get {
                return ResourceManager.GetString("NUMBER_OF_COMMON_LAUNDRY_HOOKUPS", resourceCulture);
            }
        }
        
        public static string NUMBER_OF_COPIES {
            get {
                return ResourceManager.GetString("NUMBER_OF_COPIES", resourceCulture);
            }
        }
        
        public static string NUMBER_OF_DAYS {
            get {
                return ResourceManager.GetString("NUMBER_OF_DAYS", resourceCulture);
            }
        }
        
        public static string NUMBER_OF_DISHWASHERS_IN_INDIVIDUAL_UNITS {
            get {
                return ResourceManager.GetString("NUMBER_OF_DISHWASHERS_IN_INDIVIDUAL_UNITS", resourceCulture);
            }
        }
        
        public static string NUMBER_OF_FLOORS {
            get {
                return ResourceManager.GetString("NUMBER_OF_FLOORS", resourceCulture);
            }
        }
        
        public static string NUMBER_OF_LAUNDRY_HOOKUPS_IN_INDIVIDUAL_UNITS {
            get {
                return ResourceManager.GetString("NUMBER_OF_LAUNDRY_HOOKUPS_IN_INDIVIDUAL_UNITS", resourceCulture);
            }
        }
        
        public static string NUMBER_OF_LICENSED_BEDS {
            get {
                return ResourceManager.GetString("NUMBER_OF_LICENSED_BEDS", resourceCulture);
            }
        }
        
        public static string NUMBER_OF_MONTH {
            get {
                return ResourceManager.GetString("NUMBER_OF_MONTH", resourceCulture);
            }
        }
        
        public static string NUMBER_OF_PCS {
            get {
                return ResourceManager.GetString("NUMBER_OF_PCS", resourceCulture);
            }
        }
    }
}
