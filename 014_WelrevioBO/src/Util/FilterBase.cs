/*
 * Holds the criteria for fetching objects: a type, object ID or name, a property value, a parent
 * or child link, paging and the shape of the result. The constructor fills defaults, and the
 * computed flags read those settings to tell which kind of lookup the filter describes.
 */
using System;
using Welrevio.BO.UI.Grid;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Property;

namespace Welrevio.BO.Util
{
    public class FilterBase
    {
        /// <summary>
        /// Aliases share the four base values, e.g. ObjectInstance and Objects equal StronglyTyped,
        /// so a comparison with an alias matches its base member, and a switch cannot list an alias
        /// and its base as separate cases.
        /// </summary>
        public enum TypeToReturn { EntityBase, StronglyTyped, Grid, TreeNode,
            Entity = EntityBase, ObjectInstanceBase = EntityBase, ONLY_OBJECTS = EntityBase, ObjectInstance = StronglyTyped, Objects = StronglyTyped,
            ObjectInstanceGrid = Grid, withGridTypes = Grid, OBJECTS_AND_LAZY = Grid, GIS = TreeNode, AllParents = EntityBase }

        public FilterBase()
        {
            ObjectName = String.Empty;
            CommonSystemTypesID = null;
            ApplicationId = -1;
            LanguageId = 9; //English
            // Default paging asks for the first page of up to 1000 rows, sorted by Name ascending.
            GridSettings = new GridSettings() { PageIndex = 1, PageSize = 1000, SortColumn = "Name", SortOrder = "asc" };
            PropertyId = null;
            ObjectID = null;
            ChildObjectInstanceId = null;
            ParentEntityBaseId = null;
            ReferenceId = null;
            ReturnType = TypeToReturn.StronglyTyped;
            HasWFStatus = null;

            NonSystemObjectsOnly = true;
        }

        public string ObjectName { get; set; }
        public CommonSystemTypesID? CommonSystemTypesID { get; set; }
        public int? ApplicationId { get; set; }
        public int LanguageId { get; set; }
        public GridSettings GridSettings { get; set; }
        public int? PropertyId { get; set; }
        public object PropertyValue { get; set; }
        public int? ObjectID { get; set; }
        public int? ChildObjectInstanceId { get; set; }
        public int? ParentEntityBaseId { get; set; }
        public SystemObjectTypeReferenceID? ReferenceId { get; set; }
        public TypeToReturn ReturnType { get; set; }
        public bool? HasWFStatus { get; set; }

        public bool NonSystemObjectsOnly { get; set; }


        /// <summary>
        /// Depends only on ChildObjectInstanceId, as IsChildGetting depends only on
        /// ParentEntityBaseId; both can be true at once.
        /// </summary>
        public bool IsParentGetting
        {
            get
            {
                return ChildObjectInstanceId.HasValue;
            }
        }
        
        public bool IsChildGetting
        {
            get
            {
                return ParentEntityBaseId.HasValue;
            }
        }
        
        public bool IsGettingByProperty
        {
            get
            {
                // Any value whose text is not blank counts: 0 gives "0" and is accepted, while ""
                // or " " is not.
                return PropertyId.HasValue && PropertyValue != null && !String.IsNullOrWhiteSpace(PropertyValue.ToString());
            }
        }

        public bool IsNumericalPropertyId
        {
            get
            {
                if (PropertyId != null)
                {
                    // Looks the definition up by PropertyId and asks its type whether it is
                    // numerical; without an ID the result is false.
                    return PropertyType.GetPropertyType(PropertyDefinitionsLibrary.Instance[PropertyId.Value].TypeID).IsNumerical();
                }
                return false;
            }
        }

        /// <summary>
        /// Checks if filter has setting neccesary for  executing the SQl query in data layer
        /// </summary>
        public bool IsValid
        {
            get
            {
                bool isValid = true;
                // Only Grid and StronglyTyped, with aliases such as OBJECTS_AND_LAZY, are checked;
                // every other return type is valid as it stands.
                if (ReturnType == TypeToReturn.Grid || ReturnType == TypeToReturn.StronglyTyped)
                {
                    // Passes when any lookup criterion is set, or when type, object ID and name
                    // are all absent.
                    isValid = (CommonSystemTypesID != null || IsGettingByProperty || ObjectID != null || !String.IsNullOrWhiteSpace(ObjectName) || IsParentGetting || IsChildGetting)
                        || (CommonSystemTypesID == null && ObjectID == null && String.IsNullOrWhiteSpace(ObjectName));
                }
                return isValid;
            }
        }

    }
}
