using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Welrevio.BO.Objects;

namespace Welrevio.BO.Dashboards
{
    /// <summary>
    /// Base dashboard class.
    /// It supports by default 'DashboardGadgetGroups', which just control chart dynamism on view mode (given defined triggers for each group).
    /// </summary>
    [DataContract]
    public class Dashboard : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.Dashboards.Dashboard";

        /// <summary>
        /// Dashboard constructor.
        /// </summary>
        public Dashboard()
        {
            Gadgets = Gadgets == null ? new List<DashboardGadget>() : Gadgets;
            GadgetGroups = GadgetGroups == null ? new List<DashboardGadgetGroup>() : GadgetGroups;
            Name = string.IsNullOrWhiteSpace(Name) ? "Dashboard" : Name;
        }

        /// <summary>
        /// Gets this class correspondent system object type ID.
        /// </summary>
        public override Int32 ObjectTypeID { get { return -1300; } }

        [DataMember]
        public String ClientID { get; set; }

        /// <summary>
        /// Gets or sets the gadget textual description.
        /// </summary>
        [SystemPropertyMappingAttribute(Property.CommonSystemPropertyDefinitionsID.Description)]
        [DataMember]
        public String Description { get; set; }

        /// <summary>
        /// Gets or sets the IsDefault flag to mark this gadget as a default one (that is the one that will be automatically loaded when accessing the view).
        /// </summary>
        [DataMember]
        [SystemPropertyMappingAttribute(Property.CommonSystemPropertyDefinitionsID.IsDefault)]
        public Boolean IsDefault { get; set; }
        
        /// <summary>
        /// Gets or sets the dashboard context object set.
        /// </summary>
        [DataMember]
        [SystemObjectTypeMapping(SystemTypes.CommonSystemTypesID.ObjectSet, SystemTypes.SystemObjectTypeReferenceID.ObjectSetInDashboard, false, true, true)]
        public BO.ObjectSets.ObjectSet ContextObjects { get; set; }

        /// <summary>
        /// Gets or sets the gadget settings string.
        /// </summary>
        [DataMember]
        [SystemPropertyMappingAttribute(Property.CommonSystemPropertyDefinitionsID.Value)]
        public String Settings { get; set; }

        /// <summary>
        /// Gets or sets the gadget arrangement / layout object.
        /// </summary>
        [SystemObjectTypeMapping(SystemTypes.CommonSystemTypesID.DashboardLayout, SystemTypes.SystemObjectTypeReferenceID.LayoutInDashboard, false, true, true)]
        [DataMember]
        public DashboardLayout DashboardLayout { get; set; }
        /// <summary>
        /// Gets or sets the gadgets list.
        /// </summary>
        [DataMember]
        [SystemObjectTypeMapping(SystemTypes.CommonSystemTypesID.DashboardGadget, SystemTypes.SystemObjectTypeReferenceID.GadgetInDashboard, false, true, true)]
        public List<DashboardGadget> Gadgets { get; set; }
        /// <summary>
        /// Gets or sets the gadget group list.
        /// </summary>
        [DataMember]
        [SystemObjectTypeMapping(SystemTypes.CommonSystemTypesID.DashboardGadgetGroup, SystemTypes.SystemObjectTypeReferenceID.GadgetGroupInDashboard, false, true, true)]
        public List<DashboardGadgetGroup> GadgetGroups { get; set; }
    }

    /// <summary>
    /// An instance of this class defines the context (scope) of a gadget (data that it analyses). Object type is a requirement for every dashboard gadget type, as in this way independent gadgets can interact with each other (namely by slicing data)
    /// </summary>
    [DataContract]
    [KnownType(typeof(ContextType))]
    public class DashboardGadget : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.Dashboards.DashboardGadget";

        /// <summary>
        /// Gadget constructor.
        /// </summary>
        public DashboardGadget()
        {
            Name = string.IsNullOrWhiteSpace(Name) ? "DashboardGadget" : Name;
        }

        /// <summary>
        /// Enumerator to the various gadget context types.
        /// </summary>
        [DataContract]
        public enum ContextType
        {
            /// <summary>
            /// No context defined.
            /// </summary>
            [EnumMember]
            NONE,

            /// <summary>
            /// Object set defined locally (in the gadget itself)
            /// </summary>
            [EnumMember]
            LOCAL,
            
            /// <summary>
            /// The gadget's object set is imposed by the gadget group updated by another gadget
            /// </summary>
            [EnumMember]
            LINK,

            /// <summary>
            /// In the case when there is a Global context object specified in the gadget's Dashboard this option will override and use Global context
            /// </summary>
            [EnumMember]
            GLOBAL,
        }

        /// <summary>
        /// Enumeration of the gadget settings keys.
        /// </summary>
        [DataContract]
        public enum SettingsKeys
        {
            /// <summary>
            /// Key to gadget title.
            /// </summary>
            [EnumMember]
            Title = 1,
            /// <summary>
            /// Key to gadget name.
            /// </summary>
            [EnumMember]
            Name = 2,
            /// <summary>
            /// Key to gadget description.
            /// </summary>
            [EnumMember]
            Description = 3,
            /// <summary>
            /// Key to gadget is default flag.
            /// </summary>
            [EnumMember]
            IsDefault = 4,
            /// <summary>
            /// Key to use global context flag.
            /// </summary>
            [EnumMember]
            UseGlobalContext = 5,


            
            
            /// <summary>
            /// Period type used in gadget
            /// </summary>
            [EnumMember]
            PeriodTypeID = 6,
            /// <summary>
            /// Period value used in gadget
            /// </summary>
            [EnumMember]
            PeriodValue = 7,


            /// <summary>
            /// Defined start date for gadget, as dictated by user input
            /// </summary>
            [EnumMember]
            StartDate = 8,
            /// <summary>
            /// Defined end date for gadget, as dictated by user input
            /// </summary>
            [EnumMember]
            EndDate = 9,

            /// <summary>
            /// Key to gadget sub-charts layout.
            /// </summary>
            [EnumMember]
            GadgetLayouts = 10,

            /// <summary>
            /// Key to any other parameter that the specific gadget wishes to save in the JSON way.
            /// </summary>
            [EnumMember]
            JsonParameters = 11
        }

        /// <summary>
        /// Gets this class correspondent system object type ID.
        /// </summary>
        public override Int32 ObjectTypeID { get { return -1301; } }

        /// <summary>
        /// Gets or sets the gadget type object.
        /// </summary>
        [DataMember]
        [SystemObjectTypeMapping(SystemTypes.CommonSystemTypesID.DashboardGadgetType, SystemTypes.SystemObjectTypeReferenceID.GadgetTypeInDashboardGadget, true, true, false)]
        public Int32 GadgetTypeID { get; set; }

        /// <summary>
        /// Gets or sets the layout container ID.
        /// </summary>
        [SystemObjectTypeMapping(SystemTypes.CommonSystemTypesID.DashboardLayoutContainer, SystemTypes.SystemObjectTypeReferenceID.ContainterInDashboardGadget, false, true, false)]
        [DataMember]
        public Int32 ContainerID { get; set; }

        [DataMember]
        [SystemPropertyMappingAttribute(Property.DataTreatmentSystemPropertyDefinitionsID.GadgetContextType, "", true)]
        public int ContextToUse { get; set; }

        /// <summary>
        /// Gets or sets the gadget settings string.
        /// </summary>
        [DataMember]
        [SystemPropertyMappingAttribute(Property.CommonSystemPropertyDefinitionsID.Value)]
        public String Settings { get; set; }
        
        /// <summary>
        /// Gets or sets the gadget context object set.
        /// </summary>
        [DataMember]
        [SystemObjectTypeMapping(SystemTypes.CommonSystemTypesID.ObjectSet, SystemTypes.SystemObjectTypeReferenceID.ObjectSetInGadget, false, true, true)]
        public BO.ObjectSets.ObjectSet ContextObjects { get; set; }
    }

    /// <summary>
    /// The gadget group object describes a set of gadgets that export and / or imports (or both) their data context (in the form of object). When all involved gadgets in the group receive new data (which arises either from the dynamism imposed by chart "sliding" or directly in a datagrid) they all get re-sliced according to the defined correlation.
    /// </summary>
    [DataContract]
    public class DashboardGadgetGroup : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.Dashboards.DashboardGadgetGroup";

        /// <summary>
        /// Gadget constructor.
        /// </summary>
        public DashboardGadgetGroup()
        {
            GadgetLinks = GadgetLinks == null ? new List<DashboardGadgetLink>() : GadgetLinks;
            Name = string.IsNullOrWhiteSpace(Name) ? "DashboardGadgetGroup" : Name;
        }

        /// <summary>
        /// Gets this class correspondent system object type ID.
        /// </summary>
        public override Int32 ObjectTypeID { get { return -1303; } }

        [SystemPropertyMappingAttribute(Property.CommonSystemPropertyDefinitionsID.Color)]
        [DataMember]
        public String Color { get; set; }

        [SystemObjectTypeMapping(SystemTypes.CommonSystemTypesID.DashboardGadget, SystemTypes.SystemObjectTypeReferenceID.GadgetInDashboardGadgetGroup, false, true, false)]
        [DataMember]
        public Int32 MainGadgetID { get; set; }

        [SystemObjectTypeMapping(SystemTypes.CommonSystemTypesID.DashboardGadgetAction, SystemTypes.SystemObjectTypeReferenceID.GadgetActionInDashboardGadgetGroup, false, true, false)]
        [DataMember]
        public Int32 MainActionID { get; set; }

        [SystemObjectTypeMapping(SystemTypes.CommonSystemTypesID.DashboardGadgetLink, SystemTypes.SystemObjectTypeReferenceID.LinkedGadgetInDashboardGadgetGroup, false, true, true)]
        [DataMember]
        public List<DashboardGadgetLink> GadgetLinks { get; set; }
    }

    /// <summary>
    /// Basic dashboard gadget definition (should only be used by gadget presenter developers).
    /// </summary>
    [DataContract]
    public class DashboardGadgetType : ObjectInstanceBase
    {
        /// <summary>
        /// Display mode enumerator.
        /// </summary>
        [DataContract]
        public enum GadgetDisplayMode
        {
            /// <summary>
            /// Chart presentation.
            /// </summary>
            [EnumMember]
            CHART = 1,

            /// <summary>
            /// Datagrid presentation.
            /// </summary>
            [EnumMember]
            DATAGRID = 2,

            /// <summary>
            /// Gauge presentation.
            /// </summary>
            [EnumMember]
            GAUGE = 3,

            /// <summary>
            /// Indicator presentation.
            /// </summary>
            [EnumMember]
            INDICATOR = 4,

            /// <summary>
            /// Chart presentation and a corresponding datagrid.
            /// </summary>
            [EnumMember]
            CHART_DATAGRID = 5,
        }
        /// <summary>
        /// Gadget constructor.
        /// </summary>
        public DashboardGadgetType()
        {
            Actions = Actions == null ? new List<DashboardGadgetAction>() : Actions;
            AcceptedObjectTypes = AcceptedObjectTypes == null ? new List<Int32>() : AcceptedObjectTypes;
            HasAdvancedSettings = false;
            Name = string.IsNullOrWhiteSpace(Name) ? "DashboardGadgetType" : Name;
        }

        /// <summary>
        /// Gets this class correspondent system object type ID.
        /// </summary>
        public override Int32 ObjectTypeID { get { return -1302; } }

        /// <summary>
        /// Gets or sets the gadget type view (supposedly an html file).
        /// </summary>
        [DataMember]
        [SystemPropertyMappingAttribute(Property.CommonSystemPropertyDefinitionsID.ViewName)]
        public String ViewName { get; set; }

        /// <summary>
        /// Gets or sets the JQuery Widget class name (for instance ui-welrevio-chart).
        /// </summary>
        [DataMember]
        [SystemPropertyMappingAttribute(Property.CommonSystemPropertyDefinitionsID.ClassName)]
        public String ClassName { get; set; }

        /// <summary>
        /// A collection of actions for this gadget
        /// </summary>
        [DataMember]
        [SystemObjectTypeMapping(SystemTypes.CommonSystemTypesID.DashboardGadgetAction, SystemTypes.SystemObjectTypeReferenceID.ActionsInDashboardGadgetType, false, true, true)]
        public List<DashboardGadgetAction> Actions { get; set; }

        /// <summary>
        /// Gets or sets the gadget type display mode.
        /// </summary>
        [DataMember]
        [SystemPropertyMappingAttribute(Property.DataTreatmentSystemPropertyDefinitionsID.GadgetDisplayMode)]
        public Int32 DisplayMode { get; set; }

        /// <summary>
        /// A collection of Accepted ORZ Types
        /// </summary>
        [DataMember]
        // ReSharper disable once InconsistentNaming
        [SystemObjectTypeMapping(SystemTypes.CommonSystemTypesID.ObjectType, SystemTypes.SystemObjectTypeReferenceID.ObjectTypeInDashboardGadgetType, false, true, false)]
        public List<Int32> AcceptedObjectTypes { get ; set; }

        /// <summary>
        /// In the case of gadget that are categorized by allowing multi-series customization (e.g. Geo Chart), this property holds the list of available
        /// series types that the gadget is compatible with so they can be dinamycally customized.
        /// </summary>
        [DataMember]
        [SystemPropertyMappingAttribute(Property.CommonSystemPropertyDefinitionsID.Value)]
        public String SeriesTypes { get; set; }

        /// <summary>
        /// Gets or sets the has advanced settings boolean. If so a dialog box will set available for this gadget type configurations (javascript based).
        /// </summary>
        [DataMember]
        [SystemPropertyMappingAttribute(Property.CommonSystemPropertyDefinitionsID.HasSettings)]
        public Boolean HasAdvancedSettings { get; set; }
    }

    /// <summary>
    /// Represents either a predefined or a custom dashboard arrangement.
    /// </summary>
    [DataContract]
    public class DashboardLayoutContainer : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.Dashboards.DashboardLayoutContainer";

        /// <summary>
        /// Dashboard container constructor.
        /// </summary>
        public DashboardLayoutContainer()
        {
            Name = string.IsNullOrWhiteSpace(Name) ? "DashboardLayoutContainer" : Name;
        }

        /// <summary>
        /// Gets this class correspondent system object type ID.
        /// </summary>
        public override Int32 ObjectTypeID { get { return -1307; } }

        /// <summary>
        /// Gets or sets the grid option settings for this container, including its x and y position, width and height, as a string.
        /// </summary>
        [DataMember]
        [SystemPropertyMappingAttribute(Property.CommonSystemPropertyDefinitionsID.Value)]
        public String Attributes { get; set; }
    }

    /// <summary>
    /// Represents either a predefined or a custom dashboard arrangement.
    /// </summary>
    [DataContract]
    [KnownType(typeof(LayoutType))]
    public class DashboardLayout : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.Dashboards.DashboardLayout";

        /// <summary>
        /// Dashboard container constructor.
        /// </summary>
        public DashboardLayout()
        {
            Containers = Containers == null ? new List<DashboardLayoutContainer>() : Containers;
            Name = string.IsNullOrWhiteSpace(Name) ? "DashboardLayout" : Name;
        }

        /// <summary>
        /// Dashboard arrangement type enumerator.
        /// </summary>
        [DataContract]
        public enum LayoutType
        {
            /// <summary>
            /// Default arrangement.
            /// </summary>
            [EnumMember]
            BASE,
            /// <summary>
            /// Dashboard arrangement freely defined by the user.
            /// </summary>
            [EnumMember]
            CUSTOM,
            /// <summary>
            /// In the case when there already exists a Dashboard layout attached to this one.
            /// </summary>
            [EnumMember]
            IN_USE,
        }

        /// <summary>
        /// Gets this class correspondent system object type ID.
        /// </summary>
        public override Int32 ObjectTypeID { get { return -1306; } }

        /// <summary>
        /// Gets or sets the layout arrangement type.
        /// </summary>
        [DataMember]
        [SystemPropertyMappingAttribute(Property.DataTreatmentSystemPropertyDefinitionsID.DashboardLayoutType)]
        public LayoutType Type { get; set; }
        /// <summary>
        /// Gets or sets the containers = cels (defined in a 12x12 grid way).
        /// </summary>
        [DataMember]
        [SystemObjectTypeMapping(SystemTypes.CommonSystemTypesID.DashboardLayoutContainer, SystemTypes.SystemObjectTypeReferenceID.ContainerInDashboardLayout, false, true, true)]
        public List<DashboardLayoutContainer> Containers { get; set; }
    }

    /// <summary>
    /// Basic dashboard gadget action definition. An action is a button (or menu item) that shows up at the gadget view and when clicked triggers a corresponding 
    /// javascript event. The default ones are mode, refresh, fullscreen, settings, etc, i.e., in most cases these provide a standard action such as editing the gadget's properties, 
    /// changing the mode (primary, secondary, tertiary), refreshing the gadget, opening it in fullscreen, etc. There are other types of actions such as those 
    /// that allow group / link configuration. Moreover all charts, in their advanced settings, allow for a fully customizable set of actions such as exporting to csv, pdf, png; etc.
    /// </summary>
    [DataContract]
    public class DashboardGadgetAction : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.Dashboards.DashboardGadgetAction";

        /// <summary>
        /// Gadget constructor.
        /// </summary>
        public DashboardGadgetAction()
        {
            Name = string.IsNullOrWhiteSpace(Name) ? "DashboardGadgetAction" : Name;
        }

        /// <summary>
        /// Gets this class correspondent system object type ID.
        /// </summary>
        public override Int32 ObjectTypeID { get { return -1305; } }

        [SystemPropertyMappingAttribute(Property.CommonSystemPropertyDefinitionsID.Order)]
        [DataMember]
        public Int32 Order { get; set; }
    }

    /// <summary>
    /// A gadget group links an object (called main gadget) with one or more to update his context (object set) when necessary. 
    /// 1) Shared context - In this case the context defined in the 'main gadget' will automatically, upon data situation changes (eg. gadget data loading,  column sliding in a datagrid, chart reset, etc), evaluate all 'linked gadgets' and push the corresponding object set to them.
    /// 2) Replicated context - The main gadget and a given linked gadget share the same context, so any change (eg. gadget data loading,  column sliding in an attached datagrid, chart reset, etc) gets automatically pushed throughout this group of gadgets.
    /// In the way to set a shared (or propagated) context for a gadget group 1) is used if at least one of the main gadget and the linked ones are primarily defined as 'RECEIVERS' or 'RECEIVERS_RESET' or 'RECEIVERS_OVERRIDE', 
    /// the main gadget is defined as 'SENDER' and all linked gadgets are defined as 'RECEIVERS' or 'RECEIVERS_RESET' or replicated context by 2) when the main gadget is defined as 'RECEIVERS' or 'RECEIVERS_RESET' or 'RECEIVERS_OVERRIDE'	while all linked ones are defined as 'SENDERS' (in fact any other combination will not make much sense).
    /// </summary>
    [DataContract]
    public class DashboardGadgetLink : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.Dashboards.DashboardGadgetLink";

        /// <summary>
        /// Gadget constructor.
        /// </summary>
        public DashboardGadgetLink()
        {
            Name = string.IsNullOrWhiteSpace(Name) ? "DashboardGadgetLink" : Name;
        }

        /// <summary>
        /// Gets this class correspondent system object type ID.
        /// </summary>
        public override Int32 ObjectTypeID { get { return -1304; } }

        [SystemObjectTypeMapping(SystemTypes.CommonSystemTypesID.DashboardGadget, SystemTypes.SystemObjectTypeReferenceID.LinkedGadget, false, true, false)]
        [DataMember]
        public Int32 LinkedGadgetID { get; set; }

        [SystemObjectTypeMapping(SystemTypes.CommonSystemTypesID.DashboardGadgetAction, SystemTypes.SystemObjectTypeReferenceID.LinkedGadgetAction, false, true, false)]
        [DataMember]
        public Int32 LinkedGadgetActionID { get; set; }

    }
}
