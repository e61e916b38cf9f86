using Welrevio.BO.Security;
using System;
using System.ComponentModel.Composition;
using Welrevio.BO;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Objects;

namespace Welrevio.BO
{
    public class TaskAttribute : Attribute
    {        
        public TaskGroupEnumeration Group { get; set; }
        public string ControllerName { get; set; }
        public string Name { get; set; }
        public TaskTypes TaskType { get; set; }
        public Guid GUID { get; set; }

        /// <summary>
        /// Task Attribute
        /// </summary>
        /// <param name="taskGroup"></param>
        /// <param name="controllerName"></param>
        /// <param name="name"></param>
        /// <param name="taskType"></param>
        /// <param name="guid">Guid Identification string to access a the view using Guid, if task type is equal to "View". </param>
        public TaskAttribute(TaskGroupEnumeration taskGroup
            , string controllerName
            , string name
            , TaskTypes taskType
            , string guid = null)
        {
            Group = taskGroup;
            ControllerName = controllerName;
            Name = name;
            TaskType = taskType;

            //Guid is required to implement a specific access criteria if TaskType is View.
            if (guid != null)
            {
                GUID = new Guid(guid);
            }
        }
    }

    #region Attributes for menu construction
    public class TaskGroupAttribute : Attribute
    {
        public TaskGroupEnumeration[] ChildrenTaskGroups { get; set; }
        public TaskGroupAttribute(params TaskGroupEnumeration[] childrenTaskGroups)
        {
            ChildrenTaskGroups = childrenTaskGroups;
        }
    }

    #endregion Attributes for menu construction
}
