/*
 * Imports objects from a zip of serialized files into a target application and object group,
 * inside one transaction. ImportObjectInstances checks the zip name and extracts the entries into
 * a sibling folder, checking each entry path with IsPathInsideFolder first. It then asks
 * CustomGridAutomaticUpdate whether an unchanged custom grid makes the import unnecessary. Each
 * file is then deserialized into its concrete type, matched against existing objects by name,
 * passed to AnalyzeObjectInstanceForImport to rewrite ids and scope fields, and saved with Set. A
 * dictionary from file ids to new database ids is filled as files are saved and read during
 * analysis, so the order of files decides which references can be resolved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Caching;
using System.Reflection;
using NLog;
using System.IO;
using Ionic.Zip;

namespace Welrevio.BLLCore
{
    /// <summary>
    /// class for core manager,this class has all business functions for core project.
    /// </summary>
    public sealed partial class BLLManager
    {
        #region Object Instance functions
        /// <summary>
        /// Returns a failure result carrying the exception message for errors outside the
        /// transactional block, BO.Results.UNEXPECTED_ERROR for errors inside it,
        /// BO.Results.SUCCESS when the custom grid check stops the import, and a completion result
        /// otherwise.
        /// </summary>
        public BO.ResultInfo ImportObjectInstances(string filePath, Guid userGuid, int? applicationID, int objectGroupID)
        {
            try
            {
                // The zip name, without extension, must split on '@' into exactly three parts
                // whose third parses as a Guid; the first part names the source application or is
                // "All".
                string[] zipFileParams = Path.GetFileNameWithoutExtension(filePath).Split('@');
                Guid sessionGuid;
                if (zipFileParams.Length != 3 || !Guid.TryParse(zipFileParams[2], out sessionGuid))
                    return new BO.ResultInfo(-1, "Wrong Zip File Format.", "WRONG_ZIP_FILE_FORMAT");

                bool importFromMirroredApplication = false;
                string sourceApplicationName = zipFileParams[0];
                // A source name other than "All" is compared with the target application's name;
                // when they match, the import counts as mirrored and
                // AnalyzeObjectInstanceForImport keeps group and application ids as exported.
                // Without an applicationID the compared name stays empty.
                if (sourceApplicationName != "All")
                {
                    string applicationName = string.Empty;
                    // Reads every application entity; the next step uses the list only to turn
                    // applicationID into a name.
                    BO.UI.Grid.GridResultInfo<BO.EntityBase> applications = GetByFilters(CoreServiceUserGuid, new BO.Util.FilterBase()
                    {
                        CommonSystemTypesID = BO.SystemTypes.CommonSystemTypesID.Application,
                        ReturnType = BO.Util.FilterBase.TypeToReturn.Entity
                    });
                    if (applicationID.HasValue)
                        applicationName = applications.ResultArray.Where(e => e.ID == applicationID).Select(e => e.Name).FirstOrDefault().ToString();
                    importFromMirroredApplication = sourceApplicationName == applicationName;
                }

                // Declared outside the try so the finally block can dispose them and so the catch
                // can read the last result.
                System.Transactions.TransactionScope tscope = null;
                IDisposable context = null;
                BO.ResultInfo result = null;

                // The extraction folder sits beside the zip and has the zip's name without
                // extension; the finally block deletes it recursively whatever happens.
                string unzippedFoldername = Path.Combine(Path.GetDirectoryName(filePath), Path.GetFileNameWithoutExtension(filePath));

                try
                {
                    try
                    {
                        if (!Directory.Exists(unzippedFoldername)) Directory.CreateDirectory(unzippedFoldername);

                        // Every entry path is checked before anything is written, so one entry
                        // resolving outside the folder aborts the whole extraction, and the
                        // exception ends in the catch below.
                        using (ZipFile zip = ZipFile.Read(filePath))
                        {
                            foreach (ZipEntry entry in zip)
                            {
                                if (!IsPathInsideFolder(unzippedFoldername, entry.FileName))
                                    throw new Exception("Zip entry " + entry.FileName + " points outside of the extraction folder.");
                            }
                            zip.ExtractAll(unzippedFoldername, ExtractExistingFileAction.OverwriteSilently);
                        }

                        // Files are ordered by the numeric first '@' segment of their names,
                        // highest first; for example 3@…, 1@…, 2@… are processed as 3, 2, 1. A
                        // non-numeric first segment makes Convert.ToInt32 throw.
                        var fileList = Directory.GetFiles(unzippedFoldername).OrderByDescending(e => Convert.ToInt32(Path.GetFileNameWithoutExtension(e).Split('@')[0])).ToList(); //@0 - ObjectInstanceBase.ID

                        string customGridName = string.Empty;
                        string customGridVersion = string.Empty;

                        // The last file, the one with the lowest first segment, decides through
                        // CustomGridAutomaticUpdate whether to go on; a false answer returns
                        // success before any transaction is opened. With no files, this index
                        // throws and the catch below returns UNEXPECTED_ERROR.
                        if (!CustomGridAutomaticUpdate(fileList[fileList.Count - 1], applicationID, out customGridName, out customGridVersion))
                        {
                            LOGGER.Info("ImportObjectInstance: Custom Grid Template {0} already exists with the same version ({1}) in db.", customGridName, customGridVersion);
                            return BO.Results.SUCCESS;
                        }

                        // Maps the id from the second '@' segment of each saved file's name to the
                        // id Set returned, so later files can point at objects saved earlier in
                        // this run.
                        Dictionary<int, int> fileIDToDBID = new Dictionary<int, int>();

                        // The scope is created before the context and disposed after it in the
                        // finally block; disposing a scope on which Complete was not called rolls
                        // back its transaction.
                        tscope = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, TimeSpan.FromMinutes(TRANSACTION_TIMEOUT));
                        context = ObjectDAO.GetDaoContext();

                        foreach (string file in fileList)
                        {
                            StreamReader sr = new StreamReader(file);
                            string serializedObject = sr.ReadToEnd();
                            sr.Close();

                            // The first read takes only the base fields, chiefly ObjectTypeID.
                            // That value picks the enum member whose SystemTypeAttribute names the
                            // concrete type to deserialize into.
                            BO.Objects.ObjectInstanceBase objectInstanceBase = BO.Util.BOUtil.Deserialize<BO.Objects.ObjectInstanceBase>(serializedObject);

                            object[] customAttributes = typeof(BO.SystemTypes.CommonSystemTypesID).GetField(Enum.GetName(typeof(BO.SystemTypes.CommonSystemTypesID), objectInstanceBase.ObjectTypeID)).GetCustomAttributes(typeof(BO.SystemTypeAttribute), true);

                            object customAttribute = null;
                            // Types whose enum member carries no SystemTypeAttribute are skipped
                            // without being saved or added to the id map.
                            if (customAttributes == null || customAttributes.Length == 0 || customAttributes[0] == null)
                                continue; // we have just ignored system object types without attribute and with unneccessary atributes - BO.SystemOnlyAttribute or BO.NonSystemOnlyAttribute
                            else
                                customAttribute = customAttributes[0];

                            BO.SystemTypeAttribute sta = ((BO.SystemTypeAttribute)customAttribute);

                            // "empty" is compared in lower case, so "Empty" or "EMPTY" also skips
                            // the file.
                            if (string.IsNullOrEmpty(sta.DllName) || string.IsNullOrEmpty(sta.FullyQualifiedClassName) || sta.DllName.ToLower() == "empty" || sta.FullyQualifiedClassName.ToLower() == "empty")
                                continue; //metamorphosys objects - we don't want to import them during this procedure.

                            Type t = BO.Util.BOUtil.GetType(sta, true);

                            // The same text is read a second time, now into the concrete type, so
                            // type-specific properties are kept.
                            object instance = BO.Util.BOUtil.DeserializeObjectType(serializedObject, t);

                            // For object instances, an application id is replaced by the target
                            // one only when it was set in the file, so null stays null; the group
                            // is always replaced.
                            if (typeof(BO.Objects.ObjectInstance).IsAssignableFrom(instance.GetType()))
                            {
                                if (((BO.Objects.ObjectInstance)instance).ApplicationID != null)
                                    ((BO.Objects.ObjectInstance)instance).ApplicationID = applicationID;

                                ((BO.Objects.ObjectInstance)instance).ObjectGroupID = objectGroupID;
                            }

                            // Looks for an existing object of the same name and type in the target
                            // application.
                            BO.Util.FilterBase filter = new BO.Util.FilterBase()
                            {
                                ObjectName = objectInstanceBase.Name,
                                ApplicationId = applicationID,
                                CommonSystemTypesID = (BO.SystemTypes.CommonSystemTypesID)objectInstanceBase.ObjectTypeID,
                                NonSystemObjectsOnly = false
                            };

                            List<BO.Objects.ObjectInstanceBase> instances = GetAllInstances(CoreServiceUserGuid, filter);

                            // On a match, an object exported without an application reuses the
                            // existing id, so Set writes over it. An application-bound object
                            // instead gets "_import" appended to its name.
                            if (instances.Count > 0)
                            {
                                if (objectInstanceBase.ApplicationID == null)
                                    ((BO.EntityBase)instance).ID = instances[0].ID;
                                else
                                    ((BO.EntityBase)instance).Name += "_import";
                            }

                            // Reference ids are rewritten before the first save, using only files
                            // already saved in this run; the returned ResultInfo is not checked.
                            AnalyzeObjectInstanceForImport((BO.EntityBase)instance, fileIDToDBID, applicationID, objectGroupID, importFromMirroredApplication);

                            // Any failed save throws, which lands in the catch below and leaves
                            // the scope uncompleted, so its disposal rolls the transaction back.
                            result = Set(context, (BO.EntityBase)instance, null, null);

                            if (result.IsSuccessful)
                            {
                                // When FinalizeObjectInstanceImport returns true, the object is
                                // saved a second time in the same context.
                                if (FinalizeObjectInstanceImport((BO.EntityBase)instance))
                                {
                                    result = Set(context, (BO.EntityBase)instance, null, null);
                                    if (!result.IsSuccessful)
                                        throw new Exception(result.Message);
                                }
                            }
                            else
                                throw new Exception(result.Message);

                            // The name must split into exactly four '@' parts with an integer
                            // second part. This check runs after the save, so a bad name still
                            // throws and rolls back the transaction.
                            string[] fileParams = Path.GetFileNameWithoutExtension(file).Split('@'); //@0 - export order, @1 - ObjectInstanceBase.ID, @2 - ObjectInstanceBase.Name, @3 - application name
                            int fileID = -1;
                            if (fileParams == null || fileParams.Length != 4 || !int.TryParse(fileParams[1], out fileID))
                                throw new Exception("Filename of rensanix file not in correct format.");

                            // Only the first object saved under a given file id is recorded; later
                            // duplicates keep the earlier database id.
                            if (!fileIDToDBID.ContainsKey(fileID))
                                fileIDToDBID.Add(fileID, result.ObjectID);
                        }
                        // result holds the outcome of the last saved file; since failed saves
                        // throw earlier, a normal pass through the loop reaches Complete.
                        if (result.IsSuccessful) tscope.Complete();
                        else return new BO.ResultInfo(-1, result.Message, result.Message, false, false, false);
                    }
                    catch (Exception ex)
                    {
                        // Logs the last result's message when one exists, otherwise a generic
                        // text, together with the exception; the finally block still runs before
                        // this return.
                        LOGGER.ErrorException(result == null ? "Unexpected error" : result.Message, ex);
                        result = BO.Results.UNEXPECTED_ERROR;
                        return result;
                    }
                }
                finally
                {
                    if (context != null)
                    {
                        context.Dispose();
                        context = null;
                    }
                    if (tscope != null)
                    {
                        tscope.Dispose();
                        tscope = null;
                    }
                    // Deletes the extracted folder and everything in it; an exception here
                    // propagates to the outer catch.
                    Directory.Delete(unzippedFoldername, true);
                }

                if (result != null && result.IsFailure)
                    LOGGER.Error(result.Message);

                return new BO.ResultInfo(0, "Object Instance import completed", "Object Instance import completed", true, false, false);
            }
            catch (Exception e)
            {
                // Errors from parsing the name, from the application lookup, or raised in the
                // finally block come back as a failure carrying the exception message.
                return new BO.ResultInfo(-1, e.Message, e.Message, false, false, false);
            }
        }
        /// <summary>
        /// Returns whether an entry name resolves inside the base folder. The base gets exactly one
        /// trailing separator: with base C:\tmp\x, the entry "../y.txt" resolves to C:\tmp\y.txt
        /// and fails, and a sibling C:\tmp\x2 cannot pass as a prefix. Path.GetFullPath collapses
        /// ".." segments, and a rooted entry name replaces the base in Path.Combine, so it is
        /// checked as given. The comparison ignores case.
        /// </summary>
        private static bool IsPathInsideFolder(string baseFolder, string entryName)
        {
            string basePath = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string targetPath = Path.GetFullPath(Path.Combine(basePath, entryName));
            return targetPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Decides whether the import should go on. It returns false only when the file holds a
        /// custom grid and the target application already has one of that name with an equal
        /// version, both versions being non-empty. For example, stored 1.2 and file 1.2 give false,
        /// while file 1.3 or an empty version gives true. Other types, or files without a usable
        /// SystemTypeAttribute, give true. The out values are filled only when a matching grid is
        /// found.
        /// </summary>
        private bool CustomGridAutomaticUpdate(string file, int? applicationID, out string customGridName, out string customGridVersion)
        {
            customGridName = string.Empty;
            customGridVersion = string.Empty;

            StreamReader sr = new StreamReader(file);
            string serializedObject = sr.ReadToEnd();
            sr.Close();

            // Reads the file the same way as the import loop: base fields first, then the concrete
            // type named by the enum attribute.
            BO.Objects.ObjectInstanceBase objectInstanceBase = BO.Util.BOUtil.Deserialize<BO.Objects.ObjectInstanceBase>(serializedObject);

            object[] customAttributes = typeof(BO.SystemTypes.CommonSystemTypesID).GetField(Enum.GetName(typeof(BO.SystemTypes.CommonSystemTypesID), objectInstanceBase.ObjectTypeID)).GetCustomAttributes(typeof(BO.SystemTypeAttribute), true);

            object customAttribute = null;
            if (customAttributes == null || customAttributes.Length == 0 || customAttributes[0] == null)
                return true;
            else
                customAttribute = customAttributes[0];

            BO.SystemTypeAttribute sta = ((BO.SystemTypeAttribute)customAttribute);

            if (string.IsNullOrEmpty(sta.DllName) || string.IsNullOrEmpty(sta.FullyQualifiedClassName) || sta.DllName.ToLower() == "empty" || sta.FullyQualifiedClassName.ToLower() == "empty")
                return true;

            Type t = BO.Util.BOUtil.GetType(sta, true);

            object instance = BO.Util.BOUtil.DeserializeObjectType(serializedObject, t);

            if (((BO.EntityBase)instance).ObjectTypeID != (int)BO.SystemTypes.CommonSystemTypesID.CustomGrid)
                return true;

            BO.Util.FilterBase filter = new BO.Util.FilterBase()
            {
                ObjectName = objectInstanceBase.Name,
                ApplicationId = applicationID,
                CommonSystemTypesID = BO.SystemTypes.CommonSystemTypesID.CustomGrid,
            };

            // The first match is cast to CustomGrid, so this relies on the lookup returning
            // objects of that type.
            List<BO.Objects.ObjectInstanceBase> instances = GetAllInstances(CoreServiceUserGuid, filter);

            if (instances.Count > 0)
            {
                BO.CustomGrids.CustomGrid currentInstance = (BO.CustomGrids.CustomGrid)(object)instances[0];
                BO.CustomGrids.CustomGrid transferInstance = (BO.CustomGrids.CustomGrid)instance;
                customGridName = transferInstance.Name;
                customGridVersion = transferInstance.Version;
                if (string.IsNullOrEmpty(currentInstance.Version) || string.IsNullOrEmpty(transferInstance.Version))
                    return true;

                return transferInstance.Version != currentInstance.Version; // in NET true, re-create
            }

            return true;
        }
        /// <summary>
        /// Rewrites in place, and recursively, every public property marked with
        /// SystemObjectTypeMappingAttribute so that the object fits the target database. Integer
        /// properties are group, application or reference ids. Arrays and collections are walked by
        /// Count and indexer. Single nested objects are reset to new rows, matched by name against
        /// the target application and analyzed in turn. importFromMirroredApplication keeps group
        /// and application ids as exported. The result is always a success code.
        /// </summary>
        private BO.ResultInfo AnalyzeObjectInstanceForImport(BO.EntityBase objectInstance, Dictionary<int, int> fileIDToDBID, int? applicationID, int objectGroupID, bool importFromMirroredApplication)
        {
            foreach (System.Reflection.PropertyInfo pi in objectInstance.GetType().GetProperties())
            {
                object[] customAttributes = pi.GetCustomAttributes(typeof(BO.SystemObjectTypeMappingAttribute), true);

                if (customAttributes == null || customAttributes.Length == 0 || customAttributes[0] == null) { continue; }

                BO.SystemObjectTypeMappingAttribute sotma = ((BO.SystemObjectTypeMappingAttribute)customAttributes[0]); //assume not null


                // ObjectGroupID and ApplicationID are scope fields set from the arguments; any
                // other integer is treated as an exported file id.
                if (pi.PropertyType == typeof(int) || pi.PropertyType == typeof(int?))  //if it not referencing something with null, dont do it
                {
                    switch (pi.Name)
                    {
                        case "ObjectGroupID":
                            if (!importFromMirroredApplication)
                                pi.SetValue(objectInstance, objectGroupID, null);
                            break;
                        case "ApplicationID":
                            // ApplicationID is only replaced when the object already has one, so
                            // objects without an application stay without one; the cast needs the
                            // object to be an ObjectInstanceBase.
                            if (!importFromMirroredApplication && ((BO.Objects.ObjectInstanceBase)(object)objectInstance).ApplicationID != null)
                                pi.SetValue(objectInstance, applicationID, null);
                            break;
                        default:
                            int? value = (int?)pi.GetValue(objectInstance, null);
                            // null, 0 and -1 mean no reference and are left unchanged; continue
                            // moves on to the next property.
                            if (value == null || value == 0 || value == -1)
                                continue;

                            // A known file id becomes its database id and an unknown one becomes
                            // -1. For example, with the map holding 17 to 204, a value of 17
                            // becomes 204 and 18 becomes -1.
                            pi.SetValue(objectInstance, fileIDToDBID.ContainsKey(value.Value) ? fileIDToDBID[value.Value] : -1, null); //map value against fileIDToDBID dictionary
                            break;
                    }
                }
                else if (pi.PropertyType.IsArray)
                {
                    Array arrayObject = (Array)pi.GetValue(objectInstance, null);
                    if (arrayObject == null || arrayObject.Length < 1)
                        continue; // don't care for empty arrays
                    // The indexer getter and Count property come from the first element's type and
                    // are used for every element, so the array is expected to hold elements of one
                    // type.
                    MethodInfo methodInfo = arrayObject.GetValue(0).GetType().GetMethod("get_Item");
                    PropertyInfo buildInProperty = arrayObject.GetValue(0).GetType().GetProperty("Count");
                    foreach (var item in arrayObject)
                    {
                        var referencedObject = item;
                        // Only elements that expose exactly one Count property are walked; others
                        // are left as they are.
                        if (referencedObject.GetType().GetProperties().Count(e => e.Name == "Count") == 1)
                        {
                            int count = (int)buildInProperty.GetValue(referencedObject, null);

                            for (int i = 0; i < count; i++)
                            {
                                switch (pi.Name)
                                {
                                    case "ObjectGroupID":
                                        if (!importFromMirroredApplication)
                                            pi.SetValue(objectInstance, objectGroupID, new object[] { i });
                                        break;
                                    case "ApplicationID":
                                        if (!importFromMirroredApplication && ((BO.Objects.ObjectInstanceBase)(object)objectInstance).ApplicationID != null)
                                            pi.SetValue(objectInstance, applicationID, new object[] { i });
                                        break;
                                    default:
                                        // Reads position i of the element through its indexer;
                                        // here continue moves on to the next index, not the next
                                        // property.
                                        int? value = (int?)methodInfo.Invoke(referencedObject, new object[] { i });
                                        if (value == null || value == 0 || value == -1)
                                            continue;

                                        pi.SetValue(objectInstance, (fileIDToDBID.ContainsKey(value.Value) ? fileIDToDBID[value.Value] : -1), new object[] { i }); //map value against fileIDToDBID dictionary
                                        break;
                                }
                            }
                        }
                    }
                }
                else if (pi.PropertyType.IsClass)
                {
                    // Non-array reference types land here, including strings. A single Count
                    // property marks the value as a collection; otherwise it is handled as one
                    // nested object.
                    object referencedObject = pi.GetValue(objectInstance, null); //ObjectSections, ObjectColumns, SerializedProperties
                    if (referencedObject == null)
                        continue;

                    if (referencedObject.GetType().GetProperties().Count(e => e.Name == "Count") == 1)
                    {
                        int count = 0;
                        try
                        {
                            count = (int)referencedObject.GetType().GetProperty("Count").GetValue(referencedObject, null);
                            MethodInfo methodInfo = referencedObject.GetType().GetMethod("get_Item");

                            for (int i = 0; i < count; i++)
                            {
                                object referencedElement = methodInfo.Invoke(referencedObject, new object[] { i });
                                int id = 0;
                                // An element whose text parses as an integer is taken as a plain
                                // id and left alone. Any other element is handled as an entity and
                                // reset to ID -1, marking it as a new row.
                                if (!int.TryParse(referencedElement.ToString(), out id))
                                {
                                    ((BO.EntityBase)referencedElement).ID = -1;
                                    // Unlike the single-object branch below, the application id is
                                    // set whether or not the parent has one.
                                    if (!importFromMirroredApplication)
                                        ((BO.Objects.ObjectInstanceBase)referencedElement).ApplicationID = applicationID;
                                    if (typeof(BO.Objects.ObjectInstance).IsAssignableFrom(referencedElement.GetType()))
                                    {
                                        BO.Util.FilterBase filter = new BO.Util.FilterBase()
                                        {
                                            ObjectName = ((BO.EntityBase)referencedElement).Name,
                                            ApplicationId = applicationID,
                                            CommonSystemTypesID = (BO.SystemTypes.CommonSystemTypesID)((BO.EntityBase)referencedElement).ObjectTypeID,
                                            NonSystemObjectsOnly = false
                                        };
                                        // Nested object instances that already exist by name and
                                        // type in the target application take the existing id
                                        // instead of -1.
                                        List<BO.Objects.ObjectInstanceBase> relods = GetAllInstances(CoreServiceUserGuid, filter);
                                        if (relods.Count > 0)
                                            ((BO.EntityBase)referencedElement).ID = ((BO.EntityBase)relods[0]).ID;

                                        if (!importFromMirroredApplication)
                                            ((BO.Objects.ObjectInstance)referencedElement).ObjectGroupID = objectGroupID;
                                    }

                                    //Assumption here: Common-metamorphsys object relations cannot be defined through CommonRelation.
                                    AnalyzeObjectInstanceForImport((BO.EntityBase)referencedElement, fileIDToDBID, applicationID, objectGroupID, importFromMirroredApplication);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure while walking the collection, such as an element that is
                            // not an ObjectInstanceBase, is logged and the rest of that collection
                            // is skipped. The remaining properties are still processed.
                            LOGGER.ErrorException("SetObjectInstanceProperties: unable to cast reference for property " + pi.Name + " of object " + objectInstance.ID + " (type:" + objectInstance.ObjectTypeID + ") to object instance base object.", ex);
                        }
                    }
                    else
                    {
                        // Strings are not entities and are passed over. Any other object is reset
                        // to ID -1 and analyzed recursively; exceptions in this branch are not
                        // caught here and reach the caller.
                        if (!typeof(string).IsAssignableFrom(referencedObject.GetType()))
                        {
                            ((BO.EntityBase)referencedObject).ID = -1;
                            // The nested object gets the target application only when the parent
                            // has an application id.
                            if (!importFromMirroredApplication && ((BO.Objects.ObjectInstanceBase)(object)objectInstance).ApplicationID != null)
                                ((BO.Objects.ObjectInstanceBase)referencedObject).ApplicationID = applicationID;

                            if (typeof(BO.Objects.ObjectInstance).IsAssignableFrom(referencedObject.GetType()))
                            {
                                BO.Util.FilterBase filter = new BO.Util.FilterBase()
                                {
                                    ObjectName = ((BO.EntityBase)referencedObject).Name,
                                    ApplicationId = applicationID,
                                    CommonSystemTypesID = (BO.SystemTypes.CommonSystemTypesID)((BO.EntityBase)referencedObject).ObjectTypeID
                                };
                                // This lookup leaves NonSystemObjectsOnly at its default, unlike
                                // the lookup for collection elements.
                                List<BO.Objects.ObjectInstanceBase> relatedObjectInstanceBases = GetAllInstances(CoreServiceUserGuid, filter);
                                if (relatedObjectInstanceBases.Count > 0)
                                    ((BO.EntityBase)referencedObject).ID = ((BO.EntityBase)relatedObjectInstanceBases[0]).ID;

                                if (!importFromMirroredApplication)
                                    ((BO.Objects.ObjectInstance)referencedObject).ObjectGroupID = objectGroupID;
                            }

                            AnalyzeObjectInstanceForImport((BO.EntityBase)referencedObject, fileIDToDBID, applicationID, objectGroupID, importFromMirroredApplication);
                        }
                    }
                }
                else
                {
                    // Value types other than int and int?, such as bool, enums or DateTime, are
                    // reported on the console and left unchanged.
                    Console.WriteLine("Unexpected property type for property = {0}; type = {1}; base = {2}; IsArray = {3}", pi.Name, pi.PropertyType.FullName, pi.PropertyType.BaseType.FullName, pi.PropertyType.IsArray);
                    continue;
                }
            }
            // The caller ignores this result; problems either throw or are logged along the way.
            return new BO.ResultInfo(0);
        }
        #endregion 
    }
}
