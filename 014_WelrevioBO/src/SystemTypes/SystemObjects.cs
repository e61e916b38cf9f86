/*
 * Declares two enums of fixed numeric codes. SystemObjectTypeReferenceID gives each name of the
 * form AInB (pairing two kinds of system object) a negative integer, grouped in blocks of nearby
 * values by subject area. Its last few names are aliases that reuse an earlier member's value.
 * SystemTypeTarget is a small enum whose zero value has two names.
 */
using Welrevio.BO.Util;

namespace Welrevio.BO.SystemTypes
{
    /// <summary>
    /// Every member is numbered explicitly, so reordering declarations never changes a stored
    /// integer. Values jump between blocks and leave gaps such as -18 to -24; Enum.IsDefined
    /// returns false for a cast gap value like (SystemObjectTypeReferenceID)(-20).
    /// </summary>
    public enum SystemObjectTypeReferenceID{
        /// <summary>
        /// The first block runs consecutively from -2 to -17 with no gap and covers users, roles,
        /// permission sets, tasks and object groups.
        /// </summary>
        UserinUserSpecificPermissionSet = -2,
        PermissionSetinUserSpecificPermissionSet = -3,
        TaskInPermissionSet = -4,
        ObjectGroupInObjectGroup = -5,
        UserInRole = -6,
        TaskInTaskGroup = -7, 
        RoleInObjectGroup = -8,
        UserSpecificPermissionSetInObjectGroup = -9,
        DefaultPermissionSetInRole = -10,
        RoleinRoleSpecificPermissionSet = -11,
        PermissionSetinRoleSpecificPermissionSet = -12,
        TaskGroupInTaskGroup = -13,
        UserInObjectGroup = -14,
        DefaultPermissionSetInUser = -15,
        ObjectGroupInObjectInstance = -16,
        PrimaryObjectGroupInUser = -17,

        /// <summary>
        /// A one-member block still reserves its own code; PropertyPredecessor at the end of the
        /// enum reuses this -25.
        /// </summary>
        PropertyDefinitionInClassification = -25,

        DemandPropertyDefinitionInDemandProperty = -35,
        ConsumptionPropertyDefinitionInDemandProperty = -36,

        /// <summary>
        /// Two members share one source line here, which has no effect on their values, -210 and
        /// -211.
        /// </summary>
        DriverInTag = -210, DorreLioInDriver = -211,

        ObjectInstanceInAlarm = -400,

        AttributeInEvent = -510,
        AttributeExInEvent = -520,
        StateInfoInEvent = -530,

        AddressFormatKeyInAddressFormat = -601,
        AddressFormatInDeviceHandlerType = -602,
        AddressFormatInDeviceType = -603,

        DataPointHandlerInDataPointHandlerType = -621,
        AddressFormatKeyInDataPointHandler = -622,
        DataPointHandlerPropertyInDataPointHandler = -623,
        DataPointHandlerPropertyInDataPoint = -624,
        DataPointHandlerInDataPoint = -625,
        DeviceHandlerTypeInDeviceType = -626,
        DataPointHandlerTypeInDriver = -627,
        AddressFormatKeyInDataPoint = -628,

        DataPointInDeviceType = -630,

        DeviceTypeInDevice = -700,
        DeviceAddressDataInDevice = -701,

        ValueRangeInSourceData = -800,
        ComputedDataInCustomDataSource = -801,
        ObjectInstanceInSourceData = -802,
        ObjectTypeInSourceData = -803,
        SourceDataInCustomDataSource = -804,
        CustomDataSourceInCustomReport = -805,
        CustomDataSourceInDashboardEntity  = -806,
        
        /// <summary>
        /// -807 is left unassigned, so the block resumes at -808.
        /// </summary>
        PropertyDefinitionInSourceData = -808,

        SourceDataInCustomReportColumn = -809,
        ComputedDataInCustomReportColumn = -810,

        ColumnInCustomReport = -811,
        
        DataSourceInComputedData = -812,

        StyleInCustomGridConditionalCellStyle = -813,
                
        CustomGridInCustomGrid = -820,
        UnitInCustomGridColumn = -821,
        AutoRefreshInCustomGridCustomizableParameters = -822,
        
        SourceDataInCustomGridCellData = -823,
        ComputedDataInCustomGridCellData = -824,

        ColumnModelInCustomGridCellData = -825,
        ColumnModelCustomGridConditionalCellStyle = -826,

        CustomGridRowFilterInCustomGridCustomizableParameters = -827,
        CustomGridCustomizableParametersInCustomGrid = -828,
        CustomGridColumnInCustomGrid = -829,
        CustomGridRowsModelInCustomGrid = -830,
        CustomGridConditionalCellStyleInCustomGridCustomizableParameters = -831,
        CustomGridCellDataInCustomGridRowModel = -832,

        CustomGridActionUriInCustomGridAction = -833,
        CustomGridSelectTopInCustomGridCustomizableParameters = -834,
        CustomGridActionInCustomGrid = -835,

        CustomGridCustomizedInstanceInCustomGrid = -836,
        CustomGridCustomizableParametersInCustomGridCustomizedInstance = -837,
        EventSummaryConfigureInCustomGridCustomizedInstance = -838,

        /// <summary>
        /// This member is declared out of numeric order, -846 before the -840 to -845 block, which
        /// is allowed because each value is explicit.
        /// </summary>
        EventSummaryFilterInEventSummaryAlarmFilter = -846,

        AlarmFilterStatusInAlarmFilter = -840,
        AlarmFilterOfflineInAlarmFilter = -841,
        TextColorInConfigure = -842,
        BackgroundColorInConfigure = -843,
        ThresholdInConfigureColor = -844,
        ClassInAlarmFilterOffline = -845,

        ObjectInObjectSet = -900,

        AxisInSeries = -910,
        ConfigurationInSeries = -911,
        PropertyDefinitionInSeries = -912,
        SeriesInDataAnalysis = -913,
        AxesInDataAnalysis = -914,
        ObjectSetInDataAnalysis = -915,

        ObjectSetInDashboard = -916,
        ContainerInDashboardLayout = -917,
        LayoutInDashboard = -918,
        ContainterInDashboardGadget = -919,
        ObjectSetInGadget = -920,
        GadgetTypeInDashboardGadget = -921,
        GadgetInDashboard = -922,
        ActionsInDashboardGadgetType = -923,
        ObjectTypeInDashboardGadgetType = -924,
        GadgetInDashboardGadgetGroup = -925,
        GadgetActionInDashboardGadgetGroup = -926,
        LinkedGadget = -927,
        LinkedGadgetAction = -928,
        LinkedGadgetInDashboardGadgetGroup = -929,
        GadgetGroupInDashboard = -930,
        ObjectInstanceInObjectSetObject = -931,
        ObjectTypeInObjectSetObject = -932,
        EfficiencyClassInEnergyEfficiencyDefinition = -933,

        ObjectInstanceInObjectPropertyBinding = -1001,
        PropertyDefinitionInObjectPropertyBinding = -1002, 
        DataSourceInObjectPropertyBinding = -1003,
        DataPointInObjectPropertyBinding = -1004,
        DataPointHandlerKeyInObjectPropertyBinding = -1005,

        ObjectSetInBudget = -1050,
        PeriodInBudgetCommodity = -1051,
        CommodityInBudget = -1052,
        PeriodBlockInBudgetPeriod = -1053,
        CustomDataSourceInBudgetCommodity = -1054,

        ObjectTypeInEOPReferenceType = -1150,
        PropertyDefinitionInEOPReferenceType = -1151,
        CostColorInEOPState = -1152,
        DurationColorInEOPState = -1153,
        DescriptionInEOPIssue = -1154,
        ActionInEOPIssue = -1155,
        ObjectInstanceInEOPIssue = -1156,
        EntityInEOPIssue = -1157,
        EnergyInEOPIssue = -1158,
        MeterInEOPIssue = -1159,
        StateInEOPIssue = -1160,
        RecurrenceInEOPIssue = -1161,
        SpecialPeriodInEOPRecurrence = -1162,
        HourlyInfoInEOPRecurrence = -1163,
        UserInEOPComment = -1164,
        MessageInEOPComment = -1165,
        CommentOfEOPIssue = -1166,
        StateHistoryOfEOPIssue = -1167,
        StateInEOPStateHistory = -1168,
        UserInEOPStateHistory = -1169,

        PeriodInCustomPeriod = -1211,

        ObjectInstanceInBillingContract = -1400,
        ParametersInBillingContract = -1401,
        TariffParameterInBillingContractParameter = -1402,

        /// <summary>
        /// -1405 sits between the billing contract codes (-1400 to -1402) and the tariff codes
        /// (-1411 to -1425), although its name belongs with the custom grid row filter names.
        /// </summary>
        CustomGridRowFilterColumnInCustomGridRowFilter = -1405,

        SeasonsInTariffCalendar = -1411,
        SpecialPeriodsInTariffCalendar = -1412,
        TariffTimeOfUseInTariffCharge = -1413,
        ConditionInTariffCharge = -1414,
        FormulaInTariffCharge = -1415,
        ParametersInTariffCharge = -1416,
        UnitPriceFormulaInTariffCharge = -1417,
        TaxRateFormulaInTariffCharge = -1418,
        TariffCalendarInTariff = -1419,
        TariffChargeInTariff = -1420,
        UnitInTariff = -1421,
        TariffParameterInTariff = -1422,
        TariffInBillingContract = -1423,
        TariffTimeOfUseInTariffSpecialDay = -1424,
        ConditionInTariffSpecialDay = -1425,

        WFTransitionInWFState = -1500, 
        WFStateInWFStateMachine = -1501,
        WFObjectInstanceInState = -1502,
        /// <summary>
        /// Every member from here on is set equal to an earlier member rather than given a new
        /// code: Organization is -1400, PropertyInstance -1001 and PropertyPredecessor -25. When
        /// several names share one value, ToString and Enum.GetName may return any of them, so code
        /// that needs a particular meaning should compare values, not strings.
        /// </summary>
        Organization = ObjectInstanceInBillingContract,
        PropertyInstance = ObjectInstanceInObjectPropertyBinding,
        PropertyPredecessor = PropertyDefinitionInClassification,
        /// <summary>
        /// This pair shares -846 and the pair after it shares -838; CM_AlarmFilter_sEventSummary_04
        /// == EventSummaryAlarmFilter_DefaultGet is true because enum equality compares only the
        /// underlying value.
        /// </summary>
        CM_AlarmFilter_sEventSummary_04 = EventSummaryFilterInEventSummaryAlarmFilter,
        EventSummaryAlarmFilter_DefaultGet = EventSummaryFilterInEventSummaryAlarmFilter,
        CM_Alarm_Configure_sEvent_Summary_03 = EventSummaryConfigureInCustomGridCustomizedInstance,
        EventSummaryConfigureBO_DefaultGet = EventSummaryConfigureInCustomGridCustomizedInstance,
       
    }


    /// <summary>
    /// Zero is this enum's default value, so an unset field reads as All.
    /// </summary>
    public enum SystemTypeTarget
    { 
        /// <summary>
        /// ALL is an alias of All and both are 0; case-sensitive Enum.Parse accepts either spelling
        /// and yields the same value, while ToString of 0 returns only one of the two names.
        /// </summary>
        All = 0, CM = 1, Maestro = 2, ALL = All
    }
}
