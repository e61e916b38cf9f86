/*
 * Lists task kinds. The first five members carry a TaskGroupAttribute naming the later members
 * that each one groups. Each of the 20 grouped members appears in exactly one list, and the eight
 * others, such as Archiving and Billing, appear in none.
 */
using System;

namespace Welrevio.BO.Security
{
    public enum TaskGroupEnumeration
    {
        /// <summary>
        /// Attribute arguments must be constants, so these lists can name members declared further
        /// down. The grouping is visible only through reflection on each member's field, not in the
        /// enum value itself.
        /// </summary>
        [TaskGroupAttribute(new TaskGroupEnumeration[] {
            TaskGroupEnumeration.Unit, 
            TaskGroupEnumeration.Icon,
            TaskGroupEnumeration.Localization,
            TaskGroupEnumeration.SystemObject })]
        Administration,
        [TaskGroupAttribute(new TaskGroupEnumeration[] {
            TaskGroupEnumeration.Portal, 
            TaskGroupEnumeration.Actions,
            TaskGroupEnumeration.Alarms,
            TaskGroupEnumeration.Contact,
            TaskGroupEnumeration.Device,
            TaskGroupEnumeration.DeviceType,
            TaskGroupEnumeration.Field,
            TaskGroupEnumeration.Object,
            TaskGroupEnumeration.ObjectType
        })]
        Editor,
        [TaskGroupAttribute(new TaskGroupEnumeration[] {
            TaskGroupEnumeration.Dashboard, 
            TaskGroupEnumeration.Reports
        })]
        Tools,
        [TaskGroupAttribute(new TaskGroupEnumeration[] {
            TaskGroupEnumeration.Classification
        })]
        Settings,
        [TaskGroupAttribute(new TaskGroupEnumeration[] {
            TaskGroupEnumeration.PermissionSet,
            TaskGroupEnumeration.Role,
            TaskGroupEnumeration.User,
            TaskGroupEnumeration.ObjectGroup
        })]
        Security,

        /// <summary>
        /// Numbering is implicit: Administration is 0, Actions is 5 and EnergyOptimizationPlan is
        /// 32. Inserting a member therefore shifts every later value.
        /// </summary>
        Actions,
        Alarms,
        Archiving,
        Classification,
        ControlMaestroStation,
        Contact,
        Dashboard,
        Device,
        DeviceType,
        Field,
        Icon,
        Localization,
        Object,
        ObjectSet,
        ObjectType,
        ObjectGroup,
        PermissionSet,
        Portal,
        Property,
        Reports,
        DataAnalysis,
        Role,
        SystemObject,
        Unit,
        User,
        Budget,
        Billing,
        EnergyOptimizationPlan,
        
    }
}
