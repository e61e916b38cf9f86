namespace Resources {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Easel {
        
        /// <summary>
        ///   Looks up a localized string similar to Remote data can be embedded via a key to permit separating the markup and JavaScript and dynamically assigning remote data..
        /// </summary>
        public static string REMOTE_DATA_KEY {
            get {
                return ResourceManager.GetString("REMOTE_DATA_KEY", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Any string.
        /// </summary>
        public static string REMOTE_DATA_KEY_TYPE {
            get {
                return ResourceManager.GetString("REMOTE_DATA_KEY_TYPE", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Indicates if remote data feature is enabled..
        /// </summary>
        public static string REMOTE_ENABLED {
            get {
                return ResourceManager.GetString("REMOTE_ENABLED", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Remote data id..
        /// </summary>
        public static string REMOTE_ID {
            get {
                return ResourceManager.GetString("REMOTE_ID", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Defines a service with metadata support..
        /// </summary>
        public static string REMOTE_SOURCE {
            get {
                return ResourceManager.GetString("REMOTE_SOURCE", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Remove.
        /// </summary>
        public static string REMOVE {
            get {
                return ResourceManager.GetString("REMOVE", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Remove Alarm.
        /// </summary>
        public static string REMOVE_ALARM {
            get {
                return ResourceManager.GetString("REMOVE_ALARM", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Remove Group By.
        /// </summary>
        public static string REMOVE_FROM_GROUP_BY {
            get {
                return ResourceManager.GetString("REMOVE_FROM_GROUP_BY", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Remove from Role.
        /// </summary>
        public static string REMOVE_FROM_ROLE {
            get {
                return ResourceManager.GetString("REMOVE_FROM_ROLE", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Remove Parent Bindings.
        /// </summary>
        public static string REMOVE_PARENT_BINDINGS {
            get {
                return ResourceManager.GetString("REMOVE_PARENT_BINDINGS", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Selecting the checkbox below will delete inherited parent bindings; however, parent bindings on the asset, for tools that aren&apos;t displayed as inherited, will not be deleted..
        /// </summary>
        public static string REMOVE_PARENT_BINDINGS_INFO {
            get {
                return ResourceManager.GetString("REMOVE_PARENT_BINDINGS_INFO", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Remove Tags.
        /// </summary>
        public static string REMOVE_TAGS {
            get {
                return ResourceManager.GetString("REMOVE_TAGS", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Remove Tool.
        /// </summary>
        public static string REMOVE_TOOL {
            get {
                return ResourceManager.GetString("REMOVE_TOOL", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Removed.
        /// </summary>
        public static string REMOVED {
            get {
                return ResourceManager.GetString("REMOVED", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Rename.
        /// </summary>
        public static string RENAME {
            get {
                return ResourceManager.GetString("RENAME", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to The renamer is already in use. Re-open Rename Pattern to continue renaming with the renamer.
        /// </summary>
        public static string RENAMER_IN_USE {
            get {
                return ResourceManager.GetString("RENAMER_IN_USE", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Rendering....
        /// </summary>
        public static string RENDERING {
            get {
                return ResourceManager.GetString("RENDERING", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Repeat Every.
        /// </summary>
        public static string REPEAT_EVERY {
            get {
                return ResourceManager.GetString("REPEAT_EVERY", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Replace.
        /// </summary>
        public static string REPLACE {
            get {
                return ResourceManager.GetString("REPLACE", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Replace File.
        /// </summary>
        public static string REPLACE_FILE {
            get {
                return ResourceManager.GetString("REPLACE_FILE", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Replace on Context Change.
        /// </summary>
        public static string REPLACE_ON_CONTEXT_CHANGE {
            get {
                return ResourceManager.GetString("REPLACE_ON_CONTEXT_CHANGE", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Report.
        /// </summary>
        public static string REPORT {
            get {
                return ResourceManager.GetString("REPORT", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Report Attributes.
        /// </summary>
        public static string REPORT_ATTRIBUTES {
            get {
                return ResourceManager.GetString("REPORT_ATTRIBUTES", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Report Builder.
        /// </summary>
        public static string REPORT_BUILDER {
            get {
                return ResourceManager.GetString("REPORT_BUILDER", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Report Configuration.
        /// </summary>
        public static string REPORT_CONFIGURATION {
            get {
                return ResourceManager.GetString("REPORT_CONFIGURATION", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Report Context Lost: User must first select objects in the Content Browser before configuring or viewing this report.
        /// </summary>
        public static string REPORT_CONTEXT_LOST {
            get {
                return ResourceManager.GetString("REPORT_CONTEXT_LOST", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Report Definition.
        /// </summary>
        public static string REPORT_DEFINITION {
            get {
                return ResourceManager.GetString("REPORT_DEFINITION", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Report Definitions.
        /// </summary>
        public static string REPORT_DEFINITIONS {
            get {
                return ResourceManager.GetString("REPORT_DEFINITIONS", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Report Description.
        /// </summary>
        public static string REPORT_DESCRIPTION {
            get {
                return ResourceManager.GetString("REPORT_DESCRIPTION", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Report Group.
        /// </summary>
        public static string REPORT_GROUP {
            get {
                return ResourceManager.GetString("REPORT_GROUP", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Report Information.
        /// </summary>
        public static string REPORT_INFO {
            get {
                return ResourceManager.GetString("REPORT_INFO", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to You do not have access to run this report. Please contact your administrator if you require access..
        /// </summary>
        public static string REPORT_IS_NOT_LICENSED {
            get {
                return ResourceManager.GetString("REPORT_IS_NOT_LICENSED", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Report Logo.
        /// </summary>
        public static string REPORT_LOGO {
            get {
                return ResourceManager.GetString("REPORT_LOGO", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Please select a {0}. Reports can only run against one object at a time.
        /// </summary>
        public static string REPORT_MSG_OBJET_REQUIRED {
            get {
                return ResourceManager.GetString("REPORT_MSG_OBJET_REQUIRED", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Please select a {0} object. Reports can only run against one object at a time..
        /// </summary>
        public static string REPORT_MSG_WRONG_OBJECT_TYPE_GENERIC {
            get {
                return ResourceManager.GetString("REPORT_MSG_WRONG_OBJECT_TYPE_GENERIC", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Please select a {0}. Reports can only run against one object at a time..
        /// </summary>
        public static string REPORT_MSG_WRONG_OBJET_TYPE {
            get {
                return ResourceManager.GetString("REPORT_MSG_WRONG_OBJET_TYPE", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Report Parameters.
        /// </summary>
        public static string REPORT_PARAMETERS {
            get {
                return ResourceManager.GetString("REPORT_PARAMETERS", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Report Theme.
        /// </summary>
        public static string REPORT_THEME {
            get {
                return ResourceManager.GetString("REPORT_THEME", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Report Title.
        /// </summary>
        public static string REPORT_TITLE {
            get {
                return ResourceManager.GetString("REPORT_TITLE", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Reports.
        /// </summary>
        public static string REPORT_VIEWER {
            get {
                return ResourceManager.GetString("REPORT_VIEWER", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Runtime Totals (Last Month).
        /// </summary>
        public static string REPORT_VIEWER_01 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_01", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Runtime Totals (Last 30 Days).
        /// </summary>
        public static string REPORT_VIEWER_02 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_02", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Runtime Totals (Last 7 Days).
        /// </summary>
        public static string REPORT_VIEWER_03 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_03", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Runtime Total (YTD).
        /// </summary>
        public static string REPORT_VIEWER_04 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_04", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Runtime Total (Today).
        /// </summary>
        public static string REPORT_VIEWER_05 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_05", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Runtime Total (Last 3 Months).
        /// </summary>
        public static string REPORT_VIEWER_06 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_06", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Run Hours (YTD).
        /// </summary>
        public static string REPORT_VIEWER_07 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_07", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Runtime Total (Last 30 Days).
        /// </summary>
        public static string REPORT_VIEWER_08 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_08", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Consumption Cost Totals (Last Month).
        /// </summary>
        public static string REPORT_VIEWER_09 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_09", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Cumulative Runtime.
        /// </summary>
        public static string REPORT_VIEWER_10 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_10", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Total Runtime.
        /// </summary>
        public static string REPORT_VIEWER_11 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_11", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Library View.
        /// </summary>
        public static string REPORT_VIEWER_12 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_12", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Runtime (Last Month).
        /// </summary>
        public static string REPORT_VIEWER_13 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_13", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Runtime (Last 30 Days).
        /// </summary>
        public static string REPORT_VIEWER_14 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_14", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Runtime (Last 7 Days).
        /// </summary>
        public static string REPORT_VIEWER_15 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_15", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Consumption for the month category.
        /// </summary>
        public static string REPORT_VIEWER_20 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_20", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Consumption for the selected days.
        /// </summary>
        public static string REPORT_VIEWER_21 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_21", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Consumption for the month category.
        /// </summary>
        public static string REPORT_VIEWER_22 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_22", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Consumption for the year category.
        /// </summary>
        public static string REPORT_VIEWER_23 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_23", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Current Month.
        /// </summary>
        public static string REPORT_VIEWER_24 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_24", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Last 30 Days.
        /// </summary>
        public static string REPORT_VIEWER_25 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_25", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Last 7 Days.
        /// </summary>
        public static string REPORT_VIEWER_26 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_26", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Last Month.
        /// </summary>
        public static string REPORT_VIEWER_27 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_27", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Last 3 Months.
        /// </summary>
        public static string REPORT_VIEWER_28 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_28", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Yesterday.
        /// </summary>
        public static string REPORT_VIEWER_29 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_29", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Today.
        /// </summary>
        public static string REPORT_VIEWER_30 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_30", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to 25 miles.
        /// </summary>
        public static string REPORT_VIEWER_31 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_31", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Runtime (Last 3 Months).
        /// </summary>
        public static string REPORT_VIEWER_32 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_32", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Run Hours (YTD).
        /// </summary>
        public static string REPORT_VIEWER_33 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_33", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Runtime Total (Last 30 Days).
        /// </summary>
        public static string REPORT_VIEWER_34 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_34", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Consumption Cost Totals (Last Month).
        /// </summary>
        public static string REPORT_VIEWER_35 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_35", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Cumulative Runtime.
        /// </summary>
        public static string REPORT_VIEWER_36 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_36", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Total Runtime.
        /// </summary>
        public static string REPORT_VIEWER_37 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_37", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Library View.
        /// </summary>
        public static string REPORT_VIEWER_38 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_38", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Runtime (Last Month).
        /// </summary>
        public static string REPORT_VIEWER_39 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_39", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Runtime (Last 30 Days).
        /// </summary>
        public static string REPORT_VIEWER_40 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_40", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Runtime (Last 7 Days).
        /// </summary>
        public static string REPORT_VIEWER_41 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_41", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Report definitions can be assigned to a Group  and this group can be associated with an active toolbar button, e.g. &quot;Tab 1&quot; . Any report definitions assigned to this particular group will show in the report popout window for the associated toolbar button..
        /// </summary>
        public static string REPORT_VIEWER_75 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_75", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Report Configurations specify your context for each report definition . A report configuration can be constant and specify a content browser selection or can be dynamic and grab new objects each time it 
        ///is run..
        /// </summary>
        public static string REPORT_VIEWER_76 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_76", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Completed the clean-up of the Portal Module..
        /// </summary>
        public static string REPORT_VIEWER_77 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_77", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Please make a new object selection to use this feature..
        /// </summary>
        public static string REPORT_VIEWER_78 {
            get {
                return ResourceManager.GetString("REPORT_VIEWER_78", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Request BenchmarkName configuration. OrganizationHierarchy is not configured..
        /// </summary>
        public static string REPORTCONFIGURATION_SITEBENCHMARK_MSG01 {
            get {
                return ResourceManager.GetString("REPORTCONFIGURATION_SITEBENCHMARK_MSG01", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Request BenchmarkName configuration. BenchmarkName Availablity is not configured..
        /// </summary>
        public static string REPORTCONFIGURATION_SITEBENCHMARK_MSG02 {
            get {
                return ResourceManager.GetString("REPORTCONFIGURATION_SITEBENCHMARK_MSG02", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Request BenchmarkName configuration. OrganizationHierarchy Fields is not configured..
        /// </summary>
        public static string REPORTCONFIGURATION_SITEBENCHMARK_MSG03 {
            get {
                return ResourceManager.GetString("REPORTCONFIGURATION_SITEBENCHMARK_MSG03", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Request BenchmarkName configuration. BenchmarkName Availablity is not configured..
        /// </summary>
        public static string REPORTCONFIGURATION_SITEBENCHMARK_MSG04 {
            get {
                return ResourceManager.GetString("REPORTCONFIGURATION_SITEBENCHMARK_MSG04", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Request BenchmarkName configuration. UnitCounterAttribute Availablity is not configured..
        /// </summary>
        public static string REPORTCONFIGURATION_SITEBENCHMARK_MSG05 {
            get {
                return ResourceManager.GetString("REPORTCONFIGURATION_SITEBENCHMARK_MSG05", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Request BenchmarkName configuration. Agent is not configured..
        /// </summary>
        public static string REPORTCONFIGURATION_SITEBENCHMARK_MSG06 {
            get {
                return ResourceManager.GetString("REPORTCONFIGURATION_SITEBENCHMARK_MSG06", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Request BenchmarkName configuration. CalculationOption Availablity is not configured..
        /// </summary>
        public static string REPORTCONFIGURATION_SITEBENCHMARK_MSG07 {
            get {
                return ResourceManager.GetString("REPORTCONFIGURATION_SITEBENCHMARK_MSG07", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Request BenchmarkName configuration. BenchmarkName Availablity is not configured..
        /// </summary>
        public static string REPORTCONFIGURATION_SITEBENCHMARK_MSG08 {
            get {
                return ResourceManager.GetString("REPORTCONFIGURATION_SITEBENCHMARK_MSG08", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Request BenchmarkName configuration. OrganizationHierarchy Fields is not configured..
        /// </summary>
        public static string REPORTCONFIGURATION_SITEBENCHMARK_MSG09 {
            get {
                return ResourceManager.GetString("REPORTCONFIGURATION_SITEBENCHMARK_MSG09", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Request BenchmarkName configuration. Analysis Period is not configured..
        /// </summary>
        public static string REPORTCONFIGURATION_SITEBENCHMARK_MSG10 {
            get {
                return ResourceManager.GetString("REPORTCONFIGURATION_SITEBENCHMARK_MSG10", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Request BenchmarkName configuration. BenchmarkName Availablity is not configured..
        /// </summary>
        public static string REPORTCONFIGURATION_SITEBENCHMARK_MSG11 {
            get {
                return ResourceManager.GetString("REPORTCONFIGURATION_SITEBENCHMARK_MSG11", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Request BenchmarkName configuration. Scalability is not configured..
        /// </summary>
        public static string REPORTCONFIGURATION_SITEBENCHMARK_MSG12 {
            get {
                return ResourceManager.GetString("REPORTCONFIGURATION_SITEBENCHMARK_MSG12", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Reported By Me.
        /// </summary>
        public static string REPORTED_BY_ME {
            get {
                return ResourceManager.GetString("REPORTED_BY_ME", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Please select a single report object..
        /// </summary>
        public static string REPORTMSG_SELECT_UNIQUE_OBJECT {
            get {
                return ResourceManager.GetString("REPORTMSG_SELECT_UNIQUE_OBJECT", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Reports.
        /// </summary>
        public static string REPORTS {
            get {
                return ResourceManager.GetString("REPORTS", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Reports can be displayed in a dockable report popout with many tabs for each report group. Each tab has it&amp;#39;s own configuration to allow for quick displaying of associated reports (the report window is a singleton and 
        ///only one instance can exist at a given time)..
        /// </summary>
        public static string REPORTS_GROUP_DESCRIPTION {
            get {
                return ResourceManager.GetString("REPORTS_GROUP_DESCRIPTION", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to A request has already been initiated..
        /// </summary>
        public static string REQUEST_ALREADY_STARTED {
            get {
                return ResourceManager.GetString("REQUEST_ALREADY_STARTED", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Request Configuration.
        /// </summary>
        public static string REQUEST_CONFIGURATION {
            get {
                return ResourceManager.GetString("REQUEST_CONFIGURATION", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Whether server should report total rows in response..
        /// </summary>
        public static string REQUIRE_FULL_COUNT {
            get {
                return ResourceManager.GetString("REQUIRE_FULL_COUNT", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Required.
        /// </summary>
        public static string REQUIRED {
            get {
                return ResourceManager.GetString("REQUIRED", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Reset Cache Values.
        /// </summary>
        public static string RESET_CACHE_VALUES {
            get {
                return ResourceManager.GetString("RESET_CACHE_VALUES", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Reset Consumption and Cost Totals.
        /// </summary>
        public static string RESET_CONSUMPTION_COST_TOTALS {
            get {
                return ResourceManager.GetString("RESET_CONSUMPTION_COST_TOTALS", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Consumption and Cost totals have been successfully reset..
        /// </summary>
        public static string RESET_CONSUMPTION_COST_TOTALS_SUCCESSFUL {
            get {
                return ResourceManager.GetString("RESET_CONSUMPTION_COST_TOTALS_SUCCESSFUL", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Residence Hall/Dormatory.
        /// </summary>
        public static string RESIDENCE_HALL_DORMATORY {
            get {
                return ResourceManager.GetString("RESIDENCE_HALL_DORMATORY", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Residual.
        /// </summary>
        public static string RESIDUAL {
            get {
                return ResourceManager.GetString("RESIDUAL", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Resolution.
        /// </summary>
        public static string RESOLUTION {
            get {
                return ResourceManager.GetString("RESOLUTION", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Resolution Details.
        /// </summary>
        public static string RESOLUTION_DETAILS {
            get {
                return ResourceManager.GetString("RESOLUTION_DETAILS", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Restore.
        /// </summary>
        public static string RESTORE {
            get {
                return ResourceManager.GetString("RESTORE", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Result.
        /// </summary>
        public static string RESULT {
            get {
                return ResourceManager.GetString("RESULT", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Results.
        /// </summary>
        public static string RESULTS {
            get {
                return ResourceManager.GetString("RESULTS", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Results Configuration.
        /// </summary>
        public static string RESULTS_CONFIGURATION {
            get {
                return ResourceManager.GetString("RESULTS_CONFIGURATION", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Retail.
        /// </summary>
        public static string RETAIL {
            get {
                return ResourceManager.GetString("RETAIL", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Retrieve.
        /// </summary>
        public static string RETRIEVE {
            get {
                return ResourceManager.GetString("RETRIEVE", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Retry.
        /// </summary>
        public static string RETRY {
            get {
                return ResourceManager.GetString("RETRY", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Retry timeout..
        /// </summary>
        public static string RETRY_TIMEOUT {
            get {
                return ResourceManager.GetString("RETRY_TIMEOUT", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Return To Login.
        /// </summary>
        public static string RETURN_TO_LOGIN {
            get {
                return ResourceManager.GetString("RETURN_TO_LOGIN", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Return Type.
        /// </summary>
        public static string RETURN_TYPE {
            get {
                return ResourceManager.GetString("RETURN_TYPE", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Reverse Geocode.
        /// </summary>
        public static string REVERSE_GEOCODE {
            get {
                return ResourceManager.GetString("REVERSE_GEOCODE", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Right.
        /// </summary>
        public static string RIGHT {
            get {
                return ResourceManager.GetString("RIGHT", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Right Axis Limits.
        /// </summary>
        public static string RIGHT_AXIS_LIMITS {
            get {
                return ResourceManager.GetString("RIGHT_AXIS_LIMITS", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Return on Investment.
        /// </summary>
        public static string ROI {
            get {
                return ResourceManager.GetString("ROI", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Role.
        /// </summary>
        public static string ROLE {
            get {
                return ResourceManager.GetString("ROLE", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Role Editor.
        /// </summary>
        public static string ROLE_EDITOR {
            get {
                return ResourceManager.GetString("ROLE_EDITOR", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Please select toolbar buttons that you want to include in the &apos;Configure&apos; menu of this tool..
        /// </summary>
        public static string ROLE_EDITOR_01 {
            get {
                return ResourceManager.GetString("ROLE_EDITOR_01", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Set focus to Left Panel when tool is selected..
        /// </summary>
        public static string ROLE_EDITOR_02 {
            get {
                return ResourceManager.GetString("ROLE_EDITOR_02", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Please define the placement of the Tool Focus Panels on the portal here..
        /// </summary>
        public static string ROLE_EDITOR_03 {
            get {
                return ResourceManager.GetString("ROLE_EDITOR_03", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Roles.
        /// </summary>
        public static string ROLES {
            get {
                return ResourceManager.GetString("ROLES", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Rolling Consumption.
        /// </summary>
        public static string ROLLING_CONSUMPTION {
            get {
                return ResourceManager.GetString("ROLLING_CONSUMPTION", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Rolling Number of Months.
        /// </summary>
        public static string ROLLING_NUMBER_OF_MONTHES {
            get {
                return ResourceManager.GetString("ROLLING_NUMBER_OF_MONTHES", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Aggregation.
        /// </summary>
        public static string ROLLUP_AGGREGATION {
            get {
                return ResourceManager.GetString("ROLLUP_AGGREGATION", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Rollup Value.
        /// </summary>
        public static string ROLLUP_VALUE {
            get {
                return ResourceManager.GetString("ROLLUP_VALUE", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Root.
        /// </summary>
        public static string ROOT {
            get {
                return ResourceManager.GetString("ROOT", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Root Access Group has access to the entire organization tree of the API Server..
        /// </summary>
        public static string ROOT_ACCESS_GROUP_DESCRIPTION {
            get {
                return ResourceManager.GetString("ROOT_ACCESS_GROUP_DESCRIPTION", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Root Group.
        /// </summary>
        public static string ROOT_GROUP {
            get {
                return ResourceManager.GetString("ROOT_GROUP", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Root Id.
        /// </summary>
        public static string ROOT_ID {
            get {
                return ResourceManager.GetString("ROOT_ID", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Rounding Precision.
        /// </summary>
        public static string ROUNDING_PRECISION {
            get {
                return ResourceManager.GetString("ROUNDING_PRECISION", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Route.
        /// </summary>
        public static string ROUTE {
            get {
                return ResourceManager.GetString("ROUTE", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Route Calculation.
        /// </summary>
        public static string ROUTE_CALCULATION {
            get {
                return ResourceManager.GetString("ROUTE_CALCULATION", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Route Distance.
        /// </summary>
        public static string ROUTE_DISTANCE {
            get {
                return ResourceManager.GetString("ROUTE_DISTANCE", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Route History.
        /// </summary>
        public static string ROUTE_HISTORY {
            get {
                return ResourceManager.GetString("ROUTE_HISTORY", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Route History Player.
        /// </summary>
        public static string ROUTE_HISTORY_PLAYER {
            get {
                return ResourceManager.GetString("ROUTE_HISTORY_PLAYER", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Route Name.
        /// </summary>
        public static string ROUTE_NAME {
            get {
                return ResourceManager.GetString("ROUTE_NAME", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Route Playback.
        /// </summary>
        public static string ROUTE_PLAYBACK {
            get {
                return ResourceManager.GetString("ROUTE_PLAYBACK", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Route Point.
        /// </summary>
        public static string ROUTE_POINT {
            get {
                return ResourceManager.GetString("ROUTE_POINT", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Route Time.
        /// </summary>
        public static string ROUTE_TIME {
            get {
                return ResourceManager.GetString("ROUTE_TIME", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Route Tool.
        /// </summary>
        public static string ROUTE_TOOL {
            get {
                return ResourceManager.GetString("ROUTE_TOOL", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Row.
        /// </summary>
        public static string ROW {
            get {
                return ResourceManager.GetString("ROW", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Row Filter.
        /// </summary>
        public static string ROW_FILTER {
            get {
                return ResourceManager.GetString("ROW_FILTER", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Row Number.
        /// </summary>
        public static string ROW_NUMBER {
            get {
                return ResourceManager.GetString("ROW_NUMBER", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Rows.
        /// </summary>
        public static string ROWS {
            get {
                return ResourceManager.GetString("ROWS", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Source does not exist in remote data..
        /// </summary>
        public static string RTD_01 {
            get {
                return ResourceManager.GetString("RTD_01", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to No metadata defined in remote source for this data..
        /// </summary>
        public static string RTD_02 {
            get {
                return ResourceManager.GetString("RTD_02", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Could not determine remote data id..
        /// </summary>
        public static string RTD_03 {
            get {
                return ResourceManager.GetString("RTD_03", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Request failed..
        /// </summary>
        public static string RTD_04 {
            get {
                return ResourceManager.GetString("RTD_04", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to CRUD Operation failed..
        /// </summary>
        public static string RTD_05 {
            get {
                return ResourceManager.GetString("RTD_05", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Web services need to be refreshed..
        /// </summary>
        public static string RTD_06 {
            get {
                return ResourceManager.GetString("RTD_06", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Please login again..
        /// </summary>
        public static string RTD_07 {
            get {
                return ResourceManager.GetString("RTD_07", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Save Complete..
        /// </summary>
        public static string RTD_SC_0 {
            get {
                return ResourceManager.GetString("RTD_SC_0", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Refresh Complete..
        /// </summary>
        public static string RTD_SC_1 {
            get {
                return ResourceManager.GetString("RTD_SC_1", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Cancel Complete..
        /// </summary>
        public static string RTD_SC_2 {
            get {
                return ResourceManager.GetString("RTD_SC_2", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to CRUD Operation Complete..
        /// </summary>
        public static string RTD_SC_3 {
            get {
                return ResourceManager.GetString("RTD_SC_3", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Remote Services Refreshed..
        /// </summary>
        public static string RTD_SC_4 {
            get {
                return ResourceManager.GetString("RTD_SC_4", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Status Code unknown..
        /// </summary>
        public static string RTD_SC_UNKNOWN {
            get {
                return ResourceManager.GetString("RTD_SC_UNKNOWN", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Rule.
        /// </summary>
        public static string RULE {
            get {
                return ResourceManager.GetString("RULE", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Run Hours.
        /// </summary>
        public static string RUN_HOURS {
            get {
                return ResourceManager.GetString("RUN_HOURS", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Run Status.
        /// </summary>
        public static string RUN_STATUS {
            get {
                return ResourceManager.GetString("RUN_STATUS", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Running.
        /// </summary>
        public static string RUNNING {
            get {
                return ResourceManager.GetString("RUNNING", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Runtime.
        /// </summary>
        public static string RUNTIME {
            get {
                return ResourceManager.GetString("RUNTIME", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Cumulative Runtime.
        /// </summary>
        public static string RUNTIME_CUMULATIVE {
            get {
                return ResourceManager.GetString("RUNTIME_CUMULATIVE", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Cumulative Runtime Report.
        /// </summary>
        public static string RUNTIME_CUMULATIVE_REPORT {
            get {
                return ResourceManager.GetString("RUNTIME_CUMULATIVE_REPORT", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Cumulative Runtime Report should display the aggregated cumulative time asset(s) were running during the selected time frame..
        /// </summary>
        public static string RUNTIME_CUMULATIVE_REPORT_DESCRIPTION {
            get {
                return ResourceManager.GetString("RUNTIME_CUMULATIVE_REPORT_DESCRIPTION", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to %Run.
        /// </summary>
        public static string RUNTIME_PERCENT {
            get {
                return ResourceManager.GetString("RUNTIME_PERCENT", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Total Runtime Report.
        /// </summary>
        public static string RUNTIME_TOTAL_REPORT {
            get {
                return ResourceManager.GetString("RUNTIME_TOTAL_REPORT", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Total Runtime Report should display the total time a given asset(s) was running during the selected timeframe. Total Runtime is calculated by adding the totals from each day, even if the asset was not running.
        ///    Example: Unit A was running from 7-9am and from 11-1pm on the selected day for a total daily runtime of 4 hours and not running the remaining time for that day.  A total runtime report for that day, for this asset, would be 4 hours..
        /// </summary>
        public static string RUNTIME_TOTAL_REPORT_DESCRIPTION {
            get {
                return ResourceManager.GetString("RUNTIME_TOTAL_REPORT_DESCRIPTION", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Runtime Totals.
        /// </summary>
        public static string RUNTIME_TOTALS {
            get {
                return ResourceManager.GetString("RUNTIME_TOTALS", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Recorded time asset(s) have run during the selected time frame..
        /// </summary>
        public static string RUNTIME_TOTALS_DESCRIPTION {
            get {
                return ResourceManager.GetString("RUNTIME_TOTALS_DESCRIPTION", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Safe Delete.
        /// </summary>
        public static string SAFE_DELETE {
            get {
                return ResourceManager.GetString("SAFE_DELETE", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Sample Outside of Block.
        /// </summary>
        public static string SAMPLE_OUTSIDE_OF_BLOCK {
            get {
                return ResourceManager.GetString("SAMPLE_OUTSIDE_OF_BLOCK", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Sample Rate.
        /// </summary>
        public static string SAMPLE_RATE {
            get {
                return ResourceManager.GetString("SAMPLE_RATE", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Sample Type.
        /// </summary>
        public static string SAMPLE_TYPE {
            get {
                return ResourceManager.GetString("SAMPLE_TYPE", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Satellite Module Packages.
        /// </summary>
        public static string SATELLITE_MODULE_PACKAGES {
            get {
                return ResourceManager.GetString("SATELLITE_MODULE_PACKAGES", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Saturday.
        /// </summary>
        public static string SATURDAY {
            get {
                return ResourceManager.GetString("SATURDAY", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Sat.
        /// </summary>
        public static string SATURDAY_ABBR {
            get {
                return ResourceManager.GetString("SATURDAY_ABBR", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to S.
        /// </summary>
        public static string SATURDAY_LETTER {
            get {
                return ResourceManager.GetString("SATURDAY_LETTER", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        public static string SAVE {
            get {
                return ResourceManager.GetString("SAVE", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Save As.
        /// </summary>
        public static string SAVE_AS {
            get {
                return ResourceManager.GetString("SAVE_AS", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Save As Default Search.
        /// </summary>
        public static string SAVE_AS_DEFAULT_SEARCH {
            get {
                return ResourceManager.GetString("SAVE_AS_DEFAULT_SEARCH", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Save As My Default.
        /// </summary>
        public static string SAVE_AS_MY_DEFAULT {
            get {
                return ResourceManager.GetString("SAVE_AS_MY_DEFAULT", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Save as Portal Default.
        /// </summary>
        public static string SAVE_AS_PORTAL_DEFAULT {
            get {
                return ResourceManager.GetString("SAVE_AS_PORTAL_DEFAULT", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Would you like to save changes before closing this selection?.
        /// </summary>
        public static string SAVE_BEFORE_CLOSING {
            get {
                return ResourceManager.GetString("SAVE_BEFORE_CLOSING", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Save Configuration.
        /// </summary>
        public static string SAVE_CONFIGURATION {
            get {
                return ResourceManager.GetString("SAVE_CONFIGURATION", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Save Context For.
        /// </summary>
        public static string SAVE_CONTEXT_FOR {
            get {
                return ResourceManager.GetString("SAVE_CONTEXT_FOR", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Save Copy.
        /// </summary>
        public static string SAVE_COPY {
            get {
                return ResourceManager.GetString("SAVE_COPY", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Save Dashboard.
        /// </summary>
        public static string SAVE_DASHBOARD {
            get {
                return ResourceManager.GetString("SAVE_DASHBOARD", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Save Defaults.
        /// </summary>
        public static string SAVE_DEFAULTS {
            get {
                return ResourceManager.GetString("SAVE_DEFAULTS", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Save for Portal.
        /// </summary>
        public static string SAVE_FOR_PORTAL {
            get {
                return ResourceManager.GetString("SAVE_FOR_PORTAL", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Save For Role.
        /// </summary>
        public static string SAVE_FOR_ROLE {
            get {
                return ResourceManager.GetString("SAVE_FOR_ROLE", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Save Geofence.
        /// </summary>
        public static string SAVE_GEOFENCE {
            get {
                return ResourceManager.GetString("SAVE_GEOFENCE", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Save Height as Percentage.
        /// </summary>
        public static string SAVE_HEIGHTS_AS_PERCENTAGE {
            get {
                return ResourceManager.GetString("SAVE_HEIGHTS_AS_PERCENTAGE", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Save Object Sets.
        /// </summary>
        public static string SAVE_OBJECT_SETS {
            get {
                return ResourceManager.GetString("SAVE_OBJECT_SETS", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Save Options.
        /// </summary>
        public static string SAVE_OPTIONS {
            get {
                return ResourceManager.GetString("SAVE_OPTIONS", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Save Order.
        /// </summary>
        public static string SAVE_ORDER {
            get {
                return ResourceManager.GetString("SAVE_ORDER", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Save Portal Group.
        /// </summary>
        public static string SAVE_PORTAL_GROUP {
            get {
                return ResourceManager.GetString("SAVE_PORTAL_GROUP", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Save Search.
        /// </summary>
        public static string SAVE_SEARCH {
            get {
                return ResourceManager.GetString("SAVE_SEARCH", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Save Search / Information.
        /// </summary>
        public static string SAVE_SEARCH_SLASH_INFORMATION {
            get {
                return ResourceManager.GetString("SAVE_SEARCH_SLASH_INFORMATION", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Save Value as Item.
        /// </summary>
        public static string SAVE_VALUE_ITEM {
            get {
                return ResourceManager.GetString("SAVE_VALUE_ITEM", resourceCulture);
            }
        }
    }
}
