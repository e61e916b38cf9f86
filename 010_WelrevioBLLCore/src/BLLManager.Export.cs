/*
 * Manages parent/child references between object instances and exports object instances to a zip
 * of JSON files. Export writes each selected instance, the objects its ID-typed mapped properties
 * point to, and its children of listed system types into a per-token temporary folder. All of
 * these share one running index and a filename-based duplicate check. Before each instance is
 * serialized, its ID references in custom data sources and custom grids are swapped for instance
 * names. The folder is then zipped and removed. Reference changes clear the cache entries of the
 * instances they touch.
 */
namespace Welrevio.BLLCore
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Transactions;

    using System.Xml.Serialization;

    using Welrevio.BO;
    using Welrevio.BO.CustomDataSources;
    using Welrevio.BO.CustomGrids;
    using Welrevio.BO.DataSources;
    using Welrevio.BO.Objects;
    using Welrevio.BO.Property;
    using Welrevio.BO.SystemTypes;
    using Welrevio.BO.UI;
    using Welrevio.BO.UI.Grid;
    using Welrevio.BO.Util;
    using Welrevio.DAL;
    using Welrevio.BLLArchive;
    using Welrevio.BLLEventLog;
    using Welrevio.Utilities.StringExtension;

    using Ionic.Zip;

    public sealed partial class BLLManager
    {
        #region Manage ObjectInstance

        /// <summary>
        /// Creates or updates an instance under a parent. For new instances of system types (ID of
        /// -1 or less and a negative type ID), it first rejects a name that a sibling of the same
        /// type, parent and reference already uses. Otherwise it saves through Set.
        /// </summary>
        public ResultInfo SetChild(int parentEntityBaseID, EntityBase objectInstance, int? referenceID, Guid userGuid)
        {
            //In case we are navigating an Application Structure (so distinguishing between aplications is relevant)
            if (objectInstance.ID <= -1 && objectInstance.ObjectTypeID < 0)
            {
                // Instances derived from ObjectInstanceBase are also filtered by their
                // application. As a result, the same name may exist under one parent in different
                // applications.
                FilterBase filter = null;
                if (typeof(ObjectInstanceBase).IsAssignableFrom(objectInstance.GetType()))
                {
                    filter = new FilterBase
                    {
                        CommonSystemTypesID =
                            ((CommonSystemTypesID)objectInstance.ObjectTypeID),
                        ApplicationId = ((ObjectInstanceBase)objectInstance).ApplicationID,
                        ParentEntityBaseId = parentEntityBaseID,
                        ReferenceId = referenceID == null ? (SystemObjectTypeReferenceID?)null : (SystemObjectTypeReferenceID)referenceID.Value
                    };
                }
                else
                {
                    filter = new FilterBase
                    {
                        CommonSystemTypesID =
                            ((CommonSystemTypesID)objectInstance.ObjectTypeID),
                        ParentEntityBaseId = parentEntityBaseID,
                        ReferenceId = referenceID == null ? (SystemObjectTypeReferenceID?)null : (SystemObjectTypeReferenceID)referenceID.Value
                    };
                }
                List<EntityBase> entityBaseColl = GetByFilters(userGuid, filter).ResultArray;

                // The name comparison is exact and case-sensitive. A conflict returns code -1 with
                // the NAME_CONFLICT key, and nothing is saved.
                if (entityBaseColl.Where(x => x.Name == objectInstance.Name).Count() > 0)
                    return new ResultInfo(
                        -1,
                        "Another object has already the same name under the same parent.",
                        "NAME_CONFLICT");
            }

            // Existing instances and non-system types skip the name check and go straight to Set.
            return this.Set(
                objectInstance,
                userGuid,
                parentEntityBaseID,
                referenceID);
        }

        /// <summary>
        /// Saves the reference instance first and then links it to the given instance within the
        /// caller's DAO context. If the save fails, its result is returned and no link is made.
        /// </summary>
        private ResultInfo SetChild(IDisposable daoContext, EntityBase instance, EntityBase referenceInstance, int referenceID, bool invertedRelation)
        {
            ResultInfo resultNew = this.Set(daoContext, referenceInstance, null, null);
            if (resultNew.IsSuccessful)
            {
                // The new ID from the save is written back into the instance, and its cache entry
                // is cleared before the link uses that ID.
                referenceInstance.ID = resultNew.ResultCode;
                BLLCacheManager.Instance.Clear((CommonSystemTypesID)referenceInstance.ObjectTypeID, referenceInstance.ID);

                ResultInfo result = ObjectDAO.SetObjectInstanceReference(daoContext, instance.ID, referenceInstance.ID, referenceID, null, invertedRelation);
                if (result.IsSuccessful)
                {
                    // The owning instance's cache entry is cleared only when the link was written.
                    BLLCacheManager.Instance.Clear((CommonSystemTypesID)instance.ObjectTypeID, instance.ID);
                }
                return result;
            }
            else
            {
                return resultNew;
            }
        }

        /// <summary>
        /// Removes one reference in a fresh DAO context. After success, it reloads both instances
        /// to find their type and clears the cache entry of each.
        /// </summary>
        public ResultInfo RemoveObjectInstanceReference(int parentObjectInstanceID, int referenceObjectInstanceID, int objectTypeReferenceID, bool invertedRelation = false)
        {
            using (IDisposable daoContext = ObjectDAO.GetDaoContext())
            {
                ResultInfo result = this.ObjectDAO.RemoveObjectInstanceReference(daoContext, parentObjectInstanceID, referenceObjectInstanceID, objectTypeReferenceID, invertedRelation);
                if (result.IsSuccessful)
                {
                    ObjectInstanceBase parentObjectInstance = GetObjectInstanceBase(parentObjectInstanceID, -1);
                    ObjectInstanceBase referenceObjectInstance = GetObjectInstanceBase(referenceObjectInstanceID, -1);
                    BLLCacheManager.Instance.Clear((CommonSystemTypesID)referenceObjectInstance.ObjectTypeID, referenceObjectInstanceID);
                    BLLCacheManager.Instance.Clear((CommonSystemTypesID)parentObjectInstance.ObjectTypeID, parentObjectInstanceID);
                }

                return result;
            }
        }

        /// <summary>
        /// Removes every reference of one reference type from a parent, optionally limited to an
        /// application. After success, only the parent's cache entry is cleared.
        /// </summary>
        public ResultInfo RemoveObjectInstanceReferences(int parentObjectInstanceID, int objectTypeReferenceID, int? applicationID, bool invertedRelation = false)
        {
            ResultInfo result = this.ObjectDAO.RemoveObjectInstanceReferences(parentObjectInstanceID, objectTypeReferenceID, applicationID, invertedRelation);
            if (result.IsSuccessful)
            {
                ObjectInstanceBase parentObjectInstance = GetObjectInstanceBase(parentObjectInstanceID, -1);
                BLLCacheManager.Instance.Clear((CommonSystemTypesID)parentObjectInstance.ObjectTypeID, parentObjectInstanceID);
            }
            return result;
        }



        /// <summary>
        /// Returns one binding for each property definition of the instance's type. Bound
        /// properties come from the instance's PropertyInstance references. Each unbound definition
        /// gets a placeholder with ID -1, type Empty and the instance's timezone.
        /// </summary>
        public ObjectPropertyBinding[] GetObjectPropertyBindings(int objectInstanceID)
        {
            using (IDisposable daoContext = ObjectDAO.GetDaoContext())
            {
                List<ObjectPropertyBinding> result = new List<ObjectPropertyBinding>();
                // Each referenced PropertyInstance object is cast into an ObjectPropertyBinding,
                // and its Name is taken from its property definition.
                ObjectInstanceBase[] instanceCollection = ObjectDAO.GetObjectInstancesByReference(daoContext, objectInstanceID, Convert.ToInt32(SystemObjectTypeReferenceID.PropertyInstance));
                foreach (ObjectInstanceBase instanceItem in instanceCollection)
                {
                    ObjectPropertyBinding binding = new ObjectPropertyBinding();
                    this.CastObjectInstanceToBusinessClass(daoContext, instanceItem, ref binding, instanceItem.ApplicationID);
                    binding.Name = ((EntityBase)ObjectDAO.GetPropertyDefinition(daoContext, binding.PropertyDefinitionID)).Name;
                    result.Add(binding);
                }
                // If the instance itself cannot be loaded, only the bindings found through
                // references are returned.
                ObjectInstanceBase instance = GetObjectInstanceBase(daoContext, objectInstanceID, -1);
                if (instance != null)
                {
                    ObjectType ot = GetObjectType(instance.ObjectTypeID);
                    // A definition counts as bound when any existing binding has its ID, so it
                    // gets no placeholder.
                    foreach (PropertyDefinition propertyDefinition in ot.PropertyDefinitions)
                    {
                        if (!result.Select(e => e.PropertyDefinitionID).Contains(propertyDefinition.ID))
                        {
                            result.Add(new ObjectPropertyBinding()
                            {
                                ID = -1,
                                Type = DataSourceTypes.Empty,
                                Name = propertyDefinition.Name,
                                PropertyDefinitionID = propertyDefinition.ID,
                                TimezoneID = instance.TimezoneID
                            });
                        }

                    }
                }
                return result.ToArray();
            }
        }

        /// <summary>
        /// Writes the JSON files for the export into basePath\Temp\&lt;token&gt;\ and zips them
        /// into basePath\Temp. It returns the zip path relative to basePath, or an empty string
        /// when no file was written. Any exception is turned into a result with code -1 that
        /// carries the exception message.
        /// </summary>
        public ResultInfo ExportObjectInstances(List<int> objectInstanceIDs, string token, int languageID, string basePath)
        {
            string fileNameStream = string.Empty;
            string fileName = string.Empty;

            try
            {
                // Adds a backslash only when basePath lacks one. For example, "C:\data" gives the
                // folder "C:\data\Temp\", and "C:\data\" gives "C:\data\Temp\".
                fileNameStream = (basePath.EndsWith("\\") ? string.Empty : "\\") + @"Temp\";
                if (!Directory.Exists(basePath + fileNameStream)) Directory.CreateDirectory(basePath + fileNameStream);

                string dirPath = basePath + fileNameStream + token + @"\";
                // A leftover folder for the same token is deleted, so each export starts empty.
                if (Directory.Exists(dirPath)) Directory.Delete(dirPath, true);
                Directory.CreateDirectory(dirPath);

                foreach (int instanceID in objectInstanceIDs)
                {
                    // The seen-list and index restart for each top-level instance. The top-level
                    // file therefore gets prefix 0, and objects it references get 1, 2 and so on.
                    List<int> objectsSerialized = new List<int>();
                    int index = -1;
                    ObjectToFileJsonSerialization(instanceID, languageID, dirPath, ref index, objectsSerialized);

                    // Children and the objects they reference are numbered from -99999 upward.
                    // Their files get negative prefixes and never win the choice of zip name.
                    index = -100000;
                    var childrenInstances = GetChildrenInstances(
                        CoreServiceUserGuid, new FilterBase
                        {
                            ParentEntityBaseId = instanceID
                        });
                    // Only children of these system types are exported, and each goes through the
                    // same serialization and duplicate check as the top-level instance.
                    foreach (ObjectInstanceBase child in childrenInstances.Where(e =>
                        (e.ObjectTypeID == (int)CommonSystemTypesID.ObjectTypeInstance) ||
                        (e.ObjectTypeID == (int)CommonSystemTypesID.Collector) ||
                        (e.ObjectTypeID == (int)CommonSystemTypesID.Calculation) ||
                        (e.ObjectTypeID == (int)CommonSystemTypesID.User) ||
                        (e.ObjectTypeID == (int)CommonSystemTypesID.UserGroup) ||
                        (e.ObjectTypeID == (int)CommonSystemTypesID.Folder) ||
                        (e.ObjectTypeID == (int)CommonSystemTypesID.Display) ||
                        (e.ObjectTypeID == (int)CommonSystemTypesID.XsltSheet) ||
                        (e.ObjectTypeID == (int)CommonSystemTypesID.GenericMessage) ||
                        (e.ObjectTypeID == (int)CommonSystemTypesID.TextMessage) ||
                        (e.ObjectTypeID == (int)CommonSystemTypesID.Trigger) ||
                        (e.ObjectTypeID == (int)CommonSystemTypesID.CustomGrid) ||
                        (e.ObjectTypeID == (int)CommonSystemTypesID.GridGroup) ||
                        (e.ObjectTypeID == (int)CommonSystemTypesID.Relater) ||
                        (e.ObjectTypeID == (int)CommonSystemTypesID.RelatedDataModel) ||
                        (e.ObjectTypeID == (int)CommonSystemTypesID.RelatedDataModelInstance) ||
                        (e.ObjectTypeID == (int)CommonSystemTypesID.CustomDataSource) ||
                        (e.ObjectTypeID == (int)CommonSystemTypesID.Workflow)
                    ))
                    {
                        ObjectToFileJsonSerialization(child.ID, languageID, dirPath, ref index, objectsSerialized);
                    }
                }

                List<string> filesNames = Directory.GetFiles(dirPath).ToList();
                if (filesNames != null && filesNames.Count > 0)
                {
                    List<string> filesNamesSerialized = new List<string>();
                    // Keeps only the bare file names by cutting off the folder prefix.
                    filesNames.ForEach(e => filesNamesSerialized.Add(e.Substring(dirPath.Length)));

                    // Takes the file whose leading number before '@' is the smallest non-negative
                    // one, normally a top-level instance with prefix 0. Its name must split into
                    // four '@' parts (index, ID, name, application); otherwise export fails with
                    // an exception.
                    string[] parameters = filesNamesSerialized.Where(e => Convert.ToInt32(e.Split('@')[0]) >= 0).OrderBy(e => Convert.ToInt32(e.Split('@')[0])).First().Split('@');
                    if (parameters.Length != 4) throw new Exception("Wrong RENSANIX file name format.");
                    fileName = parameters[3] + "@" + parameters[2] + "@" + token;

                    using (ZipFile zip = new ZipFile())
                    {
                        // Zip temporary files go to the shared Temp folder, and the archive is
                        // saved there beside the token folder.
                        zip.TempFileFolder = basePath + fileNameStream;
                        zip.Comment = "Created on " + System.DateTime.UtcNow.ToShortTimeString();
                        zip.Name = basePath + fileNameStream + fileName + ".zip";
                        zip.AddDirectory(dirPath);
                        zip.Save();
                    }
                }

                // The token folder is removed after zipping, so only the zip stays.
                Directory.Delete(dirPath, true);
            }
            catch (Exception ex)
            {
                return new ResultInfo(-1, ex.Message, ex.Message);
            }

            return new ResultInfo(0, string.IsNullOrWhiteSpace(fileName) ? string.Empty : fileNameStream + fileName + ".zip", string.Empty, true);
        }

        /// <summary>
        /// Writes one instance as a JSON file named
        /// "&lt;index&gt;@&lt;ID&gt;@&lt;name&gt;@&lt;application&gt;.rensanix". It then walks the
        /// instance's mapped properties so that referenced objects are written too. The index is
        /// shared by reference across the whole recursion, so each written file gets the next
        /// number.
        /// </summary>
        private void ObjectToFileJsonSerialization(int instanceID, int languageID, string path, ref int index, List<int> objectsSerialized)
        {
            ObjectInstanceBase instance = (ObjectInstanceBase)Get(instanceID, languageID, CommonSystemTypesID.ObjectInstance);

            // Swaps ID references for names on the loaded instance before anything is written.
            // This runs even for calculations, which are then not written.
            ExportPropertyNameMapping(instance);
            // Calculation instances return here without a file, without using an index number and
            // without walking their references.
            if (instance.ObjectTypeID == Convert.ToInt32(CommonSystemTypesID.Calculation)) return;

            // The index grows before the duplicate check. An instance skipped as already written
            // still uses a number, so gaps can appear.
            index++;
            GridResultInfo<EntityBase> apps = GetByFilters(
                CoreServiceUserGuid,
                new FilterBase
                {
                    CommonSystemTypesID = CommonSystemTypesID.Application
                });

            // Instances without an application are filed under "All". Otherwise the name of the
            // matching application is used.
            string applicationName = "All";
            if (instance.ApplicationID != null)
                applicationName = apps.ResultArray.Where(x => x.ID == instance.ApplicationID).Select(x => x.Name).FirstOrDefault().ToString();
            string fileName = "@" + instance.ID + "@" + instance.Name + "@" + applicationName + ".rensanix";
            string fileNameSanitized = fileName.SanitizeFileName("-", new string[] { "_" });
            // Looks for an existing file with the same ID, name and application under any index
            // prefix. If one exists, the instance is neither rewritten nor walked again, which
            // also ends cycles between objects that refer to each other.
            if (Directory.GetFiles(path, "*" + fileNameSanitized).Count() == 0)
            {
                using (StreamWriter file = new StreamWriter(path + index + fileNameSanitized, false, System.Text.Encoding.UTF8))
                {
                    string instanceSerialized = Welrevio.BO.Util.BOUtil.Serialize(instance);
                    objectsSerialized.Add(instance.ID);

                    // Every "ID" value that has commas on both sides is written as -1. An ID that
                    // opens or closes a JSON object keeps its number.
                    Regex regex = new Regex(",\"ID\":[0-9]+,");
                    instanceSerialized = regex.Replace(instanceSerialized, ",\"ID\":-1,");

                    file.Write(instanceSerialized);

                    file.Close();
                }

                // References are walked only after the file is written, so an object reached again
                // through a cycle is found by the duplicate check.
                ObjectToFileJsonSerializationPropertiesIntrospection(instance, languageID, applicationName, path, ref index, objectsSerialized);
            }
        }

        /// <summary>
        /// Uses reflection on each property marked with SystemObjectTypeMappingAttribute. Integer
        /// values are treated as instance IDs and exported as their own files. Arrays are skipped.
        /// Other class values are walked into so their own mapped properties are followed, and only
        /// the integer branch writes files.
        /// </summary>
        private void ObjectToFileJsonSerializationPropertiesIntrospection(EntityBase instance, int languageID, string applicationSanitizedName, string path, ref int index, List<int> objectsSerialized)
        {
            foreach (var property in instance.GetType().GetProperties())
            {
                var customAttributes = property.GetCustomAttributes(true);
                foreach (var customAttribute in customAttributes)
                {
                    if (customAttribute is SystemObjectTypeMappingAttribute)
                    {
                        SystemObjectTypeMappingAttribute systemObjectTypeAttribute = (SystemObjectTypeMappingAttribute)customAttribute;

                        #region Primitive
                        if (property.PropertyType == typeof(Int32) || property.PropertyType == typeof(Int32?) //int by value
                        )
                        {
                            // Null is read as -1. Values of -1 and 0 mean no reference, so any
                            // other number is exported as an object instance.
                            int value = Convert.ToInt32(property.GetValue(instance, null) ?? -1);
                            if (value != -1 && value != 0) ObjectToFileJsonSerialization(value, languageID, path, ref index, objectsSerialized);
                        }
                        #endregion
                        #region Array
                        else if (property.PropertyType.IsArray)
                        {
                        }
                        #endregion
                        #region Class
                        else if (property.PropertyType.IsClass && property.PropertyType != typeof(String))
                        {
                            objectsSerialized.Add(instance.ID);
                            // Any class type with exactly one public property named Count is
                            // treated as an indexed collection. Other class types are handled as
                            // one nested entity.
                            if (property.PropertyType.GetProperties().Where(e => e.Name == "Count").Count() == 1) // Is IEnumerable
                            {
                                object collection = property.GetValue(instance, null);
                                if (collection != null)
                                {
                                    int numItems = (int)collection.GetType().GetProperty("Count").GetValue(collection, null);
                                    // Items are read through the get_Item indexer with positions 0
                                    // to Count-1.
                                    MethodInfo item = collection.GetType().GetMethod("get_Item");
                                    for (int i = 0; i < numItems; i++)
                                    {
                                        object indexedItem = item.Invoke(collection, new object[] { i });
                                        // When the collection's Item type is Int32, each item is
                                        // an ID. It is loaded with the system type named by the
                                        // attribute, and its mapped properties are walked.
                                        // Otherwise the item is walked as an EntityBase.
                                        if (typeof(Int32).IsAssignableFrom(property.PropertyType.GetProperty("Item").PropertyType)) // Referencias a ObjectInstances con ID
                                            ObjectToFileJsonSerializationPropertiesIntrospection(Get((int)indexedItem, languageID, (CommonSystemTypesID)systemObjectTypeAttribute.EnumValue), languageID, applicationSanitizedName, path, ref index, objectsSerialized);
                                        else // Intances Auxiliares del Tipo Item
                                            ObjectToFileJsonSerializationPropertiesIntrospection((EntityBase)indexedItem, languageID, applicationSanitizedName, path, ref index, objectsSerialized);
                                    }
                                }
                            }
                            else
                            {
                                // A single nested class value is walked as an EntityBase.
                                ObjectToFileJsonSerializationPropertiesIntrospection((EntityBase)property.GetValue(instance, null), languageID, applicationSanitizedName, path, ref index, objectsSerialized);
                            }
                        }
                        #endregion
                    }
                }
            }
        }

        /// <summary>
        /// Changes the instance in place before serialization, turning ID references into instance
        /// names so the export holds names. Custom data sources keep their formulas and source IDs.
        /// Custom grids have their ID fields cleared after the names are recorded. Other types are
        /// left unchanged.
        /// </summary>
        private void ExportPropertyNameMapping(EntityBase instance)
        {
            switch ((CommonSystemTypesID)instance.ObjectTypeID)
            {
                case CommonSystemTypesID.CustomDataSource:
                    CustomDataSource customIndexDefinition = (CustomDataSource)(object)instance;
                    foreach (ComputedData column in customIndexDefinition.ComputedData)
                    {
                        // Each "@<number>@" token in the formula is replaced by "@<instance
                        // name>@" in FormulaName. For example, "@12@+@15@" becomes
                        // "@Flow@+@Level@" when instances 12 and 15 have those names. Formula
                        // itself stays unchanged.
                        Regex idRegex = new Regex(@"@(?<id>[0-9]+)@");
                        MatchCollection matches = idRegex.Matches(column.Formula);
                        column.FormulaName = column.Formula;
                        foreach (Match match in matches)
                        {
                            GroupCollection groups = match.Groups;
                            column.FormulaName = column.FormulaName.Replace(
                                "@" + groups["id"].Value + "@", "@" + GetObjectInstanceName(Convert.ToInt32(groups["id"].Value)) + "@");
                        }
                        // The data source names are listed in the same order as DataSourcesUsed.
                        column.DataSourcesUsedNames = new List<string>();
                        foreach (int dataSourceID in column.DataSourcesUsed)
                        {
                            column.DataSourcesUsedNames.Add(GetObjectInstanceName(dataSourceID));
                        }
                    }
                    break;
                case CommonSystemTypesID.CustomGrid:
                    CustomGrid customGrid = (CustomGrid)(object)instance;
                    customGrid.ObjectGroupName = GetObjectInstanceName(customGrid.ObjectGroupID);
                    foreach (CustomGridColumn column in customGrid.CustomGridColumns)
                    {
                        column.ObjectGroupName = GetObjectInstanceName(column.ObjectGroupID);
                    }
                    foreach (CustomGridRowsModel row in customGrid.CustomGridRowsModel)
                    {
                        foreach (CustomGridCellsData cellData in row.CustomGridCellsData)
                        {
                            // Each cell's column, source and computed-data references are replaced
                            // by names. The ID fields become -1 or null, and a missing source or
                            // computed-data ID gives an empty name.
                            cellData.ColumnModelName = GetObjectInstanceName(cellData.ColumnModel);
                            cellData.ColumnModel = -1;

                            cellData.SourceDataName = cellData.SourceData == null ? string.Empty : GetObjectInstanceName(cellData.SourceData.Value);
                            cellData.SourceData = null;

                            cellData.ComputedDataName = cellData.ComputedData == null ? string.Empty : GetObjectInstanceName(cellData.ComputedData.Value);
                            cellData.ComputedData = null;
                        }
                    }
                    // Each conditional style's column IDs become names, and its condition's
                    // "@<id>@" tokens become "@<name>@" tokens in ConditionName.
                    foreach (CustomGridConditionalCellStyle condition in customGrid.CustomGridCustomizableParameters.CustomGridConditionalCellStyle)
                    {
                        condition.ColumnsModelNames = new List<string>();
                        foreach (int columnID in condition.ColumnsModel)
                        {
                            condition.ColumnsModelNames.Add(GetObjectInstanceName(columnID));
                        }
                        condition.ColumnsModel = null;

                        Regex idRegex = new Regex(@"@(?<id>[0-9]+)@");
                        MatchCollection matches = idRegex.Matches(condition.Condition);
                        condition.ConditionName = condition.Condition;
                        foreach (Match match in matches)
                        {
                            GroupCollection groups = match.Groups;
                            condition.ConditionName = condition.ConditionName.Replace(
                                "@" + groups["id"].Value + "@", "@" + GetObjectInstanceName(Convert.ToInt32(groups["id"].Value)) + "@");
                        }
                        // The raw condition is cleared, so only the name-based form is exported.
                        condition.Condition = string.Empty;
                    }
                    break;
                default:
                    break;
            }
        }

        #endregion
    }
}
