/*
 * Reads and writes archive databases, property definitions and icons through an Entity Framework
 * object context of type ObjectsEntities. Methods that take a daoContext cast it to that context
 * and leave its disposal to the caller; DeleteArchiveDatabase, GetPropertyDefinitions, GetIcon,
 * GetIcons and DeleteIcon instead open their own context from ConnectionString and dispose it in a
 * finally block. The delete methods here do not remove rows: they set Deleted and LastChange and
 * save. Property definitions are paired with system type settings, which SetSystemTypeSettings
 * stores on write and ApplySystemTypeSettings overlays onto the mapped object on read. Exceptions
 * are caught and logged, and callers get a ResultInfo code or null instead.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Data.Objects.SqlClient;
using System.Linq;
using Welrevio.BO;
using Welrevio.BO.Localization;
using Welrevio.BO.Objects;
using Welrevio.BO.SystemTypes;
using Welrevio.Utilities;
using NLog;
using Welrevio.BO.Property;
using Welrevio.BO.Archiving;
namespace Welrevio.DAL.EntityFramework
{
    /// <summary>
    /// Provides CRUD functionalities to access ObjectEntities data
    /// </summary>
    public partial class EntityObjectDao : IObjectDao
    {
        #region archive database

        /// <summary>
        /// Inserts or updates an archive database keyed on ID, where ID -1 means a new record,
        /// after checking that no other record holds the same name ignoring case. Example: a stored
        /// "Main" with ID 3 blocks an incoming "main" with ID 5 (NAME_ALREADY_EXIST), but lets an
        /// incoming "main" with ID 3 go on to update record 3.
        /// </summary>
        public ResultInfo SetArchiveDatabase(IDisposable daoContext, ArchiveDatabase archiveDatabase)
        {
            ResultInfo result = null;
            ObjectsEntities context = null;

            // A null argument returns -500 at once, before the context is used.
            if (archiveDatabase == null)
            {
                string objectTypeName = typeof(ArchiveDatabase).Name;
                logger.Error("Update " + objectTypeName + " failed : instance passed in argument is null");
                return new ResultInfo(-500, "Object is null", "BLL_0500");
            }

            try
            {
                // The context belongs to the caller and is not disposed here, so several calls can
                // share one unit of work.
                context = daoContext as ObjectsEntities;//get objectsEntities

                //check if no name conflicts
                IQueryable<ArchiveDatabaseEntity> res = null;
                // The query is deferred: each Any and First below sends its own query to the
                // database, and both sides are lowercased so the name test ignores case.
                res =
                _getArchiveDatabasesQuery(context).
                Where(e => e.Name.ToLower().Equals(archiveDatabase.Name.ToLower()));

                // Only the first match is checked: if it has the same ID as the incoming object,
                // the name belongs to the record being updated and is not a conflict.
                if (res.Any() && res.First().ID != archiveDatabase.ID)//name already exists
                {
                    logger.Error("SetArchiveDatabase failed : There is already an archive database named '{0}' in the database.", archiveDatabase.Name);
                    result = Results.NAME_ALREADY_EXIST;
                }
                else
                {
                    // look if a record exists
                    res =
                        _getArchiveDatabasesQuery(context)
                        .Where(e => e.ID == archiveDatabase.ID);

                    // An ID of -1 skips the lookup and falls through to the insert block below.
                    if (archiveDatabase.ID != -1)
                    {
                        if (res != null && res.Any())//update
                        {
                            // The business object's values are mapped onto the loaded entity, and
                            // LastChange is then stamped on the entity, not on the caller's
                            // object.
                            ArchiveDatabaseEntity record = Mapper.Map(res.First(), archiveDatabase);
                            record.LastChange = DateTime.UtcNow;

                            // ApplyCurrentValues pushes the record's values onto the entity the
                            // context tracks under the same key, so SaveChanges writes them as an
                            // update.
                            context.ArchiveDatabaseEntities.ApplyCurrentValues(record);
                            context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

                            result = Results.SUCCESS;
                        }
                        else//create
                        {
                            // An ID that matches no record is reset to -1 on the caller's object
                            // so the insert block creates a new record instead of failing.
                            // Example: ID 42 is missing, a warning is logged, the ID becomes -1
                            // and the result carries the newly generated ID.
                            if (res == null || !res.Any())//not found
                            {
                                logger.Warn("SetArchiveDatabase : No archive database with ID #{0} exists in the database. A new archive database will be created.", archiveDatabase.ID);
                                archiveDatabase.ID = -1;
                            }
                        }
                    }

                    //insert (first time create OR update not found record)
                    if (archiveDatabase.ID == -1)
                    {
                        // On the insert path LastChange is set on the business object before
                        // mapping, so the new entity and the caller's object share the same
                        // timestamp.
                        archiveDatabase.LastChange = DateTime.UtcNow;
                        ArchiveDatabaseEntity record = Mapper.Map(context.ArchiveDatabaseEntities.CreateObject(), archiveDatabase);
                        context.ArchiveDatabaseEntities.AddObject(record);
                        context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

                        // The record's ID is filled in by SaveChanges with the key the store
                        // generated, and that is the ID returned to the caller.
                        result = ResultInfo.SuccessfulCreateResultInfo(record.ID);
                    }
                }
            }
            catch (Exception ex)
            {
                // If the ID was reset to -1 above, the logged ID is -1, not the one the caller
                // passed.
                logger.Error("SetArchiveDatabase failed for application '{0}': '{1}'.", archiveDatabase.Name + " (" + archiveDatabase.ID + ")", ex.Message);
                result = Results.UNEXPECTED_ERROR;
            }

            return result;
        }


        /// <summary>
        /// Marks an archive database as deleted using a context opened and disposed here. It
        /// returns ARCHIVEDATABASE_ID_DOES_NOT_EXIST when no record has that ID.
        /// </summary>
        public ResultInfo DeleteArchiveDatabase(int archiveDatabaseID)
        {
            ResultInfo result = null;

            ObjectsEntities context = null;

            try
            {
                context = new ObjectsEntities(ConnectionString);

                IQueryable<ArchiveDatabaseEntity> res = _getArchiveDatabasesQuery(context).Where(e => e.ID == archiveDatabaseID);
                if (res != null && res.Any())//delete
                {
                    ArchiveDatabaseEntity archiveDatabase = res.First();
                    // The row stays in the table; only the Deleted flag and LastChange change.
                    archiveDatabase.Deleted = true;
                    archiveDatabase.LastChange = DateTime.UtcNow;

                    context.ArchiveDatabaseEntities.ApplyCurrentValues(archiveDatabase);
                    context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

                    result = Results.SUCCESS;
                }
                else//not found
                {
                    logger.Error("DeleteArchiveDatabase failed : Archive database ID #{0} does not exist in the database.", archiveDatabaseID);
                    result = Results.ARCHIVEDATABASE_ID_DOES_NOT_EXIST;
                }
            }
            catch (Exception ex)
            {
                logger.Error("DeleteArchiveDatabase failed for archive database #{0}: '{1}'.", archiveDatabaseID, ex.Message);
                result = Results.UNEXPECTED_ERROR;
            }
            finally
            {
                // The context was created in this method, so it is disposed here on both the
                // success and the error path.
                if (context != null) context.Dispose();
            }

            return result;
        }

        #endregion archive database

        #region property definition
        /// <summary>
        /// Create a new property definition or (name=-1) for a system property with
        /// unknow id (future id, system code refrerencing this property use future id).
        /// In the latest case, the real id will be assigned : the ability to keep the existing id
        /// is useful to easily debug (user can see the link between the system code id and
        /// the property id).
        /// Name=-1 is where a special convention of naming that only concerns system property definition : 
        /// there is no id required, just a unique name. 
        /// </summary>
        /// <param name="property"></param>
        /// <returns></returns>
        public ResultInfo CreatePropertyDefinition(IDisposable daoContext, PropertyDefinition property)
        {
            ObjectsEntities context = null;

            try
            {
                // The ID decides the path: an ID below -1 is a reserved system ID, 0 is a new
                // ordinary definition, and any other value (including -1) only gets the name test,
                // with no renaming.
                context = daoContext as ObjectsEntities;

                #region 1.test si l'id ou le nom est déjà utilisé
                IQueryable<PropertyDefinitionEntity> entity = null;
                // System definition: if its name is already held by an ordinary definition
                // (positive ID), the incoming one is renamed with a "sys_" prefix. Example: ID -5
                // named "Weight" while ID 12 is "Weight" is created as "sys_Weight". If the name
                // is held by another negative ID there is no rename; creation goes ahead anyway
                // because step 2 handles every ID below -1 before the name check.
                if (property.ID < -1)
                {
                    //system definition : test name, 

                    entity =
                        _getPropertyDefinitionsByNameQuery(context, property.Name);

                    //when the reserved ID's propertyDefinition is already did on an other id  
                    if (entity.Count() > 0 && entity.First().ID > 0)//an other definition with the same id already exists in db
                    {
                        property.Name = "sys_" + property.Name;//rename the new property adding "sys_" before
                        entity = null;//do nothing : will be created during next steps
                    }
                }
                else
                {
                    //not system definition : test name
                    entity = _getPropertyDefinitionsByNameQuery(context, property.Name);

                    // New ordinary definition: if a system definition (negative ID) holds the
                    // wanted name, that system definition is renamed so the new one can take the
                    // name. Example: creating "Weight" with ID 0 while ID -5 is "Weight" renames
                    // -5 to "sys_Weight" and then creates the new "Weight".
                    if (property.ID == 0)
                    {
                        //system definition renamed : the name can be already used on an other id
                        if (entity.Count() > 0 && entity.First().ID < 0)//same name excepts id already exists in db
                        {
                            // The conflicting definition is loaded through the same context, with
                            // its system type settings already applied, so the update below writes
                            // them back together with the new name.
                            PropertyDefinition conflictDefinition = GetPropertyDefinition(daoContext, entity.First().ID);
                            conflictDefinition.Name = "sys_" + conflictDefinition.Name;//rename the  property

                            //update the conflicting definition
                            ResultInfo resUpdate = UpdatePropertyDefinition(context, conflictDefinition);
                            if (resUpdate.IsFailure)
                            {
                                logger.Error("CreatePropertyDefinition failed : can't rename system property definition '{0}'", conflictDefinition.Name);
                                // The failing update result is returned as is, and nothing is
                                // created.
                                return resUpdate;
                            }
                            entity = null;//do nothing : will be created during next steps
                        }
                    }
                }
                #endregion 1.test si l'id ou le nom est déjà utilisé

                #region 2.create
                if (property.ID < -1)
                {
                    // System definitions are inserted through the context's InsertSystemProperty
                    // call, which returns the assigned ID. SingleOrDefault throws if more than one
                    // value comes back, and a null value turns the ID into -1.
                    decimal? newId = context.InsertSystemProperty(property.ID, property.Name, property.Description, (int)property.TypeID, property.UnitID).SingleOrDefault();
                    property.ID = (int)(newId != null ? newId : -1);

                    // The private update then writes the remaining fields and the system type
                    // settings under the new ID. Its result is returned instead of a create
                    // result, so the caller reads the new ID from property.ID, which was set on
                    // its object just above.
                    return UpdatePropertyDefinition(context, property);
                }
                // Entity is null when the name was freed or deliberately ignored above; otherwise
                // Count queries again for a name match.
                if (entity == null || entity.Count() == 0)
                {
                    CreatePropertyDefinition(property, context);
                    // By this point property.ID holds the store-generated ID that the private
                    // overload copied back.
                    return new ResultInfo(property.ID, "success", "SUCCESS", true, true, false);
                }
                else//entity not found by ID, but found with same name
                {
                    logger.Error("CreatePropertyDefinition failed : name '{0}' is already defined in the database", property.Name);
                    return Results.NAME_ALREADY_EXIST;
                }
                #endregion 2.create
            }
            catch (Exception ex)
            {
                logger.ErrorException("Could not create property definition with name=" + property.Name + " : " + ex.Message, ex);
                return Results.UNEXPECTED_ERROR;
            }
        }

        /// <summary>
        /// no tests on ID/ name
        /// </summary>
        /// <param name="property"></param>
        /// <param name="context"></param>
        private void CreatePropertyDefinition(PropertyDefinition property, ObjectsEntities context)
        {
            // Performs no ID or name checks, so callers must do them first. LastChange is stamped
            // on the caller's object before mapping, so the new row carries it.
            property.LastChange = DateTime.UtcNow;
            PropertyDefinitionEntity record = context.PropertyDefinitionEntities.CreateObject();
            Mapper.Map(property, ref record);

            context.PropertyDefinitionEntities.AddObject(record);
            // The record must be saved before the system type settings below, because they are
            // keyed by the ID that this save generates.
            context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

            // The generated ID is copied back to the caller's object, which is how the public
            // overload reports it.
            property.ID = record.ID;

            SetSystemTypeSettings(
                context,
                property.GetType(),
                property,
                CommonSystemTypesID.PropertyDefinition,
                property.ApplicationID,
                property.ID);
        }

        /// <summary>
        /// delete a property definition
        /// </summary>
        /// <param name="propertyDefinitionID"></param>
        /// <returns></returns>
        public ResultInfo DeletePropertyDefinition(IDisposable daoContext, int propertyDefinitionID)
        {

            ObjectsEntities context = null;
            try
            {

                context = daoContext as ObjectsEntities;
                // Exactly one match is required: zero matches, or more than one, both give
                // NOT_FOUND.
                IQueryable<PropertyDefinitionEntity> queryResult = _getPropertyDefinitionsByIDQuery(context, propertyDefinitionID);
                if (queryResult.Count() == 1)//found
                {
                    PropertyDefinitionEntity entity = queryResult.First();

                    // The row is flagged as deleted. Its collections of value sets, object type
                    // links and object property values are emptied before saving, so this save
                    // also removes those links from the definition.
                    entity.Deleted = true;
                    entity.LastChange = DateTime.UtcNow;

                    //spontaneous cascading delete bug : need to clear related objects
                    entity.PropertyDefinitionsValueSets.Clear();
                    entity.ObjectTypeProperties.Clear();
                    entity.ObjectPropertyValues.Clear();

                    context.PropertyDefinitionEntities.ApplyCurrentValues(entity);
                    context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

                    return Results.SUCCESS;
                }
                else//not found
                {
                    logger.Error("DeletePropertyDefinition failed : ID '{0}' does not exist in the database.", propertyDefinitionID);
                    return Results.NOT_FOUND;
                }


            }
            catch (Exception ex)
            {
                logger.ErrorException("Could not delete property definition with id=" + propertyDefinitionID + " : " + ex.Message, ex);
                return Results.UNEXPECTED_ERROR;
            }
        }

        /// <summary>
        /// update the property definition with the changes that it brings
        /// </summary>
        /// <remarks>the id of the property parameter is used to find the corresponding definition stored in DB
        /// if the id is not found in the database, the method returns a 'not found' result code</remarks>
        /// <param name="property"></param>
        /// <returns></returns>
        public ResultInfo UpdatePropertyDefinition(IDisposable daoContext, PropertyDefinition property)
        {
            ObjectsEntities context = null;

            try
            {
                context = daoContext as ObjectsEntities;

                // Delegates to the private overload on the cast context; any exception it throws
                // becomes UNEXPECTED_ERROR here.
                ResultInfo res = UpdatePropertyDefinition(context, property);
                return res;
            }
            catch (Exception ex)
            {
                logger.ErrorException("Could not update property definition '" + property.Name + "'(id=" + property.ID + ") : " + ex.Message, ex);
                return Results.UNEXPECTED_ERROR;
            }
        }

        /// <summary>
        /// no tests on ID
        /// </summary>
        /// <param name="property"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        private ResultInfo UpdatePropertyDefinition(ObjectsEntities context, PropertyDefinition property)
        {
            // FirstOrDefault takes the first row with this ID, so duplicates do not raise an error
            // here; null means not found.
            PropertyDefinitionEntity entity = _getPropertyDefinitionsByIDQuery(context, property.ID).FirstOrDefault();
            if (entity != null)
            {
                // System type settings are stored before the change test, so a call whose
                // definition fields are unchanged still updates its settings.
                SetSystemTypeSettings(
                    context,
                    property.GetType(),
                    property,
                    CommonSystemTypesID.PropertyDefinition,
                    property.ApplicationID,
                    property.ID);

                //do nothing if there is no change : don't allow to change lastchange
                if (!property.Equals(Mapper.Map(entity)))
                {
                    // Only reached when the caller's object differs from the stored one mapped
                    // back to a business object, so an unchanged definition keeps its old
                    // LastChange.
                    property.LastChange = DateTime.UtcNow;
                    Mapper.Map(property, ref entity);

                    context.PropertyDefinitionEntities.ApplyCurrentValues(entity);
                }
                // SaveChanges runs whether or not a field changed, so any changes the context is
                // tracking are written in both cases.
                context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);
                return Results.SUCCESS;
            }
            else//not found
            {
                logger.Error("UpdatePropertyDefinition failed : ID '{0}' does not exist in the database.", property.ID);
                return Results.NOT_FOUND;
            }
        }

        /// <summary>
        /// return the property definition with the corresponding id
        /// </summary>
        /// <remarks>if id negative, name must be equal to the id below</remarks>
        /// <param name="propertyDefinitionId">id</param>
        /// <returns>a property definition or null if error</returns>
        public PropertyDefinition GetPropertyDefinition(IDisposable daoContext, int propertyDefinitionId)
        {
            ObjectsEntities context = null;
            try
            {
                context = daoContext as ObjectsEntities;
                // Returns the definition with exactly one matching ID, with its system type
                // settings applied for the definition's own application. It returns null when the
                // ID is not found or an error occurs.
                IQueryable<PropertyDefinitionEntity> queryResult = _getPropertyDefinitionsByIDQuery(context, propertyDefinitionId);
                #region store result
                if (queryResult.Count() == 1)//found
                {
                    PropertyDefinition propertyDefinition = Mapper.Map(queryResult.First());
                    // The enum value is cast to int with unchecked so that a value outside the int
                    // range wraps around instead of throwing.
                    ApplySystemTypeSettings(context, unchecked((int)CommonSystemTypesID.PropertyDefinition), propertyDefinition, propertyDefinition.ApplicationID);
                    return propertyDefinition;
                }
                #endregion store result
                else//not found
                {
                    logger.Warn("GetPropertyDefinition failed : Id '{0}' does not exist in the database.", propertyDefinitionId);
                    return null;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorException("Could not get property definition for the id '" + propertyDefinitionId + "' : " + ex.Message, ex);
                return null;
            }
        }

        /// <summary>
        /// return the property definition with the corresponding name
        /// </summary>
        /// <param name="propertyDefinitionName">name</param>
        /// <returns>a property definition or null if error</returns>
        public PropertyDefinition GetPropertyDefinitionByName(IDisposable daoContext, string propertyDefinitionName)
        {
            ObjectsEntities context = null;

            try
            {
                context = daoContext as ObjectsEntities;

                //compiledQuery : faster than linq to entities + prevent against sql query injection
                IQueryable<PropertyDefinitionEntity> queryResult = _getPropertyDefinitionsByNameQuery(context, propertyDefinitionName);

                #region store result

                // A single match is mapped and then overlaid with the system type settings for its
                // own application.
                if (queryResult.Count() == 1)//found
                {
                    PropertyDefinition propertyDefinition = Mapper.Map(queryResult.First());
                    ApplySystemTypeSettings(context, unchecked((int)CommonSystemTypesID.PropertyDefinition), propertyDefinition, propertyDefinition.ApplicationID);
                    return propertyDefinition;
                }
                else if (queryResult.Count() > 1)//database inconsistant !
                {
                    logger.Error("Database integrity error : the property name '{0}' is defined {1} times in the database", propertyDefinitionName, queryResult.Count());
                    // This exception is caught by the catch block below, so callers get null for a
                    // duplicate name as for a missing one; only the error log tells them apart.
                    throw new DuplicateNameException("Several properties have the same name in the database!");
                }
                else//not found
                {
                    logger.Warn("GetPropertyDefinitionByName failed : Name '{0}' does not exist in the database.", propertyDefinitionName);
                    return null;
                }
                #endregion store result
            }
            catch (Exception ex)
            {
                logger.ErrorException("Could not get property definition for the name '" + propertyDefinitionName + "' : " + ex.Message, ex);
                return null;
            }
        }

        /// <summary>
        /// Loads the settings for this system type and application through the shared context and
        /// applies them in order. A null result from the lookup leaves the entity unchanged.
        /// </summary>
        private void ApplySystemTypeSettings(ObjectsEntities context, int? systemType, EntityBase entity, int? applicationId)
        {
            SystemTypeSetting[] systemTypeSettings = GetSystemTypeSettings(context, applicationId, systemType, null);

            if (systemTypeSettings != null)
                ApplySystemTypeSettings(entity, applicationId, systemTypeSettings);

        }

        /// <summary>
        /// set system type settings locked to true ApplyFirst, then targeted global settings, finally specialized settings
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="applicationId"></param>
        /// <param name="systemTypeSettings"></param>
        private void ApplySystemTypeSettings(EntityBase entity, int? applicationId, SystemTypeSetting[] systemTypeSettings)
        {
            // Three passes, where later passes overwrite earlier ones: settings marked ApplyFirst
            // (for any application), then global settings (no ApplicationID), then settings for
            // this application. Example: if the global setting gives a value 1 and application 7
            // gives 2, an entity of application 7 ends with 2. With a null applicationId the third
            // pass applies the global settings a second time, with the same outcome, and other
            // applications' settings are skipped.
            foreach (SystemTypeSetting systemTypeSetting in systemTypeSettings.Where(s => s.ApplyFirst))
            {
                SetSystemTypeSettingValue(entity, systemTypeSetting);
            }

            foreach (SystemTypeSetting systemTypeSetting in systemTypeSettings.Where(s => !s.ApplyFirst && s.ApplicationID == null))
            {
                SetSystemTypeSettingValue(entity, systemTypeSetting);
            }

            foreach (SystemTypeSetting systemTypeSetting in systemTypeSettings.Where(s => !s.ApplyFirst && s.ApplicationID == applicationId))
            {
                SetSystemTypeSettingValue(entity, systemTypeSetting);
            }
        }


        /// <summary>
        /// returns all property definitions
        /// </summary>
        /// <returns>a PropertyDefinition array</returns>
        public PropertyDefinition[] GetPropertyDefinitions()
        {
            ObjectsEntities context = null;

            try
            {
                context = new ObjectsEntities(ConnectionString);

                // The settings are fetched once, with -1 as the application argument, and reused
                // for every definition. Each definition is then filtered by its own ApplicationID
                // inside the overlay, so there is no query per item.
                PropertyDefinition[] properties = Mapper.Map(_getPropertyDefinitionsQuery(context));
                SystemTypeSetting[] systemTypeSettings = GetSystemTypeSettings(context, -1, unchecked((int)CommonSystemTypesID.PropertyDefinition), null);
                if (systemTypeSettings != null)
                    foreach (PropertyDefinition property in properties)
                    {
                        ApplySystemTypeSettings(property, property.ApplicationID, systemTypeSettings);
                    }

                // The array is built before the finally block disposes the context, so the result
                // no longer depends on it. On error the method returns null.
                return properties;
            }
            catch (Exception ex)
            {
                logger.ErrorException("Could not get property definitions: " + ex.Message, ex);
                return null;
            }
            finally
            {
                if (context != null) context.Dispose();
            }

        }
        #endregion property definition

        #region icone

        public ResultInfo SetIcon(IDisposable daoContext, Icon icon)
        {
            ResultInfo result = null;
            ObjectsEntities context = null;

            try
            {
                // Checks in order: update by ID if the ID is not -1 and exists, else match by
                // name, else match by file name, else insert. The name and file checks also cover
                // an ID that was given but not found.
                context = daoContext as ObjectsEntities;

                IQueryable<IconEntity> res = _getIconQuery(context, icon.ID);

                // Unlike archive databases, an icon update does not set LastChange.
                if (icon.ID != -1 && res.Any())//update
                {
                    IconEntity record = Mapper.Map(res.First(), icon);

                    context.IconEntities.ApplyCurrentValues(record);
                    context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

                    result = Results.SUCCESS;
                }
                else if (_getIconsQuery(context).Select(e => e.Name).Contains(icon.Name))
                {
                    //try to see if there's the same name under another id
                    var testname = _getIconsQuery(context).
                        Where(e => e.Name == icon.Name).
                        First();

                    //name already exists
                    if (testname.FileName != icon.FileName)
                    {
                        logger.Error("SetIcon failed for icon '{0}': the name is already used for file name '{1}'.", icon.Name + " (" + icon.FileName + ")", testname.FileName);
                        result = Results.NAME_ALREADY_EXIST;
                    }
                    else
                    {
                        // The existing icon's ID is returned and nothing is written, so other
                        // fields of the incoming icon are not applied.
                        result = new ResultInfo(testname.ID);
                    }
                }
                else if (_getIconsQuery(context).Select(e => e.FileName).Contains(icon.FileName))
                {
                    //try to see if there's the same icon under another id
                    var testname = _getIconsQuery(context).
                        Where(e => e.FileName == icon.FileName).
                        First();

                    //icon already exists
                    if (testname.Name != icon.Name)
                    {
                        logger.Error("SetIcon failed for icon '{0}': the file name is already used for name '{1}'.", icon.Name + " (" + icon.FileName + ")", testname.Name);
                        result = Results.INVALID_PARAMETERS;
                    }
                    else
                    {
                        result = new ResultInfo(testname.ID);
                    }
                }
                else//insert (first time create OR update not found record)
                {
                    // Only reached when neither the name nor the file name is in use. The new
                    // record gets its store-generated ID from SaveChanges.
                    IconEntity record = Mapper.Map(context.IconEntities.CreateObject(), icon);
                    context.IconEntities.AddObject(record);
                    context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);
                    result = ResultInfo.SuccessfulCreateResultInfo(record.ID);
                }
            }
            catch (Exception ex)
            {
                // A null icon throws when icon.ID is read at the first query, so it ends here,
                // logged as 'null' and returned as UNEXPECTED_ERROR.
                if (icon != null)
                    logger.Error("SetIcon failed for icon '{0}': '{1}'.", icon.Name + " (" + icon.ID.ToString() + ")", ex.Message);
                else
                    logger.Error("SetIcon failed for icon 'null': '{0}'.", ex.Message);
                result = Results.UNEXPECTED_ERROR;
            }

            return result;
        }

        public Icon GetIcon(int iconID)
        {            
            ObjectsEntities context = null;
            try
            {
                context = new ObjectsEntities(ConnectionString);

                // Opens and disposes its own context. It returns null both when no icon has the ID
                // and when the query fails.
                IQueryable<IconEntity> entities = _getIconQuery(context, iconID);
                if (entities.Any())
                {
                    return Mapper.Map(entities.First());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetIcon failed for icon id '{0}'.", iconID.ToString(), ex.Message);
            }
            finally
            {
                if (context != null) context.Dispose();
            }

            return null;
        }

        public Icon[] GetIcons(int languageId)
        {
            ObjectsEntities context = null;

            try
            {
                context = new ObjectsEntities(ConnectionString);

                // Opens and disposes its own context and maps every icon the icons query returns.
                IQueryable<IconEntity> entities = _getIconsQuery(context);
                if (entities.Any())
                {
                    return Mapper.Map(entities);
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetIcons failed for language id '{0}'.", languageId.ToString(), ex.Message);
            }
            finally
            {
                if (context != null) context.Dispose();
            }

            // When there are no icons, or the query fails, the method returns an empty array
            // instead of null, so callers can enumerate the result without a null check.
            return new Icon[] { };
        }

        public ResultInfo DeleteIcon(int iconId)
        {
            ObjectsEntities context = null;
            ResultInfo result = null;

            try
            {
                context = new ObjectsEntities(ConnectionString);

                IQueryable<IconEntity> res = _getIconQuery(context, iconId);
                // Soft delete in a context owned by this method: the row stays with Deleted set
                // and a new LastChange.
                if (res.Any())//delete
                {
                    IconEntity icon = res.First();
                    icon.Deleted = true;
                    icon.LastChange = DateTime.UtcNow;

                    context.IconEntities.ApplyCurrentValues(icon);
                    context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

                    result = Results.SUCCESS;
                }
                else//not found
                {
                    logger.Error("DeleteIcon failed : Icon ID #{0} does not exist in the database.", iconId);
                    // A missing icon returns UNIT_ID_DOES_NOT_EXIST as its failure code, and the
                    // error is logged.
                    result = Results.UNIT_ID_DOES_NOT_EXIST;
                }
            }
            catch (Exception ex)
            {
                logger.Error("DeleteIcon failed for icon #{0}: '{1}'.", iconId, ex.Message);
                result = Results.UNEXPECTED_ERROR;
            }
            finally
            {
                if (context != null) context.Dispose();
            }

            return result;
        }
        #endregion icon

    }
}
