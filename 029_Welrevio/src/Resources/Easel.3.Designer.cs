namespace Resources {
    public partial class Easel {
        
        public static string CUSTOM_TREE {
            get {
                return ResourceManager.GetString("CUSTOM_TREE", resourceCulture);
            }
        }
        
        public static string CUSTOM_TREES {
            get {
                return ResourceManager.GetString("CUSTOM_TREES", resourceCulture);
            }
        }
        
        public static string CUSTOM_VIEW {
            get {
                return ResourceManager.GetString("CUSTOM_VIEW", resourceCulture);
            }
        }
        
        public static string CUSTOMER {
            get {
                return ResourceManager.GetString("CUSTOMER", resourceCulture);
            }
        }
        
        public static string CUSTOMER_ID {
            get {
                return ResourceManager.GetString("CUSTOMER_ID", resourceCulture);
            }
        }
        
        public static string CUSTOMER_TRACKING {
            get {
                return ResourceManager.GetString("CUSTOMER_TRACKING", resourceCulture);
            }
        }
        
        public static string CYCLE_DURATION {
            get {
                return ResourceManager.GetString("CYCLE_DURATION", resourceCulture);
            }
        }
        
        public static string DAILY {
            get {
                return ResourceManager.GetString("DAILY", resourceCulture);
            }
        }
        
        public static string DAILY_AGGREGATION_VALUE {
            get {
                return ResourceManager.GetString("DAILY_AGGREGATION_VALUE", resourceCulture);
            }
        }
        
        public static string DAILY_AGGREGATIONS {
            get {
                return ResourceManager.GetString("DAILY_AGGREGATIONS", resourceCulture);
            }
        }
        
        public static string DAILY_BAR {
            get {
                return ResourceManager.GetString("DAILY_BAR", resourceCulture);
            }
        }
        
        public static string DAILY_STATS {
            get {
                return ResourceManager.GetString("DAILY_STATS", resourceCulture);
            }
        }
        
        public static string DAILY_STATS_DESCRIPTION {
            get {
                return ResourceManager.GetString("DAILY_STATS_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string DALREZ_1000 {
            get {
                return ResourceManager.GetString("DALREZ_1000", resourceCulture);
            }
        }
        
        public static string DALREZ_10000 {
            get {
                return ResourceManager.GetString("DALREZ_10000", resourceCulture);
            }
        }
        
        public static string DALREZ_10001 {
            get {
                return ResourceManager.GetString("DALREZ_10001", resourceCulture);
            }
        }
        
        public static string DALREZ_1001 {
            get {
                return ResourceManager.GetString("DALREZ_1001", resourceCulture);
            }
        }
        
        public static string DALREZ_1002 {
            get {
                return ResourceManager.GetString("DALREZ_1002", resourceCulture);
            }
        }
        
        public static string DALREZ_1003 {
            get {
                return ResourceManager.GetString("DALREZ_1003", resourceCulture);
            }
        }
        
        public static string DALREZ_1004 {
            get {
                return ResourceManager.GetString("DALREZ_1004", resourceCulture);
            }
        }
        
        public static string DALREZ_1005 {
            get {
                return ResourceManager.GetString("DALREZ_1005", resourceCulture);
            }
        }
        
        public static string DALREZ_1006 {
            get {
                return ResourceManager.GetString("DALREZ_1006", resourceCulture);
            }
        }
        
        public static string DALREZ_1007 {
            get {
                return ResourceManager.GetString("DALREZ_1007", resourceCulture);
            }
        }
        
        public static string DALREZ_1008 {
            get {
                return ResourceManager.GetString("DALREZ_1008", resourceCulture);
            }
        }
        
        public static string DALREZ_1009 {
            get {
                return ResourceManager.GetString("DALREZ_1009", resourceCulture);
            }
        }
        
        public static string DALREZ_1010 {
            get {
                return ResourceManager.GetString("DALREZ_1010", resourceCulture);
            }
        }
        
        public static string DALREZ_10100 {
            get {
                return ResourceManager.GetString("DALREZ_10100", resourceCulture);
            }
        }
        
        public static string DALREZ_1011 {
            get {
                return ResourceManager.GetString("DALREZ_1011", resourceCulture);
            }
        }
        
        public static string DALREZ_1012 {
            get {
                return ResourceManager.GetString("DALREZ_1012", resourceCulture);
            }
        }
        
        public static string DALREZ_1013 {
            get {
                return ResourceManager.GetString("DALREZ_1013", resourceCulture);
            }
        }
        
        public static string DALREZ_1014 {
            get {
                return ResourceManager.GetString("DALREZ_1014", resourceCulture);
            }
        }
        
        public static string DALREZ_1015 {
            get {
                return ResourceManager.GetString("DALREZ_1015", resourceCulture);
            }
        }
        
        public static string DALREZ_1016 {
            get {
                return ResourceManager.GetString("DALREZ_1016", resourceCulture);
            }
        }
        
        public static string DALREZ_1017 {
            get {
                return ResourceManager.GetString("DALREZ_1017", resourceCulture);
            }
        }
        
        public static string DALREZ_1018 {
            get {
                return ResourceManager.GetString("DALREZ_1018", resourceCulture);
            }
        }
        
        public static string DALREZ_1019 {
            get {
                return ResourceManager.GetString("DALREZ_1019", resourceCulture);
            }
        }
        
        public static string DALREZ_1020 {
            get {
                return ResourceManager.GetString("DALREZ_1020", resourceCulture);
            }
        }
        
        public static string DALREZ_10200 {
            get {
                return ResourceManager.GetString("DALREZ_10200", resourceCulture);
            }
        }
        
        public static string DALREZ_1021 {
            get {
                return ResourceManager.GetString("DALREZ_1021", resourceCulture);
            }
        }
        
        public static string DALREZ_1022 {
            get {
                return ResourceManager.GetString("DALREZ_1022", resourceCulture);
            }
        }
        
        public static string DALREZ_1023 {
            get {
                return ResourceManager.GetString("DALREZ_1023", resourceCulture);
            }
        }
        
        public static string DALREZ_1024 {
            get {
                return ResourceManager.GetString("DALREZ_1024", resourceCulture);
            }
        }
        
        public static string DALREZ_1025 {
            get {
                return ResourceManager.GetString("DALREZ_1025", resourceCulture);
            }
        }
        
        public static string DALREZ_1026 {
            get {
                return ResourceManager.GetString("DALREZ_1026", resourceCulture);
            }
        }
        
        public static string DALREZ_1027 {
            get {
                return ResourceManager.GetString("DALREZ_1027", resourceCulture);
            }
        }
        
        public static string DALREZ_1028 {
            get {
                return ResourceManager.GetString("DALREZ_1028", resourceCulture);
            }
        }
        
        public static string DALREZ_1029 {
            get {
                return ResourceManager.GetString("DALREZ_1029", resourceCulture);
            }
        }
        
        public static string DALREZ_1030 {
            get {
                return ResourceManager.GetString("DALREZ_1030", resourceCulture);
            }
        }
        
        public static string DALREZ_10300 {
            get {
                return ResourceManager.GetString("DALREZ_10300", resourceCulture);
            }
        }
        
        public static string DALREZ_10301 {
            get {
                return ResourceManager.GetString("DALREZ_10301", resourceCulture);
            }
        }
        
        public static string DALREZ_1031 {
            get {
                return ResourceManager.GetString("DALREZ_1031", resourceCulture);
            }
        }
        
        public static string DALREZ_1032 {
            get {
                return ResourceManager.GetString("DALREZ_1032", resourceCulture);
            }
        }
        
        public static string DALREZ_1033 {
            get {
                return ResourceManager.GetString("DALREZ_1033", resourceCulture);
            }
        }
        
        public static string DALREZ_1034 {
            get {
                return ResourceManager.GetString("DALREZ_1034", resourceCulture);
            }
        }
        
        public static string DALREZ_1035 {
            get {
                return ResourceManager.GetString("DALREZ_1035", resourceCulture);
            }
        }
        
        public static string DALREZ_1036 {
            get {
                return ResourceManager.GetString("DALREZ_1036", resourceCulture);
            }
        }
        
        public static string DALREZ_1037 {
            get {
                return ResourceManager.GetString("DALREZ_1037", resourceCulture);
            }
        }
        
        public static string DALREZ_1038 {
            get {
                return ResourceManager.GetString("DALREZ_1038", resourceCulture);
            }
        }
        
        public static string DALREZ_1039 {
            get {
                return ResourceManager.GetString("DALREZ_1039", resourceCulture);
            }
        }
        
        public static string DALREZ_1040 {
            get {
                return ResourceManager.GetString("DALREZ_1040", resourceCulture);
            }
        }
        
        public static string DALREZ_10400 {
            get {
                return ResourceManager.GetString("DALREZ_10400", resourceCulture);
            }
        }
        
        public static string DALREZ_1041 {
            get {
                return ResourceManager.GetString("DALREZ_1041", resourceCulture);
            }
        }
        
        public static string DALREZ_1042 {
            get {
                return ResourceManager.GetString("DALREZ_1042", resourceCulture);
            }
        }
        
        public static string DALREZ_1043 {
            get {
                return ResourceManager.GetString("DALREZ_1043", resourceCulture);
            }
        }
        
        public static string DALREZ_1044 {
            get {
                return ResourceManager.GetString("DALREZ_1044", resourceCulture);
            }
        }
        
        public static string DALREZ_1045 {
            get {
                return ResourceManager.GetString("DALREZ_1045", resourceCulture);
            }
        }
        
        public static string DALREZ_1046 {
            get {
                return ResourceManager.GetString("DALREZ_1046", resourceCulture);
            }
        }
        
        public static string DALREZ_1047 {
            get {
                return ResourceManager.GetString("DALREZ_1047", resourceCulture);
            }
        }
        
        public static string DALREZ_1048 {
            get {
                return ResourceManager.GetString("DALREZ_1048", resourceCulture);
            }
        }
        
        public static string DALREZ_1049 {
            get {
                return ResourceManager.GetString("DALREZ_1049", resourceCulture);
            }
        }
        
        public static string DALREZ_1050 {
            get {
                return ResourceManager.GetString("DALREZ_1050", resourceCulture);
            }
        }
        
        public static string DALREZ_10500 {
            get {
                return ResourceManager.GetString("DALREZ_10500", resourceCulture);
            }
        }
        
        public static string DALREZ_10501 {
            get {
                return ResourceManager.GetString("DALREZ_10501", resourceCulture);
            }
        }
        
        public static string DALREZ_1051 {
            get {
                return ResourceManager.GetString("DALREZ_1051", resourceCulture);
            }
        }
        
        public static string DALREZ_1052 {
            get {
                return ResourceManager.GetString("DALREZ_1052", resourceCulture);
            }
        }
        
        public static string DALREZ_1053 {
            get {
                return ResourceManager.GetString("DALREZ_1053", resourceCulture);
            }
        }
        
        public static string DALREZ_1054 {
            get {
                return ResourceManager.GetString("DALREZ_1054", resourceCulture);
            }
        }
        
        public static string DALREZ_1055 {
            get {
                return ResourceManager.GetString("DALREZ_1055", resourceCulture);
            }
        }
        
        public static string DALREZ_1056 {
            get {
                return ResourceManager.GetString("DALREZ_1056", resourceCulture);
            }
        }
        
        public static string DALREZ_1057 {
            get {
                return ResourceManager.GetString("DALREZ_1057", resourceCulture);
            }
        }
        
        public static string DALREZ_1058 {
            get {
                return ResourceManager.GetString("DALREZ_1058", resourceCulture);
            }
        }
        
        public static string DALREZ_1059 {
            get {
                return ResourceManager.GetString("DALREZ_1059", resourceCulture);
            }
        }
        
        public static string DALREZ_1060 {
            get {
                return ResourceManager.GetString("DALREZ_1060", resourceCulture);
            }
        }
        
        public static string DALREZ_10600 {
            get {
                return ResourceManager.GetString("DALREZ_10600", resourceCulture);
            }
        }
        
        public static string DALREZ_1061 {
            get {
                return ResourceManager.GetString("DALREZ_1061", resourceCulture);
            }
        }
        
        public static string DALREZ_1063 {
            get {
                return ResourceManager.GetString("DALREZ_1063", resourceCulture);
            }
        }
        
        public static string DALREZ_1064 {
            get {
                return ResourceManager.GetString("DALREZ_1064", resourceCulture);
            }
        }
        
        public static string DALREZ_1065 {
            get {
                return ResourceManager.GetString("DALREZ_1065", resourceCulture);
            }
        }
        
        public static string DALREZ_1066 {
            get {
                return ResourceManager.GetString("DALREZ_1066", resourceCulture);
            }
        }
        
        public static string DALREZ_1067 {
            get {
                return ResourceManager.GetString("DALREZ_1067", resourceCulture);
            }
        }
        
        public static string DALREZ_1068 {
            get {
                return ResourceManager.GetString("DALREZ_1068", resourceCulture);
            }
        }
        
        public static string DALREZ_1069 {
            get {
                return ResourceManager.GetString("DALREZ_1069", resourceCulture);
            }
        }
        
        public static string DALREZ_1070 {
            get {
                return ResourceManager.GetString("DALREZ_1070", resourceCulture);
            }
        }
        
        public static string DALREZ_1071 {
            get {
                return ResourceManager.GetString("DALREZ_1071", resourceCulture);
            }
        }
        
        public static string DALREZ_1072 {
            get {
                return ResourceManager.GetString("DALREZ_1072", resourceCulture);
            }
        }
        
        public static string DALREZ_1073 {
            get {
                return ResourceManager.GetString("DALREZ_1073", resourceCulture);
            }
        }
        
        public static string DALREZ_1074 {
            get {
                return ResourceManager.GetString("DALREZ_1074", resourceCulture);
            }
        }
        
        public static string DALREZ_1075 {
            get {
                return ResourceManager.GetString("DALREZ_1075", resourceCulture);
            }
        }
        
        public static string DALREZ_1076 {
            get {
                return ResourceManager.GetString("DALREZ_1076", resourceCulture);
            }
        }
        
        public static string DALREZ_1077 {
            get {
                return ResourceManager.GetString("DALREZ_1077", resourceCulture);
            }
        }
        
        public static string DALREZ_1078 {
            get {
                return ResourceManager.GetString("DALREZ_1078", resourceCulture);
            }
        }
        
        public static string DALREZ_1079 {
            get {
                return ResourceManager.GetString("DALREZ_1079", resourceCulture);
            }
        }
        
        public static string DALREZ_1080 {
            get {
                return ResourceManager.GetString("DALREZ_1080", resourceCulture);
            }
        }
        
        public static string DALREZ_10801 {
            get {
                return ResourceManager.GetString("DALREZ_10801", resourceCulture);
            }
        }
        
        public static string DALREZ_1081 {
            get {
                return ResourceManager.GetString("DALREZ_1081", resourceCulture);
            }
        }
        
        public static string DALREZ_1082 {
            get {
                return ResourceManager.GetString("DALREZ_1082", resourceCulture);
            }
        }
        
        public static string DALREZ_1083 {
            get {
                return ResourceManager.GetString("DALREZ_1083", resourceCulture);
            }
        }
        
        public static string DALREZ_1084 {
            get {
                return ResourceManager.GetString("DALREZ_1084", resourceCulture);
            }
        }
        
        public static string DALREZ_1085 {
            get {
                return ResourceManager.GetString("DALREZ_1085", resourceCulture);
            }
        }
        
        public static string DALREZ_1086 {
            get {
                return ResourceManager.GetString("DALREZ_1086", resourceCulture);
            }
        }
        
        public static string DALREZ_1087 {
            get {
                return ResourceManager.GetString("DALREZ_1087", resourceCulture);
            }
        }
        
        public static string DALREZ_1088 {
            get {
                return ResourceManager.GetString("DALREZ_1088", resourceCulture);
            }
        }
        
        public static string DALREZ_1089 {
            get {
                return ResourceManager.GetString("DALREZ_1089", resourceCulture);
            }
        }
        
        public static string DALREZ_1090 {
            get {
                return ResourceManager.GetString("DALREZ_1090", resourceCulture);
            }
        }
        
        public static string DALREZ_1091 {
            get {
                return ResourceManager.GetString("DALREZ_1091", resourceCulture);
            }
        }
        
        public static string DALREZ_1092 {
            get {
                return ResourceManager.GetString("DALREZ_1092", resourceCulture);
            }
        }
        
        public static string DALREZ_1093 {
            get {
                return ResourceManager.GetString("DALREZ_1093", resourceCulture);
            }
        }
        
        public static string DALREZ_1094 {
            get {
                return ResourceManager.GetString("DALREZ_1094", resourceCulture);
            }
        }
        
        public static string DALREZ_1095 {
            get {
                return ResourceManager.GetString("DALREZ_1095", resourceCulture);
            }
        }
        
        public static string DALREZ_1096 {
            get {
                return ResourceManager.GetString("DALREZ_1096", resourceCulture);
            }
        }
        
        public static string DALREZ_1097 {
            get {
                return ResourceManager.GetString("DALREZ_1097", resourceCulture);
            }
        }
        
        public static string DALREZ_1103 {
            get {
                return ResourceManager.GetString("DALREZ_1103", resourceCulture);
            }
        }
        
        public static string DALREZ_1104 {
            get {
                return ResourceManager.GetString("DALREZ_1104", resourceCulture);
            }
        }
        
        public static string DALREZ_1105 {
            get {
                return ResourceManager.GetString("DALREZ_1105", resourceCulture);
            }
        }
        
        public static string DALREZ_1106 {
            get {
                return ResourceManager.GetString("DALREZ_1106", resourceCulture);
            }
        }
        
        public static string DALREZ_1107 {
            get {
                return ResourceManager.GetString("DALREZ_1107", resourceCulture);
            }
        }
        
        public static string DALREZ_1108 {
            get {
                return ResourceManager.GetString("DALREZ_1108", resourceCulture);
            }
        }
        
        public static string DALREZ_1109 {
            get {
                return ResourceManager.GetString("DALREZ_1109", resourceCulture);
            }
        }
        
        public static string DALREZ_1110 {
            get {
                return ResourceManager.GetString("DALREZ_1110", resourceCulture);
            }
        }
        
        public static string DALREZ_1111 {
            get {
                return ResourceManager.GetString("DALREZ_1111", resourceCulture);
            }
        }
        
        public static string DALREZ_1112 {
            get {
                return ResourceManager.GetString("DALREZ_1112", resourceCulture);
            }
        }
        
        public static string DALREZ_1113 {
            get {
                return ResourceManager.GetString("DALREZ_1113", resourceCulture);
            }
        }
        
        public static string DALREZ_1114 {
            get {
                return ResourceManager.GetString("DALREZ_1114", resourceCulture);
            }
        }
        
        public static string DALREZ_1115 {
            get {
                return ResourceManager.GetString("DALREZ_1115", resourceCulture);
            }
        }
        
        public static string DALREZ_1116 {
            get {
                return ResourceManager.GetString("DALREZ_1116", resourceCulture);
            }
        }
        
        public static string DALREZ_1117 {
            get {
                return ResourceManager.GetString("DALREZ_1117", resourceCulture);
            }
        }
        
        public static string DALREZ_1118 {
            get {
                return ResourceManager.GetString("DALREZ_1118", resourceCulture);
            }
        }
        
        public static string DALREZ_1119 {
            get {
                return ResourceManager.GetString("DALREZ_1119", resourceCulture);
            }
        }
        
        public static string DALREZ_1120 {
            get {
                return ResourceManager.GetString("DALREZ_1120", resourceCulture);
            }
        }
        
        public static string DALREZ_1121 {
            get {
                return ResourceManager.GetString("DALREZ_1121", resourceCulture);
            }
        }
        
        public static string DALREZ_1122 {
            get {
                return ResourceManager.GetString("DALREZ_1122", resourceCulture);
            }
        }
        
        public static string DALREZ_1123 {
            get {
                return ResourceManager.GetString("DALREZ_1123", resourceCulture);
            }
        }
        
        public static string DALREZ_1124 {
            get {
                return ResourceManager.GetString("DALREZ_1124", resourceCulture);
            }
        }
        
        public static string DALREZ_1126 {
            get {
                return ResourceManager.GetString("DALREZ_1126", resourceCulture);
            }
        }
        
        public static string DALREZ_1127 {
            get {
                return ResourceManager.GetString("DALREZ_1127", resourceCulture);
            }
        }
        
        public static string DALREZ_1128 {
            get {
                return ResourceManager.GetString("DALREZ_1128", resourceCulture);
            }
        }
        
        public static string DALREZ_1129 {
            get {
                return ResourceManager.GetString("DALREZ_1129", resourceCulture);
            }
        }
        
        public static string DALREZ_1130 {
            get {
                return ResourceManager.GetString("DALREZ_1130", resourceCulture);
            }
        }
        
        public static string DALREZ_1131 {
            get {
                return ResourceManager.GetString("DALREZ_1131", resourceCulture);
            }
        }
        
        public static string DALREZ_1132 {
            get {
                return ResourceManager.GetString("DALREZ_1132", resourceCulture);
            }
        }
        
        public static string DALREZ_1133 {
            get {
                return ResourceManager.GetString("DALREZ_1133", resourceCulture);
            }
        }
        
        public static string DALREZ_1134 {
            get {
                return ResourceManager.GetString("DALREZ_1134", resourceCulture);
            }
        }
        
        public static string DALREZ_1135 {
            get {
                return ResourceManager.GetString("DALREZ_1135", resourceCulture);
            }
        }
        
        public static string DALREZ_1136 {
            get {
                return ResourceManager.GetString("DALREZ_1136", resourceCulture);
            }
        }
        
        public static string DALREZ_1137 {
            get {
                return ResourceManager.GetString("DALREZ_1137", resourceCulture);
            }
        }
        
        public static string DALREZ_1138 {
            get {
                return ResourceManager.GetString("DALREZ_1138", resourceCulture);
            }
        }
        
        public static string DALREZ_1139 {
            get {
                return ResourceManager.GetString("DALREZ_1139", resourceCulture);
            }
        }
        
        public static string DALREZ_1140 {
            get {
                return ResourceManager.GetString("DALREZ_1140", resourceCulture);
            }
        }
        
        public static string DALREZ_1141 {
            get {
                return ResourceManager.GetString("DALREZ_1141", resourceCulture);
            }
        }
        
        public static string DALREZ_1142 {
            get {
                return ResourceManager.GetString("DALREZ_1142", resourceCulture);
            }
        }
        
        public static string DALREZ_14100 {
            get {
                return ResourceManager.GetString("DALREZ_14100", resourceCulture);
            }
        }
        
        public static string DALREZ_14101 {
            get {
                return ResourceManager.GetString("DALREZ_14101", resourceCulture);
            }
        }
        
        public static string DALREZ_14102 {
            get {
                return ResourceManager.GetString("DALREZ_14102", resourceCulture);
            }
        }
        
        public static string DALREZ_14103 {
            get {
                return ResourceManager.GetString("DALREZ_14103", resourceCulture);
            }
        }
        
        public static string DALREZ_14104 {
            get {
                return ResourceManager.GetString("DALREZ_14104", resourceCulture);
            }
        }
        
        public static string DALREZ_17201 {
            get {
                return ResourceManager.GetString("DALREZ_17201", resourceCulture);
            }
        }
        
        public static string DALREZ_17202 {
            get {
                return ResourceManager.GetString("DALREZ_17202", resourceCulture);
            }
        }
        
        public static string DALREZ_17203 {
            get {
                return ResourceManager.GetString("DALREZ_17203", resourceCulture);
            }
        }
        
        public static string DALREZ_1900 {
            get {
                return ResourceManager.GetString("DALREZ_1900", resourceCulture);
            }
        }
        
        public static string DALREZ_1901 {
            get {
                return ResourceManager.GetString("DALREZ_1901", resourceCulture);
            }
        }
        
        public static string DALREZ_1902 {
            get {
                return ResourceManager.GetString("DALREZ_1902", resourceCulture);
            }
        }
        
        public static string DALREZ_1903 {
            get {
                return ResourceManager.GetString("DALREZ_1903", resourceCulture);
            }
        }
        
        public static string DALREZ_1904 {
            get {
                return ResourceManager.GetString("DALREZ_1904", resourceCulture);
            }
        }
        
        public static string DALREZ_2000 {
            get {
                return ResourceManager.GetString("DALREZ_2000", resourceCulture);
            }
        }
        
        public static string DALREZ_2001 {
            get {
                return ResourceManager.GetString("DALREZ_2001", resourceCulture);
            }
        }
        
        public static string DALREZ_2002 {
            get {
                return ResourceManager.GetString("DALREZ_2002", resourceCulture);
            }
        }
        
        public static string DALREZ_2003 {
            get {
                return ResourceManager.GetString("DALREZ_2003", resourceCulture);
            }
        }
        
        public static string DALREZ_2004 {
            get {
                return ResourceManager.GetString("DALREZ_2004", resourceCulture);
            }
        }
        
        public static string DALREZ_2005 {
            get {
                return ResourceManager.GetString("DALREZ_2005", resourceCulture);
            }
        }
        
        public static string DALREZ_2006 {
            get {
                return ResourceManager.GetString("DALREZ_2006", resourceCulture);
            }
        }
        
        public static string DALREZ_2007 {
            get {
                return ResourceManager.GetString("DALREZ_2007", resourceCulture);
            }
        }
        
        public static string DALREZ_20101 {
            get {
                return ResourceManager.GetString("DALREZ_20101", resourceCulture);
            }
        }
        
        public static string DALREZ_20102 {
            get {
                return ResourceManager.GetString("DALREZ_20102", resourceCulture);
            }
        }
        
        public static string DALREZ_2100 {
            get {
                return ResourceManager.GetString("DALREZ_2100", resourceCulture);
            }
        }
        
        public static string DALREZ_2200 {
            get {
                return ResourceManager.GetString("DALREZ_2200", resourceCulture);
            }
        }
        
        public static string DALREZ_2201 {
            get {
                return ResourceManager.GetString("DALREZ_2201", resourceCulture);
            }
        }
        
        public static string DALREZ_2202 {
            get {
                return ResourceManager.GetString("DALREZ_2202", resourceCulture);
            }
        }
        
        public static string DALREZ_2203 {
            get {
                return ResourceManager.GetString("DALREZ_2203", resourceCulture);
            }
        }
        
        public static string DALREZ_2204 {
            get {
                return ResourceManager.GetString("DALREZ_2204", resourceCulture);
            }
        }
        
        public static string DALREZ_2205 {
            get {
                return ResourceManager.GetString("DALREZ_2205", resourceCulture);
            }
        }
        
        public static string DALREZ_2206 {
            get {
                return ResourceManager.GetString("DALREZ_2206", resourceCulture);
            }
        }
        
        public static string DALREZ_2207 {
            get {
                return ResourceManager.GetString("DALREZ_2207", resourceCulture);
            }
        }
        
        public static string DALREZ_2208 {
            get {
                return ResourceManager.GetString("DALREZ_2208", resourceCulture);
            }
        }
        
        public static string DALREZ_2209 {
            get {
                return ResourceManager.GetString("DALREZ_2209", resourceCulture);
            }
        }
        
        public static string DALREZ_2210 {
            get {
                return ResourceManager.GetString("DALREZ_2210", resourceCulture);
            }
        }
        
        public static string DALREZ_2211 {
            get {
                return ResourceManager.GetString("DALREZ_2211", resourceCulture);
            }
        }
        
        public static string DALREZ_2212 {
            get {
                return ResourceManager.GetString("DALREZ_2212", resourceCulture);
            }
        }
        
        public static string DALREZ_2213 {
            get {
                return ResourceManager.GetString("DALREZ_2213", resourceCulture);
            }
        }
        
        public static string DALREZ_2214 {
            get {
                return ResourceManager.GetString("DALREZ_2214", resourceCulture);
            }
        }
        
        public static string DALREZ_2215 {
            get {
                return ResourceManager.GetString("DALREZ_2215", resourceCulture);
            }
        }
        
        public static string DALREZ_2216 {
            get {
                return ResourceManager.GetString("DALREZ_2216", resourceCulture);
            }
        }
        
        public static string DALREZ_2217 {
            get {
                return ResourceManager.GetString("DALREZ_2217", resourceCulture);
            }
        }
        
        public static string DALREZ_2300 {
            get {
                return ResourceManager.GetString("DALREZ_2300", resourceCulture);
            }
        }
        
        public static string DALREZ_2301 {
            get {
                return ResourceManager.GetString("DALREZ_2301", resourceCulture);
            }
        }
        
        public static string DALREZ_2302 {
            get {
                return ResourceManager.GetString("DALREZ_2302", resourceCulture);
            }
        }
        
        public static string DALREZ_2303 {
            get {
                return ResourceManager.GetString("DALREZ_2303", resourceCulture);
            }
        }
        
        public static string DALREZ_2400 {
            get {
                return ResourceManager.GetString("DALREZ_2400", resourceCulture);
            }
        }
        
        public static string DALREZ_24001 {
            get {
                return ResourceManager.GetString("DALREZ_24001", resourceCulture);
            }
        }
        
        public static string DALREZ_24002 {
            get {
                return ResourceManager.GetString("DALREZ_24002", resourceCulture);
            }
        }
        
        public static string DALREZ_2401 {
            get {
                return ResourceManager.GetString("DALREZ_2401", resourceCulture);
            }
        }
        
        public static string DALREZ_2402 {
            get {
                return ResourceManager.GetString("DALREZ_2402", resourceCulture);
            }
        }
        
        public static string DALREZ_2403 {
            get {
                return ResourceManager.GetString("DALREZ_2403", resourceCulture);
            }
        }
        
        public static string DALREZ_2404 {
            get {
                return ResourceManager.GetString("DALREZ_2404", resourceCulture);
            }
        }
        
        public static string DALREZ_2500 {
            get {
                return ResourceManager.GetString("DALREZ_2500", resourceCulture);
            }
        }
        
        public static string DALREZ_25001 {
            get {
                return ResourceManager.GetString("DALREZ_25001", resourceCulture);
            }
        }
        
        public static string DALREZ_25002 {
            get {
                return ResourceManager.GetString("DALREZ_25002", resourceCulture);
            }
        }
        
        public static string DALREZ_2501 {
            get {
                return ResourceManager.GetString("DALREZ_2501", resourceCulture);
            }
        }
        
        public static string DALREZ_2502 {
            get {
                return ResourceManager.GetString("DALREZ_2502", resourceCulture);
            }
        }
        
        public static string DALREZ_2503 {
            get {
                return ResourceManager.GetString("DALREZ_2503", resourceCulture);
            }
        }
        
        public static string DALREZ_2504 {
            get {
                return ResourceManager.GetString("DALREZ_2504", resourceCulture);
            }
        }
        
        public static string DALREZ_2505 {
            get {
                return ResourceManager.GetString("DALREZ_2505", resourceCulture);
            }
        }
        
        public static string DALREZ_2506 {
            get {
                return ResourceManager.GetString("DALREZ_2506", resourceCulture);
            }
        }
        
        public static string DALREZ_2507 {
            get {
                return ResourceManager.GetString("DALREZ_2507", resourceCulture);
            }
        }
        
        public static string DALREZ_2508 {
            get {
                return ResourceManager.GetString("DALREZ_2508", resourceCulture);
            }
        }
        
        public static string DALREZ_2509 {
            get {
                return ResourceManager.GetString("DALREZ_2509", resourceCulture);
            }
        }
        
        public static string DALREZ_2510 {
            get {
                return ResourceManager.GetString("DALREZ_2510", resourceCulture);
            }
        }
        
        public static string DALREZ_2511 {
            get {
                return ResourceManager.GetString("DALREZ_2511", resourceCulture);
            }
        }
        
        public static string DALREZ_2512 {
            get {
                return ResourceManager.GetString("DALREZ_2512", resourceCulture);
            }
        }
        
        public static string DALREZ_2513 {
            get {
                return ResourceManager.GetString("DALREZ_2513", resourceCulture);
            }
        }
        
        public static string DALREZ_2514 {
            get {
                return ResourceManager.GetString("DALREZ_2514", resourceCulture);
            }
        }
        
        public static string DALREZ_2515 {
            get {
                return ResourceManager.GetString("DALREZ_2515", resourceCulture);
            }
        }
        
        public static string DALREZ_2516 {
            get {
                return ResourceManager.GetString("DALREZ_2516", resourceCulture);
            }
        }
        
        public static string DALREZ_2517 {
            get {
                return ResourceManager.GetString("DALREZ_2517", resourceCulture);
            }
        }
        
        public static string DALREZ_2518 {
            get {
                return ResourceManager.GetString("DALREZ_2518", resourceCulture);
            }
        }
        
        public static string DALREZ_2519 {
            get {
                return ResourceManager.GetString("DALREZ_2519", resourceCulture);
            }
        }
        
        public static string DALREZ_2600 {
            get {
                return ResourceManager.GetString("DALREZ_2600", resourceCulture);
            }
        }
        
        public static string DALREZ_2601 {
            get {
                return ResourceManager.GetString("DALREZ_2601", resourceCulture);
            }
        }
        
        public static string DALREZ_2602 {
            get {
                return ResourceManager.GetString("DALREZ_2602", resourceCulture);
            }
        }
    }
}
