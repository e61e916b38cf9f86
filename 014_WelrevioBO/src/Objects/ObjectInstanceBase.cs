/*
 * Base for the serializable business objects. Its constructor sets defaults for identity,
 * application, deletion flag, change time, name, time zone and type. It also lists the runtime
 * types DataContractSerializer may meet where this type is declared. After data contract
 * deserialization, a hook turns an ApplicationID of -1 into null, so both forms arrive the same.
 * ID, Deleted, LastChange, Name and ObjectTypeID are assigned here but come from EntityBase.
 */
#region

using System;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;

#endregion

namespace Welrevio.BO.Objects
{
    // The KnownType list tells DataContractSerializer which runtime types it may read or write
    // where a member or parameter is typed as ObjectInstanceBase. A type absent from the list
    // makes serialization in such a position throw a SerializationException, so any new type that
    // travels as this base type needs its own entry. The order of the entries does not matter.
    [Serializable]
    [KnownType(typeof(Billing.BillingContract))]
    [KnownType(typeof(CMDefinitions.CMUM_BioTable_T))]
    [KnownType(typeof(CustomGrids.CustomGridAutoRefresh))]
    [KnownType(typeof(ObjectTypeProperty))]
    [KnownType(typeof(ObjectTypeReference))]
    [KnownType(typeof(ObjectTypeGrid))]
    [KnownType(typeof(ObjectInstance))]
    [KnownType(typeof(ObjectInstanceTreeNode))]
    [KnownType(typeof(ObjectInstanceProperty))]
    [KnownType(typeof(Icon))]
    [KnownType(typeof(Security.User))]
    [KnownType(typeof(Security.Maestro.UserMaestro))]
    [KnownType(typeof(Security.Maestro.UserMaestroGrid))]
    [KnownType(typeof(Security.ObjectGroup))]
    [KnownType(typeof(Security.ObjectGroupGrid))]
    [KnownType(typeof(Security.UserSpecificPermissionSet))]
    [KnownType(typeof(Security.PermissionSet))]
    [KnownType(typeof(Security.PermissionSetGrid))]
    [KnownType(typeof(Security.Role))]
    [KnownType(typeof(Security.RoleGrid))]
    [KnownType(typeof(Security.RoleSpecificPermissionSet))]
    [KnownType(typeof(Security.Task))]
    [KnownType(typeof(Security.TaskGroup))]
    [KnownType(typeof(Sampling.Tag))]
    [KnownType(typeof(Sampling.Driver))]
    [KnownType(typeof(DeviceTypes.AddressFormat))]
    [KnownType(typeof(DeviceTypes.AddressFormatGrid))]
    [KnownType(typeof(DeviceTypes.AddressFormatKey))]
    [KnownType(typeof(DeviceTypes.DataPoint))]
    [KnownType(typeof(DeviceTypes.DataPointGrid))]
    [KnownType(typeof(DeviceTypes.DataPointHandler))]
    [KnownType(typeof(DeviceTypes.DataPointHandlerGrid))]
    [KnownType(typeof(DeviceTypes.DeviceHandlerType))]
    [KnownType(typeof(DeviceTypes.DataPointHandlerKey))]
    [KnownType(typeof(DeviceTypes.DeviceType))]
    [KnownType(typeof(DeviceTypes.DeviceTypeGrid))]
    [KnownType(typeof(CustomDataSources.ComputedData))]
    [KnownType(typeof(CustomDataSources.CustomDataSource))]
    [KnownType(typeof(CustomDataSources.CustomDataSourceGrid))]
    [KnownType(typeof(ObjectSets.ObjectSet))]
    [KnownType(typeof(ObjectSets.ObjectSetObject))]
    [KnownType(typeof(CustomDataSources.SourceData))]
    [KnownType(typeof(DataSources.DeviceAddressData))]
    [KnownType(typeof(DataSources.Device))]
    [KnownType(typeof(DataSources.IntegrationSource))]
    [KnownType(typeof(DataSources.DataSource))]
    [KnownType(typeof(ObjectPropertyBinding))]
    [KnownType(typeof(DataAnalysis.DataAnalysis))]
    [KnownType(typeof(DataAnalysis.DataAnalysisSeries))]
    [KnownType(typeof(DataAnalysis.DataAnalysisSeriesConfiguration))]
    [KnownType(typeof(DataAnalysis.DataAnalysisAxis))]
    [KnownType(typeof(CustomPeriods.CustomPeriod))]
    [KnownType(typeof(CustomPeriods.Period))]
    [KnownType(typeof(Dashboards.Dashboard))]
    [KnownType(typeof(Dashboards.DashboardGadget))]
    [KnownType(typeof(Dashboards.DashboardGadgetType))]
    [KnownType(typeof(Dashboards.DashboardGadgetGroup))]
    [KnownType(typeof(Dashboards.DashboardGadgetLink))]
    [KnownType(typeof(Dashboards.DashboardGadgetAction))]
    [KnownType(typeof(Dashboards.DashboardLayout))]
    [KnownType(typeof(Dashboards.DashboardLayoutContainer))]
    [KnownType(typeof(Dashboards.DashboardEntity))]
    [KnownType(typeof(EnergyEfficiencies.EnergyEfficiencyDefinition))]
    [KnownType(typeof(EnergyEfficiencies.EnergyEfficiencyClass))]
    [KnownType(typeof(Budgets.Budget))]
    [KnownType(typeof(Budgets.BudgetPeriod))]
    [KnownType(typeof(Budgets.BudgetPeriodBlock))]
    [KnownType(typeof(Budgets.BudgetCommodity))]
    [KnownType(typeof(EOP.EOPIssue))]
    [KnownType(typeof(EOP.EOPReferenceType))]
    [KnownType(typeof(EOP.EOPEntity))]
    [KnownType(typeof(EOP.EOPMeter))]
    [KnownType(typeof(EOP.EOPEnergy))]
    [KnownType(typeof(EOP.EOPState))]
    [KnownType(typeof(EOP.EOPRecurrence))]
    [KnownType(typeof(EOP.EOPColor))]
    [KnownType(typeof(EOP.EOPMessage))]
    [KnownType(typeof(EOP.EOPFilter))]
    [KnownType(typeof(EOP.EOPLanguage))]
    [KnownType(typeof(EOP.EOPSpecialPeriod))]
    [KnownType(typeof(EOP.EOPHourlyInfo))]
    [KnownType(typeof(EOP.EOPComment))]
    [KnownType(typeof(EOP.EOPStateHistory))]
    [KnownType(typeof(Services.DorreLio))]
    [KnownType(typeof(CustomGrids.CustomGrid))]
    [KnownType(typeof(CustomGrids.CustomGridGrid))]
    [KnownType(typeof(CustomGrids.CustomGridAction))]
    [KnownType(typeof(CMDefinitions.CMUM_Groups_T))]
    [KnownType(typeof(CMDefinitions.CMUM_Directory_T))]
    [KnownType(typeof(ObjectType))]
    [KnownType(typeof(CustomGrids.CustomGridConditionalCellStyle))]
    [KnownType(typeof(CustomGrids.CustomGridCustomizableParameters))]
    [KnownType(typeof(CustomGrids.CustomGridCustomizedInstance))]
    [KnownType(typeof(CustomGrids.CustomGridCustomizedInstanceGrid))]
    [KnownType(typeof(CustomGrids.CustomGridRowFilter))]
    [KnownType(typeof(CustomGrids.CustomGridRowFilterColumn))]
    [KnownType(typeof(CustomGrids.CustomGridRowFilterColumnBoolean))]
    [KnownType(typeof(CustomGrids.CustomGridRowFilterColumnFloatRange))]
    [KnownType(typeof(CustomGrids.CustomGridRowFilterColumnStation))]
    [KnownType(typeof(CustomGrids.CustomGridRowFilterColumnText))]
    [KnownType(typeof(CustomGrids.CustomGridRowFilterColumnTextRange))]
    [KnownType(typeof(CustomGrids.CustomGridRowsModel))]
    [KnownType(typeof(UI.Style))]
    [KnownType(typeof(CMDefinitions.CMTag))]
    [KnownType(typeof(CMDefinitions.CMAlarm))]
    [KnownType(typeof(CMDefinitions.CMAlarmLevels))]
    [KnownType(typeof(CMDefinitions.CMAlarms))]
    [KnownType(typeof(CMDefinitions.CMCommonDef))]
    [KnownType(typeof(CMDefinitions.CMMultiState))]
    [KnownType(typeof(CMDefinitions.CMObjInstTbl))]
    [KnownType(typeof(CMDefinitions.CMObjParamTbl))]
    [KnownType(typeof(CMDefinitions.CMObjPropTbl))]
    [KnownType(typeof(CMDefinitions.CMObjPropValBoolTbl))]
    [KnownType(typeof(CMDefinitions.CMObjPropValIntTbl))]
    [KnownType(typeof(CMDefinitions.CMObjPropValObjRefTbl))]
    [KnownType(typeof(CMDefinitions.CMObjPropValRealTbl))]
    [KnownType(typeof(CMDefinitions.CMObjPropValStrTbl))]
    [KnownType(typeof(CMDefinitions.CMObjPropValTimeTbl))]
    [KnownType(typeof(CMDefinitions.CMObjTypeTbl))]
    [KnownType(typeof(CMDefinitions.CMSH_data_T))]
    [KnownType(typeof(CMDefinitions.CMState))]
    [KnownType(typeof(CMDefinitions.CMUM_AAMSrv_T))]
    [KnownType(typeof(CMDefinitions.CMUM_Access_T))]
    [KnownType(typeof(CMDefinitions.CMUM_AccessMembers_T))]
    [KnownType(typeof(CMDefinitions.CMUM_Alert_T))]
    [KnownType(typeof(CMDefinitions.CMUM_AlertMembers_T))]
    [KnownType(typeof(Classification))]
    [KnownType(typeof(CMDefinitions.CMUM_Computers_T))]
    [KnownType(typeof(CustomGrids.CustomGridColumn))]
    [KnownType(typeof(CMDefinitions.CMUM_GroupRestriction_T))]
    [KnownType(typeof(CustomGrids.CustomGridCellsData))]
    [KnownType(typeof(CMDefinitions.CMUM_GroupsMembers_T))]
    [KnownType(typeof(CMDefinitions.CMUM_LastChange_T))]
    [KnownType(typeof(CMDefinitions.CMUM_PasswordHistory_T))]
    [KnownType(typeof(CMDefinitions.CMUM_Properties_T))]
    [KnownType(typeof(CMDefinitions.CMUM_SysAuthorization_T))]
    [KnownType(typeof(CMDefinitions.CMUM_SysAuthorizationMembers_T))]
    [KnownType(typeof(CMDefinitions.CMUM_Teams_T))]
    [KnownType(typeof(CMDefinitions.CMUM_TeamsMembers_T))]
    [KnownType(typeof(CMDefinitions.CMUM_TeamsSD_T))]
    [KnownType(typeof(CMDefinitions.CMUM_TeamsTimes_T))]
    [KnownType(typeof(CMDefinitions.CMUM_TimeTableGeneralOptions_T))]
    [KnownType(typeof(CMDefinitions.CMUM_TimetableGroupsProfils_T))]
    [KnownType(typeof(CMDefinitions.CMUM_TimetableOvertimes_T))]
    [KnownType(typeof(CMDefinitions.CMUM_TimetableProfil_T))]
    [KnownType(typeof(CMDefinitions.CMUM_UserRestriction_T))]
    [KnownType(typeof(CMDefinitions.CMUM_Users_T))]
    [KnownType(typeof(CMDefinitions.CMUM_UsersMessenger_T))]
    [KnownType(typeof(CMDefinitions.CMUM_Version_T))]
    [KnownType(typeof(Billing.Tariff))]
    [KnownType(typeof(Apps.EventSummary.EventSummaryAlarmClass))]
    [KnownType(typeof(Apps.EventSummary.EventSummaryAlarmFilter))]
    [KnownType(typeof(Apps.EventSummary.EventSummaryAlarmFilterOffline_Serialized))]
    [KnownType(typeof(Apps.EventSummary.EventSummaryAlarmFilterStatus))]
    [KnownType(typeof(Apps.EventSummary.EventSummaryAlarmFilterStatusType))]
    [KnownType(typeof(Apps.EventSummary.EventSummaryAlarmFilterOnline))]
    [KnownType(typeof(Apps.EventSummary.EventSummaryConfigure))]
    [KnownType(typeof(Apps.EventSummary.EventSummaryConfigureColor))]
    [KnownType(typeof(Apps.EventSummary.EventSummaryConfigureColorThreshold))]
    [KnownType(typeof(AlarmEngine.AlarmInformation))]
    [KnownType(typeof(AlarmEngine.AlarmCondition))]
    [KnownType(typeof(AlarmEngine.AlarmSource))]
    [KnownType(typeof(AlarmEngine.AlarmEvent))]
    [DataContract]
    public class ObjectInstanceBase : EntityBase
    {
        #region Constructors

        // These defaults apply only when code calls the constructor. DataContractSerializer
        // creates instances without running it, so a member absent from the payload keeps its CLR
        // default. For example, a missing TimezoneID reads 0, not 29, and a missing ID reads 0,
        // not -1.
        public ObjectInstanceBase()
        {
            // ID starts at -1 rather than 0, and ObjectInstance uses -1 for its group and state
            // references too.
            ID = -1;
            // Null is also the value the deserialization hook produces from an incoming -1.
            ApplicationID = null;
            Deleted = false;
            // The change time is taken in UTC at construction; callers who need a different change
            // time must set it afterwards.
            LastChange = DateTime.UtcNow;
            Name = null;
            TimezoneID = 29;
            // The derived types shown override ObjectTypeID with a getter that returns a fixed
            // enum value, so this -1 is only read back on a type without such an override, such as
            // ObjectInstance itself.
            ObjectTypeID = -1;
        }

        #endregion

        #region Properties

        // This is nullable so an object can carry no application. After data contract
        // deserialization the hook below has already turned -1 into null.
        [DataMember]
        [FieldMapping(true)]
        public Int32? ApplicationID { get; set; }


        // This is serialized but, unlike ApplicationID and TimezoneID, has no FieldMapping
        // attribute. The constructor leaves it null.
        [DataMember]
        public Int32? IconID { get; set; }

        // This is not nullable: it is 29 when built by the constructor, and 0 when deserialized
        // from a payload that lacks it.
        [DataMember]
        [FieldMapping(true)]
        public int TimezoneID { get; set; }

        #endregion

        #region DataContract Deserialization finalizer

        // DataContractSerializer calls this once it has set every member it read, so the hook sees
        // the incoming ApplicationID. Traced through the code: -1 becomes null, 5 stays 5, and
        // null stays null.
        [System.Runtime.Serialization.OnDeserialized]
        void DeserializationFinalizer(StreamingContext ctx)
        {
            // For a null ApplicationID the lifted comparison with -1 is false, so the whole
            // condition fails and null is left as it is.
            if (ApplicationID == -1 && ApplicationID != null)
            {
                // After this line, later code and any later serialization see null instead of -1.
                ApplicationID = null;
            }
        }

        #endregion
    }
}
