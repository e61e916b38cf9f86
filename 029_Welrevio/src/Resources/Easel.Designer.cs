namespace Resources {
    using System;
    
    
    public partial class Easel {
        
        /// <summary>
        ///   Looks up a localized string similar to Average Heating Degree Days.
        /// </summary>
        public static string AVERAGE_HEATING_DEGREE_DAYS {
            get {
                return ResourceManager.GetString("AVERAGE_HEATING_DEGREE_DAYS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average Hourly Runtime.
        /// </summary>
        public static string AVERAGE_HOURLY_RUNTIME {
            get {
                return ResourceManager.GetString("AVERAGE_HOURLY_RUNTIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average IS Good.
        /// </summary>
        public static string AVERAGE_IS_GOOD {
            get {
                return ResourceManager.GetString("AVERAGE_IS_GOOD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average KW per Square Foot.
        /// </summary>
        public static string AVERAGE_KW_PER_SQUARE_FOOT {
            get {
                return ResourceManager.GetString("AVERAGE_KW_PER_SQUARE_FOOT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average Profile Analysis.
        /// </summary>
        public static string AVERAGE_PROFILE_ANALYSIS {
            get {
                return ResourceManager.GetString("AVERAGE_PROFILE_ANALYSIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average ROW.
        /// </summary>
        public static string AVERAGE_ROW {
            get {
                return ResourceManager.GetString("AVERAGE_ROW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average Temperature.
        /// </summary>
        public static string AVERAGE_TEMPERATURE {
            get {
                return ResourceManager.GetString("AVERAGE_TEMPERATURE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average Temperature Comparison.
        /// </summary>
        public static string AVERAGE_TEMPERATURE_COMPARISON {
            get {
                return ResourceManager.GetString("AVERAGE_TEMPERATURE_COMPARISON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average Temperature Last Year.
        /// </summary>
        public static string AVERAGE_TEMPERATURE_LAST_YEAR {
            get {
                return ResourceManager.GetString("AVERAGE_TEMPERATURE_LAST_YEAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average Temperature Thirty Year.
        /// </summary>
        public static string AVERAGE_TEMPERATURE_THIRTY_YEAR {
            get {
                return ResourceManager.GetString("AVERAGE_TEMPERATURE_THIRTY_YEAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Averages.
        /// </summary>
        public static string AVERAGES {
            get {
                return ResourceManager.GetString("AVERAGES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Avg.
        /// </summary>
        public static string AVG {
            get {
                return ResourceManager.GetString("AVG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Avg.
        /// </summary>
        public static string AVG_ABBR {
            get {
                return ResourceManager.GetString("AVG_ABBR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Avg. Cost/Day.
        /// </summary>
        public static string AVG_COST_PER_DAY {
            get {
                return ResourceManager.GetString("AVG_COST_PER_DAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Axis.
        /// </summary>
        public static string AXIS {
            get {
                return ResourceManager.GetString("AXIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to B0.1.
        /// </summary>
        public static string B0_1 {
            get {
                return ResourceManager.GetString("B0_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Back.
        /// </summary>
        public static string BACK {
            get {
                return ResourceManager.GetString("BACK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Back to Login.
        /// </summary>
        public static string BACK_TO_LOGIN {
            get {
                return ResourceManager.GetString("BACK_TO_LOGIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backflash Device.
        /// </summary>
        public static string BACKFLASH_DEVICE {
            get {
                return ResourceManager.GetString("BACKFLASH_DEVICE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Background.
        /// </summary>
        public static string BACKGROUND {
            get {
                return ResourceManager.GetString("BACKGROUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Background Color.
        /// </summary>
        public static string BACKGROUND_COLOR {
            get {
                return ResourceManager.GetString("BACKGROUND_COLOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BACnet Dynamic Object.
        /// </summary>
        public static string BACNET_DYNAMIC_OBJECT {
            get {
                return ResourceManager.GetString("BACNET_DYNAMIC_OBJECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bad Format.
        /// </summary>
        public static string BAD_FORMAT {
            get {
                return ResourceManager.GetString("BAD_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You are about to disable your own account! If that is your intention press \&quot;OK\&quot; again to confirm..
        /// </summary>
        public static string BAD_LOGIN_DISABLE_THRESHOLD {
            get {
                return ResourceManager.GetString("BAD_LOGIN_DISABLE_THRESHOLD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This user will be defined as locked if the number of unsuccessful login attempts is greater or equal to this threshold.
        /// </summary>
        public static string BAD_LOGIN_LOCKOUT_THRESHOLD {
            get {
                return ResourceManager.GetString("BAD_LOGIN_LOCKOUT_THRESHOLD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bank/Financial Institution.
        /// </summary>
        public static string BANK_FINANCIAL_INSTITUTION {
            get {
                return ResourceManager.GetString("BANK_FINANCIAL_INSTITUTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bar.
        /// </summary>
        public static string BAR {
            get {
                return ResourceManager.GetString("BAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base Demand.
        /// </summary>
        public static string BASE_DEMAND {
            get {
                return ResourceManager.GetString("BASE_DEMAND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base Demand kW.
        /// </summary>
        public static string BASE_DEMAND_KW {
            get {
                return ResourceManager.GetString("BASE_DEMAND_KW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base Name.
        /// </summary>
        public static string BASE_NAME {
            get {
                return ResourceManager.GetString("BASE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Basic Properties.
        /// </summary>
        public static string BASIC_PROPERTIES {
            get {
                return ResourceManager.GetString("BASIC_PROPERTIES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Batch.
        /// </summary>
        public static string BATCH {
            get {
                return ResourceManager.GetString("BATCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Batch Size.
        /// </summary>
        public static string BATCH_SIZE {
            get {
                return ResourceManager.GetString("BATCH_SIZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Batched.
        /// </summary>
        public static string BATCHED {
            get {
                return ResourceManager.GetString("BATCHED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Battery Status.
        /// </summary>
        public static string BATTERY_STATUS {
            get {
                return ResourceManager.GetString("BATTERY_STATUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Battery Test.
        /// </summary>
        public static string BATTERY_TEST {
            get {
                return ResourceManager.GetString("BATTERY_TEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Battery Voltage.
        /// </summary>
        public static string BATTERY_VOLTAGE {
            get {
                return ResourceManager.GetString("BATTERY_VOLTAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Baud Rate.
        /// </summary>
        public static string BAUD_RATE {
            get {
                return ResourceManager.GetString("BAUD_RATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bedrooms Per Unit.
        /// </summary>
        public static string BEDROOMS_PER_UNIT {
            get {
                return ResourceManager.GetString("BEDROOMS_PER_UNIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Before.
        /// </summary>
        public static string BEFORE {
            get {
                return ResourceManager.GetString("BEFORE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Begin Task.
        /// </summary>
        public static string BEGIN_TASK {
            get {
                return ResourceManager.GetString("BEGIN_TASK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bests.
        /// </summary>
        public static string BESTS {
            get {
                return ResourceManager.GetString("BESTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Between.
        /// </summary>
        public static string BETWEEN {
            get {
                return ResourceManager.GetString("BETWEEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bill.
        /// </summary>
        public static string BILL {
            get {
                return ResourceManager.GetString("BILL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bill Consumption Period.
        /// </summary>
        public static string BILL_CONSUMPTION_PERIOD {
            get {
                return ResourceManager.GetString("BILL_CONSUMPTION_PERIOD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bill Data Entry.
        /// </summary>
        public static string BILL_DATA_ENTRY {
            get {
                return ResourceManager.GetString("BILL_DATA_ENTRY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload the form with the calculated consumption for each service of each billing period..
        /// </summary>
        public static string BILL_DATA_ENTRY_MSG01 {
            get {
                return ResourceManager.GetString("BILL_DATA_ENTRY_MSG01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The &quot;Bill Data Entry Form&quot; can be accessed from the reports with names that start with &quot;Bill Data Entry (...)&quot;..
        /// </summary>
        public static string BILL_DATA_ENTRY_MSG02 {
            get {
                return ResourceManager.GetString("BILL_DATA_ENTRY_MSG02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Usage and cost must be inputted, even if the usage is zero. The dates of each billing period need to be inputted in the &quot;Date From&quot; and &quot;Date To&quot; fields..
        /// </summary>
        public static string BILL_DATA_ENTRY_MSG03 {
            get {
                return ResourceManager.GetString("BILL_DATA_ENTRY_MSG03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bill Date to Date.
        /// </summary>
        public static string BILL_DATE_TO_DATE {
            get {
                return ResourceManager.GetString("BILL_DATE_TO_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bill of.
        /// </summary>
        public static string BILL_OF {
            get {
                return ResourceManager.GetString("BILL_OF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bill per Month.
        /// </summary>
        public static string BILL_PER_MONTH {
            get {
                return ResourceManager.GetString("BILL_PER_MONTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bill Report.
        /// </summary>
        public static string BILL_REPORT {
            get {
                return ResourceManager.GetString("BILL_REPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report on service consumption for a billing period..
        /// </summary>
        public static string BILL_REPORT_DESCRIPTION {
            get {
                return ResourceManager.GetString("BILL_REPORT_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bill Summary of.
        /// </summary>
        public static string BILL_SUMMARY_OF {
            get {
                return ResourceManager.GetString("BILL_SUMMARY_OF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Billable.
        /// </summary>
        public static string BILLABLE {
            get {
                return ResourceManager.GetString("BILLABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Billed Cost.
        /// </summary>
        public static string BILLED_COST {
            get {
                return ResourceManager.GetString("BILLED_COST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Billed Periods.
        /// </summary>
        public static string BILLED_PERIODS {
            get {
                return ResourceManager.GetString("BILLED_PERIODS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Billing.
        /// </summary>
        public static string BILLING {
            get {
                return ResourceManager.GetString("BILLING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Billing Address City.
        /// </summary>
        public static string BILLING_ADDRESS_CITY {
            get {
                return ResourceManager.GetString("BILLING_ADDRESS_CITY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Billing Country.
        /// </summary>
        public static string BILLING_ADDRESS_COUNTRY {
            get {
                return ResourceManager.GetString("BILLING_ADDRESS_COUNTRY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Billing Address Name.
        /// </summary>
        public static string BILLING_ADDRESS_NAME {
            get {
                return ResourceManager.GetString("BILLING_ADDRESS_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Billing Address Phone.
        /// </summary>
        public static string BILLING_ADDRESS_PHONE {
            get {
                return ResourceManager.GetString("BILLING_ADDRESS_PHONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Billing Address Postal Code.
        /// </summary>
        public static string BILLING_ADDRESS_POSTAL_CODE {
            get {
                return ResourceManager.GetString("BILLING_ADDRESS_POSTAL_CODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Billing Address State.
        /// </summary>
        public static string BILLING_ADDRESS_STATE {
            get {
                return ResourceManager.GetString("BILLING_ADDRESS_STATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Billing Address Street.
        /// </summary>
        public static string BILLING_ADDRESS_STREET {
            get {
                return ResourceManager.GetString("BILLING_ADDRESS_STREET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Billing by Location.
        /// </summary>
        public static string BILLING_BY_LOCATION {
            get {
                return ResourceManager.GetString("BILLING_BY_LOCATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report on service consumption and cost for each billing period..
        /// </summary>
        public static string BILLING_BY_LOCATION_DESCRIPTION {
            get {
                return ResourceManager.GetString("BILLING_BY_LOCATION_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Billing Contract.
        /// </summary>
        public static string BILLING_CONTRACT {
            get {
                return ResourceManager.GetString("BILLING_CONTRACT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Billing Periods.
        /// </summary>
        public static string BILLING_PERIODS {
            get {
                return ResourceManager.GetString("BILLING_PERIODS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Billing Period(s) Between.
        /// </summary>
        public static string BILLING_PERIODS_BETWEEN {
            get {
                return ResourceManager.GetString("BILLING_PERIODS_BETWEEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Billing Reports.
        /// </summary>
        public static string BILLING_REPORTS {
            get {
                return ResourceManager.GetString("BILLING_REPORTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reports on service consumption and cost..
        /// </summary>
        public static string BILLING_REPORTS_DESCRIPTION {
            get {
                return ResourceManager.GetString("BILLING_REPORTS_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This folder gathers reports related to Billing. Once the reports are created the first time on a specific database, they should not be deleted or changed in any way..
        /// </summary>
        public static string BILLING_REPORTS_GROUP_DESCRIPTION {
            get {
                return ResourceManager.GetString("BILLING_REPORTS_GROUP_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bills.
        /// </summary>
        public static string BILLS {
            get {
                return ResourceManager.GetString("BILLS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There are active bindings to this Data Source..
        /// </summary>
        public static string BINDINGS {
            get {
                return ResourceManager.GetString("BINDINGS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Blinking.
        /// </summary>
        public static string BLINKING {
            get {
                return ResourceManager.GetString("BLINKING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Block.
        /// </summary>
        public static string BLOCK {
            get {
                return ResourceManager.GetString("BLOCK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Block Supported.
        /// </summary>
        public static string BLOCK_SUPPORTED {
            get {
                return ResourceManager.GetString("BLOCK_SUPPORTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Has been blocked.
        /// </summary>
        public static string BLOCKED {
            get {
                return ResourceManager.GetString("BLOCKED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Blower Fan.
        /// </summary>
        public static string BLOWER_FAN {
            get {
                return ResourceManager.GetString("BLOWER_FAN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Blower Fan Drawing (kW).
        /// </summary>
        public static string BLOWER_FAN_DRAW_KW {
            get {
                return ResourceManager.GetString("BLOWER_FAN_DRAW_KW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Blower Fan ID.
        /// </summary>
        public static string BLOWER_FAN_ID {
            get {
                return ResourceManager.GetString("BLOWER_FAN_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Blower Fans.
        /// </summary>
        public static string BLOWER_FANS {
            get {
                return ResourceManager.GetString("BLOWER_FANS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Blue Variation.
        /// </summary>
        public static string BLUE_VARIATION {
            get {
                return ResourceManager.GetString("BLUE_VARIATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BO 2.
        /// </summary>
        public static string BO_2 {
            get {
                return ResourceManager.GetString("BO_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BO 3.
        /// </summary>
        public static string BO_3 {
            get {
                return ResourceManager.GetString("BO_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Body.
        /// </summary>
        public static string BODY {
            get {
                return ResourceManager.GetString("BODY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bold.
        /// </summary>
        public static string BOLD {
            get {
                return ResourceManager.GetString("BOLD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Boolean Required.
        /// </summary>
        public static string BOOLEAN_REQUIRED {
            get {
                return ResourceManager.GetString("BOOLEAN_REQUIRED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Both.
        /// </summary>
        public static string BOTH {
            get {
                return ResourceManager.GetString("BOTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bottom.
        /// </summary>
        public static string BOTTOM {
            get {
                return ResourceManager.GetString("BOTTOM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bottom End.
        /// </summary>
        public static string BOTTOM_END {
            get {
                return ResourceManager.GetString("BOTTOM_END", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bottom End to Top Start.
        /// </summary>
        public static string BOTTOM_END_TO_TOP_START {
            get {
                return ResourceManager.GetString("BOTTOM_END_TO_TOP_START", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bottom Start.
        /// </summary>
        public static string BOTTOM_START {
            get {
                return ResourceManager.GetString("BOTTOM_START", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Browse.
        /// </summary>
        public static string BROWSE {
            get {
                return ResourceManager.GetString("BROWSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Browser defined.
        /// </summary>
        public static string BROWSER_DEFINED {
            get {
                return ResourceManager.GetString("BROWSER_DEFINED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bubble Graph.
        /// </summary>
        public static string BUBBLE_GRAPH {
            get {
                return ResourceManager.GetString("BUBBLE_GRAPH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Displays meter values in a graphical radial format, similar to a car&apos;s gas meter..
        /// </summary>
        public static string BUBBLE_GRAPH_01 {
            get {
                return ResourceManager.GetString("BUBBLE_GRAPH_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Displays a graphical meter that can travel between two values. The values within the travel range can have different colors through-out, and the graph can be chosen to point vertical or horizontal (like a thermometer).
        /// </summary>
        public static string BUBBLE_GRAPH_02 {
            get {
                return ResourceManager.GetString("BUBBLE_GRAPH_02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Budget.
        /// </summary>
        public static string BUDGET {
            get {
                return ResourceManager.GetString("BUDGET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Budget Manager.
        /// </summary>
        public static string BUDGET_MANAGER {
            get {
                return ResourceManager.GetString("BUDGET_MANAGER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Budget({0})(s).
        /// </summary>
        public static string BUDGET_S {
            get {
                return ResourceManager.GetString("BUDGET_S", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Budget / Unit.
        /// </summary>
        public static string BUDGET_UNIT {
            get {
                return ResourceManager.GetString("BUDGET_UNIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Budgeted.
        /// </summary>
        public static string BUDGETED {
            get {
                return ResourceManager.GetString("BUDGETED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Budgeted Total.
        /// </summary>
        public static string BUDGETED_TOTAL {
            get {
                return ResourceManager.GetString("BUDGETED_TOTAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Budgeting.
        /// </summary>
        public static string BUDGETING {
            get {
                return ResourceManager.GetString("BUDGETING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In order to establish a budget a clear objective must be defined in relation to what that budget will cover..
        /// </summary>
        public static string BUDGETING_01 {
            get {
                return ResourceManager.GetString("BUDGETING_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quantity Defines the target cost that will be used to allocate the cost that each meter associated to the load should have. Examples of  targets are Area, Number of Students, Number of Employees, Number of Cars, etc..
        /// </summary>
        public static string BUDGETING_02 {
            get {
                return ResourceManager.GetString("BUDGETING_02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to For each of the entities defined above the target values must be defined..
        /// </summary>
        public static string BUDGETING_03 {
            get {
                return ResourceManager.GetString("BUDGETING_03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use the text box field to input the desired target value and select the desired target unit from the drop-down selection menu below. The text in the text box should be in a readable format. When the system presents the information (such as in a report) the number will be formatted using the server&apos;s regional settings (that generally follows the client&apos;s regional settings)..
        /// </summary>
        public static string BUDGETING_04 {
            get {
                return ResourceManager.GetString("BUDGETING_04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sites Clicking the &quot;Sites&quot; big tab will move the context of the &quot;Sites&quot; list to the selected site. All other entities, in its scope (which is always cascading) will be updated according to the new context..
        /// </summary>
        public static string BUDGETING_05 {
            get {
                return ResourceManager.GetString("BUDGETING_05", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Buildings Clicking the &quot;Buildings&quot; big tab will move the context of the &quot;Buildings&quot; list to those buildings that are within scope (in this case within the site that has been selected earlier). All other entities, in its scope (which is always cascading) will be updated according to the new context..
        /// </summary>
        public static string BUDGETING_06 {
            get {
                return ResourceManager.GetString("BUDGETING_06", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Floors Clicking the &quot;Floors&quot; big tab will move the context of the &quot;Floors&quot; list to those floors that are within scope (in this case within the site and building that has been selected earlier). All other entities, in its scope (which is always cascading) will be updated according to the new context..
        /// </summary>
        public static string BUDGETING_07 {
            get {
                return ResourceManager.GetString("BUDGETING_07", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spaces Clicking the &quot;Spaces&quot; big tab will move the context of the &quot;Spaces&quot; list to those spaces that are within scope (in this case within the site, building, and floors that has been selected earlier). All other entities, in its scope (which is always cascading) will be updated according to the new context..
        /// </summary>
        public static string BUDGETING_08 {
            get {
                return ResourceManager.GetString("BUDGETING_08", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loads Clicking the &quot;Loads&quot; big tab will move the context of the &quot;Loads&quot; list to those loads that are within scope (in this case within the site, building, floors, and spaces that have been selected earlier). All other entities, in its scope (which is always cascading) will be updated according to the new context..
        /// </summary>
        public static string BUDGETING_09 {
            get {
                return ResourceManager.GetString("BUDGETING_09", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meters Clicking the &quot;Meters&quot; big tab will move the context of the &quot;Meters&quot; list to those meters that are within scope (which will be all meters in the tree regardless of the entity its bound to). Changing the context through this entity will not affect any other entity..
        /// </summary>
        public static string BUDGETING_10 {
            get {
                return ResourceManager.GetString("BUDGETING_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Budget Definition Every budget usually covers a given time period. Our meter readings are periodic, usually billed on a monthly basis, and the potential budget we will define must be compatible with our storage capabilities. So there are three different periods that we must define in the &quot;Budget Definition&quot; section: Start Year: The year from which we will start our budget. End Year: The last year for which we will define the budget..
        /// </summary>
        public static string BUDGETING_11 {
            get {
                return ResourceManager.GetString("BUDGETING_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start Month: The month of the year we will start our budget. End Month: The last month for which we will define the budget. Time Period: Defines the period in our budget that will aggregate the monthly quantities, it also can aggregate daily budgeted amounts when defined in units of &quot;cost/day&quot; (see above). The values supported are: &quot;Day&quot; (only when the budgeted quantity is in the units of &quot;cost/day&quot;), &quot;Month&quot;, &quot;Quarter&quot;, and &quot;Year&quot;. Example Start Year: 2010 End Year: 2011 Start Month: February End Month: April Time Period: Monthly If we want to define the budget for the Site itself, where we only have one target, whose units are &quot;cost/day&quot;, the target for the period will be:.
        /// </summary>
        public static string BUDGETING_12 {
            get {
                return ResourceManager.GetString("BUDGETING_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  with db, _blank).
        /// </summary>
        public static string BUDGETING_13 {
            get {
                return ResourceManager.GetString("BUDGETING_13", resourceCulture);
            }
        }
        
        public static string BUDGETING_14 {
            get {
                return ResourceManager.GetString("BUDGETING_14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Budgets.
        /// </summary>
        public static string BUDGETS {
            get {
                return ResourceManager.GetString("BUDGETS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Builder.
        /// </summary>
        public static string BUILDER {
            get {
                return ResourceManager.GetString("BUILDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Building.
        /// </summary>
        public static string BUILDING {
            get {
                return ResourceManager.GetString("BUILDING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Building Area.
        /// </summary>
        public static string BUILDING_AREA {
            get {
                return ResourceManager.GetString("BUILDING_AREA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Building Area Current.
        /// </summary>
        public static string BUILDING_AREA_CURRENT {
            get {
                return ResourceManager.GetString("BUILDING_AREA_CURRENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Building Area Evolution.
        /// </summary>
        public static string BUILDING_AREA_EVOLUTION {
            get {
                return ResourceManager.GetString("BUILDING_AREA_EVOLUTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Building Area Previous Year.
        /// </summary>
        public static string BUILDING_AREA_PREVIOUS_YEAR {
            get {
                return ResourceManager.GetString("BUILDING_AREA_PREVIOUS_YEAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Building Chart.
        /// </summary>
        public static string BUILDING_CHART {
            get {
                return ResourceManager.GetString("BUILDING_CHART", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to By.
        /// </summary>
        public static string BY {
            get {
                return ResourceManager.GetString("BY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to By Mass.
        /// </summary>
        public static string BY_MASS {
            get {
                return ResourceManager.GetString("BY_MASS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to By Meter.
        /// </summary>
        public static string BY_METER {
            get {
                return ResourceManager.GetString("BY_METER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to By Search.
        /// </summary>
        public static string BY_SEARCH {
            get {
                return ResourceManager.GetString("BY_SEARCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to By TimeStamp.
        /// </summary>
        public static string BY_TIMESTAMP {
            get {
                return ResourceManager.GetString("BY_TIMESTAMP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to By Type.
        /// </summary>
        public static string BY_TYPE {
            get {
                return ResourceManager.GetString("BY_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to By Volume.
        /// </summary>
        public static string BY_VOLUME {
            get {
                return ResourceManager.GetString("BY_VOLUME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to By Work.
        /// </summary>
        public static string BY_WORK {
            get {
                return ResourceManager.GetString("BY_WORK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CO2 Emissions.
        /// </summary>
        public static string C02_EMISSIONS {
            get {
                return ResourceManager.GetString("C02_EMISSIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cache.
        /// </summary>
        public static string CACHE {
            get {
                return ResourceManager.GetString("CACHE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cache Tolerance.
        /// </summary>
        public static string CACHE_TOLERANCE {
            get {
                return ResourceManager.GetString("CACHE_TOLERANCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cached Report.
        /// </summary>
        public static string CACHED_REPORT {
            get {
                return ResourceManager.GetString("CACHED_REPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calculate.
        /// </summary>
        public static string CALCULATE {
            get {
                return ResourceManager.GetString("CALCULATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calculate Consumption Distance.
        /// </summary>
        public static string CALCULATE_CONSUMPTION_DISTANCE {
            get {
                return ResourceManager.GetString("CALCULATE_CONSUMPTION_DISTANCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calculate Daily Aggregations.
        /// </summary>
        public static string CALCULATE_DAILY_AGGREGATIONS {
            get {
                return ResourceManager.GetString("CALCULATE_DAILY_AGGREGATIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calculated Cost.
        /// </summary>
        public static string CALCULATED_COST {
            get {
                return ResourceManager.GetString("CALCULATED_COST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calculated Permissions.
        /// </summary>
        public static string CALCULATED_PERMISSIONS {
            get {
                return ResourceManager.GetString("CALCULATED_PERMISSIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calculating.
        /// </summary>
        public static string CALCULATING {
            get {
                return ResourceManager.GetString("CALCULATING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calculation.
        /// </summary>
        public static string CALCULATION {
            get {
                return ResourceManager.GetString("CALCULATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calendar.
        /// </summary>
        public static string CALENDAR {
            get {
                return ResourceManager.GetString("CALENDAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calendar Profile.
        /// </summary>
        public static string CALENDAR_PROFILE {
            get {
                return ResourceManager.GetString("CALENDAR_PROFILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calendar Profile Report.
        /// </summary>
        public static string CALENDAR_PROFILE_REPORT {
            get {
                return ResourceManager.GetString("CALENDAR_PROFILE_REPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Specific Period Profile Report: Allows for the definition of a specific start and end date, so the user is able to configure that the reports goes &quot;From Jun 17 to July 1&quot;..
        /// </summary>
        public static string CALENDAR_PROFILE_REPORT_DESCRIPTION {
            get {
                return ResourceManager.GetString("CALENDAR_PROFILE_REPORT_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CSPS: The chosen consumption unit will show us a graphic of the volume and efficiency of energy consumed year-long. Multiple data points (end use energy or non-energy meters) can be chosen to compare each reading with the corresponding reading from previous years. With this chart we are able to use the norm as a measuring stick over which we can track any future deviations. Our aim is to reduce the energy consumed (and, with it, the CO2 produced) and efficiency should be improved..
        /// </summary>
        public static string CALENDAR_PROFILE_REPORT_ERROR1 {
            get {
                return ResourceManager.GetString("CALENDAR_PROFILE_REPORT_ERROR1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to N-Day Profile Report: Allows for the definition of a single day for which the report will produce a given raw data and average min, avg, and max for the remaining dates in the range..
        /// </summary>
        public static string CALENDAR_PROFILE_REPORT_ERROR2 {
            get {
                return ResourceManager.GetString("CALENDAR_PROFILE_REPORT_ERROR2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to weekly, monthly, quarterly, yearly.
        /// </summary>
        public static string CALENDAR_PROFILE_REPORT_ERROR3 {
            get {
                return ResourceManager.GetString("CALENDAR_PROFILE_REPORT_ERROR3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string CANCEL {
            get {
                return ResourceManager.GetString("CANCEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel Device Delete If Bound.
        /// </summary>
        public static string CANCEL_DEVICE_DELETE_IF_BOUND {
            get {
                return ResourceManager.GetString("CANCEL_DEVICE_DELETE_IF_BOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Caption.
        /// </summary>
        public static string CAPTION {
            get {
                return ResourceManager.GetString("CAPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Carbon Copy.
        /// </summary>
        public static string CARBON_COPY {
            get {
                return ResourceManager.GetString("CARBON_COPY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Carrier.
        /// </summary>
        public static string CARRIER {
            get {
                return ResourceManager.GetString("CARRIER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cascade Access.
        /// </summary>
        public static string CASCADE_ACCESS {
            get {
                return ResourceManager.GetString("CASCADE_ACCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cascade Permissions.
        /// </summary>
        public static string CASCADE_PERMISSIONS {
            get {
                return ResourceManager.GetString("CASCADE_PERMISSIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cascade Removal.
        /// </summary>
        public static string CASCADE_REMOVAL {
            get {
                return ResourceManager.GetString("CASCADE_REMOVAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Categories.
        /// </summary>
        public static string CATEGORIES {
            get {
                return ResourceManager.GetString("CATEGORIES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Category.
        /// </summary>
        public static string CATEGORY {
            get {
                return ResourceManager.GetString("CATEGORY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CC.
        /// </summary>
        public static string CC {
            get {
                return ResourceManager.GetString("CC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Celsius.
        /// </summary>
        public static string CELSIUS {
            get {
                return ResourceManager.GetString("CELSIUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Center.
        /// </summary>
        public static string CENTER {
            get {
                return ResourceManager.GetString("CENTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Center Latitude.
        /// </summary>
        public static string CENTER_LATITUDE {
            get {
                return ResourceManager.GetString("CENTER_LATITUDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Center Longitude.
        /// </summary>
        public static string CENTER_LONGITUDE {
            get {
                return ResourceManager.GetString("CENTER_LONGITUDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Central Service.
        /// </summary>
        public static string CENTRAL_SERVICE {
            get {
                return ResourceManager.GetString("CENTRAL_SERVICE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Central Services.
        /// </summary>
        public static string CENTRAL_SERVICES {
            get {
                return ResourceManager.GetString("CENTRAL_SERVICES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change.
        /// </summary>
        public static string CHANGE {
            get {
                return ResourceManager.GetString("CHANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Context Group.
        /// </summary>
        public static string CHANGE_CONTEXT_GROUP {
            get {
                return ResourceManager.GetString("CHANGE_CONTEXT_GROUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Date.
        /// </summary>
        public static string CHANGE_DATE {
            get {
                return ResourceManager.GetString("CHANGE_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Filter.
        /// </summary>
        public static string CHANGE_FILTER {
            get {
                return ResourceManager.GetString("CHANGE_FILTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Layout.
        /// </summary>
        public static string CHANGE_LAYOUT {
            get {
                return ResourceManager.GetString("CHANGE_LAYOUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Membership.
        /// </summary>
        public static string CHANGE_MEMBERSHIP {
            get {
                return ResourceManager.GetString("CHANGE_MEMBERSHIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Password.
        /// </summary>
        public static string CHANGE_PASSWORD {
            get {
                return ResourceManager.GetString("CHANGE_PASSWORD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Security Question.
        /// </summary>
        public static string CHANGE_SECURITY_QUESTION {
            get {
                return ResourceManager.GetString("CHANGE_SECURITY_QUESTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channel Type.
        /// </summary>
        public static string CHANNEL_TYPE {
            get {
                return ResourceManager.GetString("CHANNEL_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Charge.
        /// </summary>
        public static string CHARGE {
            get {
                return ResourceManager.GetString("CHARGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Charge Configuration.
        /// </summary>
        public static string CHARGE_CONFIGURATION {
            get {
                return ResourceManager.GetString("CHARGE_CONFIGURATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Charge Factor.
        /// </summary>
        public static string CHARGE_FACTOR {
            get {
                return ResourceManager.GetString("CHARGE_FACTOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Charge Name.
        /// </summary>
        public static string CHARGE_NAME {
            get {
                return ResourceManager.GetString("CHARGE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Charges.
        /// </summary>
        public static string CHARGES {
            get {
                return ResourceManager.GetString("CHARGES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chart.
        /// </summary>
        public static string CHART {
            get {
                return ResourceManager.GetString("CHART", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chart Legend.
        /// </summary>
        public static string CHART_LEGEND {
            get {
                return ResourceManager.GetString("CHART_LEGEND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Charts.
        /// </summary>
        public static string CHARTS {
            get {
                return ResourceManager.GetString("CHARTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check.
        /// </summary>
        public static string CHECK {
            get {
                return ResourceManager.GetString("CHECK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Child.
        /// </summary>
        public static string CHILD {
            get {
                return ResourceManager.GetString("CHILD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chiller.
        /// </summary>
        public static string CHILLER {
            get {
                return ResourceManager.GetString("CHILLER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose an object set.
        /// </summary>
        public static string CHOOSE_AN_OBJECT_SET {
            get {
                return ResourceManager.GetString("CHOOSE_AN_OBJECT_SET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose Date.
        /// </summary>
        public static string CHOOSE_DATE {
            get {
                return ResourceManager.GetString("CHOOSE_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose Dates.
        /// </summary>
        public static string CHOOSE_DATES {
            get {
                return ResourceManager.GetString("CHOOSE_DATES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose Device Type.
        /// </summary>
        public static string CHOOSE_DEVICE_TYPE {
            get {
                return ResourceManager.GetString("CHOOSE_DEVICE_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose Full Identifier.
        /// </summary>
        public static string CHOOSE_FULL_IDENTIFIER {
            get {
                return ResourceManager.GetString("CHOOSE_FULL_IDENTIFIER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose Identifier.
        /// </summary>
        public static string CHOOSE_IDENTIFIER {
            get {
                return ResourceManager.GetString("CHOOSE_IDENTIFIER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose Object.
        /// </summary>
        public static string CHOOSE_OBJECT {
            get {
                return ResourceManager.GetString("CHOOSE_OBJECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose Object Type.
        /// </summary>
        public static string CHOOSE_OBJECT_TYPE {
            get {
                return ResourceManager.GetString("CHOOSE_OBJECT_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose Property.
        /// </summary>
        public static string CHOOSE_PROPERTY {
            get {
                return ResourceManager.GetString("CHOOSE_PROPERTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Circular.
        /// </summary>
        public static string CIRCULAR {
            get {
                return ResourceManager.GetString("CIRCULAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Displays meter values in a graphical radial format, similar to a car&apos;s gas meter..
        /// </summary>
        public static string CIRCULAR_GAUGE_DESCRIPTION {
            get {
                return ResourceManager.GetString("CIRCULAR_GAUGE_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to City.
        /// </summary>
        public static string CITY {
            get {
                return ResourceManager.GetString("CITY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Class.
        /// </summary>
        public static string CLASS {
            get {
                return ResourceManager.GetString("CLASS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Classement.
        /// </summary>
        public static string CLASSEMENT {
            get {
                return ResourceManager.GetString("CLASSEMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Classes.
        /// </summary>
        public static string CLASSES {
            get {
                return ResourceManager.GetString("CLASSES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Classification.
        /// </summary>
        public static string CLASSIFICATION {
            get {
                return ResourceManager.GetString("CLASSIFICATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Classification Manager.
        /// </summary>
        public static string CLASSIFICATION_MANAGER {
            get {
                return ResourceManager.GetString("CLASSIFICATION_MANAGER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Classification Property.
        /// </summary>
        public static string CLASSIFICATION_PROPERTY {
            get {
                return ResourceManager.GetString("CLASSIFICATION_PROPERTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Classifications.
        /// </summary>
        public static string CLASSIFICATIONS {
            get {
                return ResourceManager.GetString("CLASSIFICATIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clear.
        /// </summary>
        public static string CLEAR {
            get {
                return ResourceManager.GetString("CLEAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clear All.
        /// </summary>
        public static string CLEAR_ALL {
            get {
                return ResourceManager.GetString("CLEAR_ALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clear Default.
        /// </summary>
        public static string CLEAR_DEFAULT {
            get {
                return ResourceManager.GetString("CLEAR_DEFAULT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clear Map.
        /// </summary>
        public static string CLEAR_MAP {
            get {
                return ResourceManager.GetString("CLEAR_MAP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clear the Parent and allow for top level hierarchy node.
        /// </summary>
        public static string CLEAR_PARENT {
            get {
                return ResourceManager.GetString("CLEAR_PARENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clear the selected range.
        /// </summary>
        public static string CLEAR_RANGE {
            get {
                return ResourceManager.GetString("CLEAR_RANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clear the results.
        /// </summary>
        public static string CLEAR_RESULTS {
            get {
                return ResourceManager.GetString("CLEAR_RESULTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clear Search.
        /// </summary>
        public static string CLEAR_SEARCH {
            get {
                return ResourceManager.GetString("CLEAR_SEARCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clearance Level.
        /// </summary>
        public static string CLEARANCE_LEVEL {
            get {
                return ResourceManager.GetString("CLEARANCE_LEVEL", resourceCulture);
            }
        }
    }
}
