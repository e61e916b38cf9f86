/*
 * Reads and writes applications, units, time zones, time zone bias entries and object property
 * values through an entity context built from ConnectionString. Most public methods create their
 * own ObjectsEntities context and dispose it in finally. SetApplication and GetUnitsByProperty
 * instead use the context the caller passes and leave its disposal to the caller. Public methods
 * turn exceptions into a logged error plus null, an empty result or an error ResultInfo rather
 * than throwing. The two property-value updates bypass the entity model and run hand-built SQL on
 * a plain SqlConnection. Application settings marked with SystemTypeSettingAttribute are written
 * by reflection in SetSystemTypeSettings, and SetSystemTypeSettingValue maps a stored setting back
 * onto such a property.
 */
namespace Welrevio.DAL.EntityFramework
{
    using System;
    using System.Collections.Generic;
    using System.Data.EntityClient;
    using System.Data.SqlClient;
    using System.Linq;
    using Welrevio.BO;
    using Welrevio.BO.Applications; //Application
    using Welrevio.BO.Localization; //TimeZone
    using Welrevio.BO.Objects;      //Properties and defintions
    using Welrevio.BO.Security;     //SessionSetting
    using Welrevio.BO.SystemTypes;  //SystemTypeSetting
    using Welrevio.BO.Units;        //Unit
    using Welrevio.BO.Property;   //Properties
    using TimeZone = Welrevio.BO.Localization.TimeZone;

    
    /// <summary>
    /// Implements IObjectDao.
    /// </summary>
    /// <remarks>
    /// Deals with Applications, Localization (Languages, TimeZones) and Units.
    /// </remarks>
    public partial class EntityObjectDao : IObjectDao
    {
        #region IObjectDao Members
        /// <summary>
        /// Updates a specified object property value <paramref name="oldValue"/> to <paramref name="newValue"/> 
        /// in the database.
        /// </summary>
        public ResultInfo UpdateStringObjectPropertyValue(int objectTypeID, int propertyDefinitionID, int? objectInstanceID, int? applicationID, string oldValue, string newValue, bool bReplaceSubstring)
        {
            // Starts as success and is replaced only in the catch; on success its ObjectID
            // receives the number of rows the UPDATE touched.
            ResultInfo result = Results.SUCCESS;

            try
            {
                //Get transformed connection string.
                EntityConnectionStringBuilder builder = new EntityConnectionStringBuilder(this.ConnectionString);

                //Get the SQL connection string.
                SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder(builder.ProviderConnectionString);

                // Unwrapping the entity connection string to its provider string gives a plain SQL
                // Server connection string, so the statement can run outside the entity model.
                using (SqlConnection connection = new SqlConnection(sqlBuilder.ConnectionString.ToString()))
                {
                    connection.Open();
                    //Property value update.
                    string updateQuery = @"UPDATE [ObjectPropertyValues]
										SET StringValue = REPLACE(StringValue, @oldValue, @newValue)
										FROM [ObjectPropertyValues] op
										INNER JOIN [ObjectInstances] oi
										on oi.ID = op.ObjectInstanceID
										WHERE oi.Deleted = 0 and oi.ObjectTypeID = " + objectTypeID +
										@"and op.PropertyDefinitionID = " + propertyDefinitionID;

                    // Each optional filter narrows the UPDATE further, and only values of
                    // instances not flagged Deleted are touched. The integer IDs are appended as
                    // text; the two strings go in as parameters.
                    if (objectInstanceID.HasValue)
                        updateQuery += " and op.ObjectInstanceID = " + objectInstanceID.Value;

                    if (applicationID.HasValue)
                        updateQuery += " and oi.ApplicationID = " + applicationID.Value;

                    // With bReplaceSubstring, any value containing oldValue matches and REPLACE
                    // swaps every occurrence: "Pump A / Pump B" with oldValue "Pump" and newValue
                    // "Fan" becomes "Fan A / Fan B". Without it, LIKE compares the whole value, so
                    // only values matching oldValue as a pattern are changed.
                    if (bReplaceSubstring)
                        updateQuery += " and op.StringValue like '%' + @oldValue + '%'";
                    else
                        updateQuery += " and op.StringValue like @oldValue";

                    SqlCommand updatePropValueCmd = new SqlCommand(updateQuery, connection);
                    // A null old or new text is sent as an empty string.
                    updatePropValueCmd.Parameters.AddWithValue("@oldValue", oldValue ?? string.Empty);
                    updatePropValueCmd.Parameters.AddWithValue("@newValue", newValue ?? string.Empty);
                    // ExecuteNonQuery returns the affected row count, which the caller receives in
                    // ObjectID rather than an object ID.
                    result.ObjectID = updatePropValueCmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // Any failure, from parsing the connection string to running the statement, is
                // logged and returned as EXCEPTION_ERROR instead of thrown.
                logger.ErrorException("UpdateStringObjectPropertyValue failed for " +
                    " Object type ID '" + objectTypeID +
                    "' and Property definition ID '" + propertyDefinitionID + "': " + ex.Message, ex);
                result = Results.EXCEPTION_ERROR;
            }
            return result;
        }//UpdateStringObjectPropertyValue

        /// <summary>
        /// Updates the specified numerical object property value <paramref name="oldValue"/> 
        /// to <paramref name="newValue"/> in the database.
        /// </summary>
        public ResultInfo UpdateNumericalObjectPropertyValue(int objectTypeID, int propertyDefinitionID, int? objectInstanceID, int? applicationID, double? oldValue, double newValue)
        {
            ResultInfo result = Results.SUCCESS;

            try
            {
                //Get transformed connection string.
                EntityConnectionStringBuilder builder = new EntityConnectionStringBuilder(this.ConnectionString);

                //Get the SQL connection string.
                SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder(builder.ProviderConnectionString);

                using (SqlConnection connection = new SqlConnection(sqlBuilder.ConnectionString.ToString()))
                {
                    connection.Open();
                    //Property value update.
                    string updateQuery = @"UPDATE [ObjectPropertyValues]
										SET Value = @newValue 
										FROM [ObjectPropertyValues] op
										INNER JOIN [ObjectInstances] oi
										on oi.ID = op.ObjectInstanceID
										WHERE oi.Deleted = 0 and oi.ObjectTypeID = " + objectTypeID +
										@"and op.PropertyDefinitionID = " + propertyDefinitionID;

                    if (objectInstanceID.HasValue)
                        updateQuery += " and op.ObjectInstanceID = " + objectInstanceID.Value;

                    if (applicationID.HasValue)
                        updateQuery += " and oi.ApplicationID = " + applicationID.Value;

                    // Without oldValue, every matching property value is set to newValue. With it,
                    // only rows whose stored Value equals oldValue change: oldValue 5.0 leaves a
                    // stored 5.5 untouched.
                    if (oldValue.HasValue)
                        updateQuery += " and op.Value = @oldValue";

                    SqlCommand updatePropValueCmd = new SqlCommand(updateQuery, connection);
                    updatePropValueCmd.Parameters.AddWithValue("@newValue", newValue);
                    // The @oldValue parameter is added only when the query text refers to it; with
                    // oldValue null the query names only @newValue.
                    if (oldValue.HasValue)
                        updatePropValueCmd.Parameters.AddWithValue("@oldValue", oldValue.Value);
                    // As in the string update, ObjectID holds the affected row count.
                    result.ObjectID = updatePropValueCmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorException("UpdateNumericalObjectPropertyValue failed for " +
                    " Object type ID '" + objectTypeID +
                    "' and Property definition ID '" + propertyDefinitionID + "': " + ex.Message, ex);
                result = Results.EXCEPTION_ERROR;
            }
            return result;
        }//UpdateNumericalObjectPropertyValue

        /// <summary>
        /// Gets the maximum numerical value of the specified Object Type's property.
        /// </summary>
        /// <param name="objectTypeID">The object type ID.</param>
        /// <param name="propertyDefinitionID">The property definition ID.</param>
        /// <param name="applicationID">The application ID.</param>
        /// <returns>Returns the maximum value.</returns>
        public double? GetMaxNumericalObjectPropertyValue(int objectTypeID, int propertyDefinitionID, int? applicationID)
        {
            ObjectsEntities localContext = null;

            try
            {
                localContext = new ObjectsEntities(this.ConnectionString);
                // The query call runs inside the try, so the finally disposes the context on
                // return as well as on failure.
                return _getMaxNumericalObjectPropertyValueQuery(localContext, objectTypeID, propertyDefinitionID, applicationID);
            }
            catch (Exception ex)
            {
                logger.ErrorException("GetMaxNumericalObjectPropertyValue failed for " +
                    " Object type ID '" + objectTypeID +
                    "' and Property Definition ID '" + propertyDefinitionID + "': " + ex.Message, ex);
                // A failure is logged and returned as null, so callers must treat null as "no
                // maximum available".
                return null;
            }
            finally
            {
                if (localContext != null)
                {
                    localContext.Dispose();
                }
            }
        }//GetMaxNumericalObjectPropertyValue


        /// <summary>
        /// Adds or updates the specified time zone.
        /// </summary>
        /// <remarks>It will be identified on the Time Zone StandardName.</remarks>
        /// <param name="timeZone">The object's time zone info.</param>
        /// <returns>result of the operation.</returns>
        public ResultInfo SetTimeZone(TimeZoneInfo timeZone)
        {
            ObjectsEntities localContext = null;
            ResultInfo result = null;

            try
            {
                localContext = new ObjectsEntities(ConnectionString);
                // Time zones are matched on StandardName, which is given the TimeZoneInfo Id.
                var entity = _getTimeZonesByStandardNameQuery(localContext, timeZone.Id);

                // Only an exact single match is updated; no match, and also more than one match,
                // fall through to inserting a new row.
                if (entity.Count() == 1)
                {
                    var localEntity = entity.First();

                    // On an existing row only DisplayName changes; StandardName stays as it was.
                    localEntity.DisplayName = timeZone.DisplayName;

                    localContext.TimeZoneEntities.ApplyCurrentValues(localEntity);
                    // The fifth constructor argument is false on this update path and true on the
                    // insert path below.
                    result = new ResultInfo(1, "success", "SUCCESS", true, false, false);
                }
                else
                {
                    var localEntity = localContext.TimeZoneEntities.CreateObject();
                    localEntity.StandardName = timeZone.Id;
                    localEntity.DisplayName = timeZone.DisplayName;
                    localContext.TimeZoneEntities.AddObject(localEntity);

                    result = new ResultInfo(1, "success", "SUCCESS", true, true, false);
                }

                // One SaveChanges commits either the update or the insert. If it throws, the catch
                // returns UNEXPECTED_ERROR instead of the result built above.
                localContext.SaveChanges(System.Data.Objects.SaveOptions.AcceptAllChangesAfterSave);
                return result;
            }
            catch (Exception ex)
            {
                logger.Error("AddTimeZone failed for Time Zone Info #{0}: '{1}'.", timeZone.Id, ex.Message);
                return Results.UNEXPECTED_ERROR;
            }
            finally
            {
                if (localContext != null)
                {
                    localContext.Dispose();
                }
            }
        }//SetTimeZone

        /// <summary>
        /// Sets Time Zone bias.
        /// </summary>
        /// <param name="timeZoneId">time zone id</param>
        /// <param name="startTime">time zone bias start time</param>
        /// <param name="endTime">time zone bias end time</param>
        /// <param name="bias">bias value</param>
        public ResultInfo SetTimeZoneBias(int timeZoneId, DateTime startTime, DateTime endTime, int bias)
        {
            ObjectsEntities localContext = null;
            ResultInfo result = null;

            try
            {
                localContext = new ObjectsEntities(ConnectionString);
                // A bias entry is identified by time zone ID, start time and end time together;
                // when that exact triple exists once, only its Bias is replaced.
                var entity = _getTimeZoneBiasQuery(localContext, timeZoneId, startTime, endTime);

                if (entity.Count() == 1)
                {
                    var localEntity = entity.First();

                    localEntity.Bias = bias;

                    localContext.LookupTimeZoneBiasEntities.ApplyCurrentValues(localEntity);
                    result = new ResultInfo(1, "success", "SUCCESS", true, false, false);
                }
                else
                {
                    // Otherwise a new entry is created from all four values, even when the same
                    // triple appears more than once already.
                    var localEntity = localContext.LookupTimeZoneBiasEntities.CreateObject();
                    localEntity.TimezoneID = timeZoneId;
                    localEntity.StartTime = startTime;
                    localEntity.EndTime = endTime;
                    localEntity.Bias = bias;
                    localContext.LookupTimeZoneBiasEntities.AddObject(localEntity);

                    result = new ResultInfo(1, "success", "SUCCESS", true, true, false);
                }

                // A failed save is logged by the catch and returns UNEXPECTED_ERROR.
                localContext.SaveChanges(System.Data.Objects.SaveOptions.AcceptAllChangesAfterSave);
                return result;
            }
            catch (Exception ex)
            {
                logger.Error("AddTimeZoneBias failed for Time Zone Info #{0}: '{1}'.", timeZoneId, ex.Message);
                return Results.UNEXPECTED_ERROR;
            }
            finally
            {
                if (localContext != null)
                {
                    localContext.Dispose();
                }
            }
        }

        /// <summary>
        /// Gets the list of available time zones.
        /// </summary>
        /// <returns>The Time Zones.</returns>
        public TimeZone[] GetTimeZones()
        {
            ObjectsEntities localContext = null;

            try
            {
                localContext = new ObjectsEntities(this.ConnectionString);
                // ToArray runs the query before the finally disposes the context. An empty table
                // gives an empty array, while a failure gives null.
                return _getTimeZonesQuery(localContext).Select(e => new TimeZone()
                {
                    ID = e.ID,
                    StandardName = e.StandardName,
                    DisplayName = e.DisplayName
                }).ToArray();
            }
            catch (Exception ex)
            {
                logger.Error("GetTimeZones failed: '{0}'.", ex.Message);
                return null;
            }
            finally
            {
                if (localContext != null)
                {
                    localContext.Dispose();
                }
            }
        }//GetTimeZones


        /// <summary>
        /// Gets the specified timeZone.
        /// </summary>
        /// <param name="timeZoneID">The time zone id.</param>
        /// <returns>The TimeZone.</returns>
        public TimeZone GetTimeZone(int timeZoneID)
        {
            TimeZone timeZone = null;
            ObjectsEntities localContext = null;

            try
            {
                localContext = new ObjectsEntities(ConnectionString);
                // The TimeZone is built and returned inside the try; the finally still disposes
                // the context after the return value is computed.
                var timeZones = _getTimeZoneQuery(localContext, timeZoneID);

                if (timeZones.Any())
                {
                    var e = timeZones.First();
                    return new TimeZone()
                    {
                        ID = e.ID,
                        StandardName = e.StandardName,
                        DisplayName = e.DisplayName
                    };
                }
                else
                {
                    // A missing ID is only logged; execution falls through to return timeZone,
                    // which is still null.
                    logger.Error("GetTimeZone failed : Time Zone ID #{0} does not exist in the database.", timeZoneID);
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetTimeZone failed for Time Zone #{0}: '{1}'.", timeZoneID, ex.Message);
                timeZone = null;
            }
            finally
            {
                if (localContext != null)
                {
                    localContext.Dispose();
                }
            }
            return timeZone;
        }//GetTimeZone
        #endregion

        #region Application Methods

        /// <summary>
        /// Gets the Application.
        /// </summary>
        /// <param name="applicationID">The application ID.</param>
        /// <returns>The requested Application or null.</returns>
        public Application GetApplication(int applicationID)
        {
            Application application = null;
            ObjectsEntities localContext = null;

            try
            {
                localContext = new ObjectsEntities(ConnectionString);
                var iqApplication = _getApplicationQuery(localContext, applicationID);

                if (iqApplication.Any())
                {
                    // Mapper.Map turns the query into a list, and only its first element is used.
                    var applications = Mapper.Map(iqApplication);
                    application = applications[0];
                    // The mapped application and its ID are passed to ApplySystemTypeSettings
                    // while the context is still open, before the finally disposes it.
                    ApplySystemTypeSettings(localContext, (int)CommonSystemTypesID.Application, application, applicationID);
                }
                else
                {
                    logger.Error("GetApplication failed : Application ID #{0} does not exist in the database.", applicationID);
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetApplication failed for application #{0}: '{1}'.", applicationID, ex.Message);
                application = null;
            }
            finally
            {
                if (localContext != null)
                {
                    localContext.Dispose();
                }
            }
            return application;
        }//GetApplication


        /// <summary>
        /// Gets the list of Applications found in the database.
        /// </summary>
        /// <returns>The Applications.</returns>
        public List<Application> GetApplications()
        {
            // Starts empty, so callers get an empty list both when no application exists and when
            // the query fails. An exception inside the settings loop returns every mapped
            // application, only some of them with settings applied.
            List<Application> lApplications = new List<Application>();
            ObjectsEntities localContext = null;

            try
            {
                localContext = new ObjectsEntities(ConnectionString);
                var iqApplications = _getApplicationsQuery(localContext);

                if (iqApplications.Any())
                {
                    lApplications.AddRange(Mapper.Map(iqApplications));
                    foreach (Application nextApp in lApplications)
                    {
                        ApplySystemTypeSettings(localContext, (int)CommonSystemTypesID.Application, nextApp, nextApp.ID);
                    }
                }
                else
                {
                    logger.Warn("GetApplications : No application found");
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetApplications failed : '{0}'.", ex.Message);
            }
            finally
            {
                if (localContext != null)
                {
                    localContext.Dispose();
                }
            }
            return lApplications;
        }//GetApplications

        /// <summary>
        /// Deletes the specified application.
        /// </summary>
        /// <param name="applicationID">The application ID.</param>
        /// <returns>Update information</returns>
        public ResultInfo DeleteApplication(int applicationID)
        {
            ResultInfo result = null;
            ObjectsEntities localContext = null;

            try
            {
                localContext = new ObjectsEntities(ConnectionString);
                var iqApplication = _getApplicationQuery(localContext, applicationID);

                if (iqApplication.Any())
                {
                    var objApplication = iqApplication.First();
                    // Deletion is soft: the row stays, flagged Deleted, with LastChange set in
                    // UTC, and the change is saved at once.
                    objApplication.Deleted = true;
                    objApplication.LastChange = DateTime.UtcNow;
                    localContext.ApplicationEntities.ApplyCurrentValues(objApplication);
                    localContext.SaveChanges(System.Data.Objects.SaveOptions.AcceptAllChangesAfterSave);
                    result = Results.SUCCESS;
                }
                else
                {
                    logger.Error("DeleteApplication failed : Application ID #{0} does not exist in the database.", applicationID);
                    // A missing ID is reported by a distinct result rather than UNEXPECTED_ERROR,
                    // so callers can tell it apart from a failure.
                    result = Results.APPLICATION_ID_DOES_NOT_EXIST;
                }
            }
            catch (Exception ex)
            {
                logger.Error("DeleteApplication failed for application #{0}: '{1}'.", applicationID, ex.Message);
                result = Results.UNEXPECTED_ERROR;
            }
            finally
            {
                if (localContext != null)
                {
                    localContext.Dispose();
                }
            }
            return result;
        }//DeleteApplication

        /// <summary>
        /// Sets the application.
        /// </summary>
        /// <param name="application">The application.</param>
        /// <returns>Update information.</returns>
        public ResultInfo SetApplication(IDisposable daoContext, Application application)
        {
            ResultInfo result = null;
            ObjectsEntities localContext = null;

            try
            {
                // The context belongs to the caller. It is cast, not created, and never disposed
                // here; a context of another type makes the cast throw, which the catch turns into
                // UNEXPECTED_ERROR.
                localContext = (ObjectsEntities)daoContext;
                            
                IQueryable<ApplicationEntity> iqApplication = null;

                iqApplication = _getApplicationByNameQuery(localContext, application.Name);
                // A name already used by another ID rejects the save. Saving ID 7 as "Main" while
                // ID 3 is named "Main" returns NAME_ALREADY_EXIST; keeping the same name on the
                // same ID passes.
                if(iqApplication.Any() && iqApplication.First().ID != application.ID)
                {
                    logger.Error("SetApplication failed : There is already an application named '{0}' in the database.", application.Name);
                    result = Results.NAME_ALREADY_EXIST;
                }
                else
                {
                    iqApplication = _getApplicationQuery(localContext, application.ID);

                    // ID -1 always means create; any other ID is updated when its row exists.
                    if (application.ID != -1 && iqApplication.Any())
                    {
                        var objApplication = iqApplication.First();
                        // Mapper copies the business object's values onto the tracked entity, and
                        // LastChange is stamped in UTC before the save.
                        objApplication = Mapper.Map(objApplication, application);
                        objApplication.LastChange = DateTime.UtcNow;
                        localContext.ApplicationEntities.ApplyCurrentValues(objApplication);
                        localContext.SaveChanges(System.Data.Objects.SaveOptions.AcceptAllChangesAfterSave);
                        // Settings are written only after SaveChanges succeeds. The application
                        // with ID 1 passes null as the application id, and every other application
                        // passes its own ID. entityId is null, so every attributed property is
                        // written whatever its default.
                        this.SetSystemTypeSettings(localContext, application.GetType(), application, CommonSystemTypesID.Application, application.ID != 1 ? (int?)application.ID : null, null);
                        result = Results.SUCCESS;
                    }
                    else
                    {
                        //When ID = -1 or !iqApplication.Any()
                        if(application.ID != -1 && !iqApplication.Any())
                        {
                            // An ID other than -1 that is not found is not kept: it is reset to 0
                            // and the row is inserted as new, so the caller's application ends up
                            // with a different ID.
                            logger.Warn("SetApplication : No application with ID #{0} exists in the database. A new application will be created.", application.ID);
                            application.ID = 0;
                        }
                        var objApplication = localContext.ApplicationEntities.CreateObject();
                        objApplication = Mapper.Map(objApplication, application);
                        objApplication.LastChange = DateTime.UtcNow;
                        localContext.ApplicationEntities.AddObject(objApplication);
                        localContext.SaveChanges(System.Data.Objects.SaveOptions.AcceptAllChangesAfterSave);
                        // The ID read back after SaveChanges is copied to the caller's object, so
                        // the settings below and the returned result both use the new ID.
                        application.ID = objApplication.ID;
                        this.SetSystemTypeSettings(localContext, application.GetType(), application, CommonSystemTypesID.Application, application.ID != 1 ? (int?)application.ID : null, null);
                        result = ResultInfo.SuccessfulCreateResultInfo(objApplication.ID);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("SetApplication failed for application '{0}': '{1}'.", application.Name + " (" + application.ID + ")", ex.Message);
                result = Results.UNEXPECTED_ERROR;
            }
            return result;
        }//SetApplication

        /// <summary>
        /// Sets the settings for the SystemType.
        /// </summary>
        /// <param name="entityType">The type of the entity.</param>
        /// <param name="entity">The entity.</param>
        /// <param name="systemType">Type of the system.</param>
        /// <param name="applicationId">The application id (application that instanciated this SystemType).</param>
        private void SetSystemTypeSettings(ObjectsEntities context, Type entityType, EntityBase entity, CommonSystemTypesID systemType, int? applicationId, int? entityId)
        {
            object value;
            string defaultValue;
            // Reflection walks every public property of entityType. Attributes are looked up with
            // inherit true, and a property with several SystemTypeSettingAttribute instances is
            // handled once per attribute.
            foreach (var property in entityType.GetProperties())
            {
                foreach (Attribute attr in property.GetCustomAttributes(typeof(SystemTypeSettingAttribute), true))
                {
                    SystemTypeSettingAttribute attribute = (SystemTypeSettingAttribute)attr;
                    value = property.GetValue(entity, null);
                    // The value is compared as text, with null becoming the empty string.
                    defaultValue = value == null ? "" : value.ToString();
                    // A setting is stored when its text differs from the attribute's DefaultValue,
                    // or always when no entityId is given. Example: DefaultValue "20" and a
                    // property value of 20 give "20". With an entityId, nothing is stored and any
                    // existing entry is deleted instead; with entityId null, it is stored anyway.
                    if ((attribute.DefaultValue != defaultValue) || !entityId.HasValue)
                    {
                        SystemTypeSetting systSetting = new SystemTypeSetting()
                        {
                            SystemTypeID = systemType,
                            ApplicationID = applicationId,
                            Key = attribute.Key == null ? property.Name : attribute.Key,
                            Value = defaultValue,
                            Type = PropertyType.GetPropertyType(property.PropertyType),
                            Version = attribute.Version,
                            EntityID = entityId
                        };
                        // Key falls back to the property name when the attribute has none, and the
                        // setting's type is derived from the property's CLR type.
                        SetSystemTypeSetting(systSetting, context);
                    }

                    else if (entityId.HasValue)
                    {
                        // A value back at its default removes the entry stored for that
                        // application, system type, entity, key and version, so only non-default
                        // values stay stored per entity.
                        SystemTypeSetting systSetting = this.GetSystemTypeSetting(applicationId, (int)systemType, entityId.Value, attribute.Key, attribute.Version);
                        if (systSetting != null)
                            this.DeleteSystemTypeSetting(systSetting.ID);
                    }
                }
            }

        }

        /// <summary>
        /// Sets the property of the entity according to the relevant information in the settings.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="setting">The setting.</param>
        private void SetSystemTypeSettingValue(EntityBase entity, SystemTypeSetting setting)
        {
            Type type = entity.GetType();

            foreach (var property in type.GetProperties())
            {
                foreach (Attribute attr in property.GetCustomAttributes(typeof(SystemTypeSettingAttribute), true))
                {
                    SystemTypeSettingAttribute attribute = (SystemTypeSettingAttribute)attr;
                    // A property matches when the setting's key equals the attribute's key or the
                    // property's own name, so a keyed property also matches by name. Every
                    // matching property is set, and a setting that matches none changes nothing.
                    if ((attribute.Key != null && setting.Key == attribute.Key) || setting.Key == property.Name)
                    {
                        // BOUtil.SetValue receives the entity, the target property and the stored
                        // text of the setting.
                        Welrevio.BO.Util.BOUtil.SetValue(entity, property, setting.Value, null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the specified Application.
        /// </summary>
        /// <param name="applicationName">The application name.</param>
        /// <returns>The Application.</returns>
        public Application GetApplicationByName(string applicationName)
        {
            Application application = null;
            ObjectsEntities localContext = null;

            try
            {
                localContext = new ObjectsEntities(ConnectionString);
                var iqApplication = _getApplicationByNameQuery(localContext, applicationName);

                if (iqApplication.Any())
                {
                    // Only the first match is mapped and, unlike in GetApplication, no system type
                    // settings are applied. An unknown name returns null without logging an error.
                    application = Mapper.Map(iqApplication.First());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetApplicationByName failed for application '{0}': '{1}'.", applicationName, ex.Message);
                application = null;
            }
            finally
            {
                if (localContext != null)
                {
                    localContext.Dispose();
                }
            }
            return application;
        }//GetApplicationByName
        #endregion Application Methods
        #region Unit Methods
        /// <summary>
        /// Gets the specified Unit.
        /// </summary>
        /// <param name="unitID">The unit ID.</param>
        /// <returns>The Unit.</returns>
        public Unit GetUnit(int unitID)
        {
            Unit unit = null;
            ObjectsEntities localContext = null;

            try
            {
                localContext = new ObjectsEntities(ConnectionString);
                var unitQuery = _getUnitQuery(localContext, unitID);

                if (unitQuery.Any())
                {
                    // When no unit is found, the method logs an error and returns null, the same
                    // as on a failure, so callers cannot tell the two apart.
                    unit = Mapper.Map(unitQuery.First());
                }
                else
                {
                    logger.Error("GetUnit failed : Unit ID #{0} does not exist in the database.", unitID);
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetUnit failed for unit #{0}: '{1}'.", unitID, ex.Message);
                unit = null;
            }
            finally
            {
                if (localContext != null)
                {
                    localContext.Dispose();
                }
            }
            return unit;
        }//GetUnit


        /// <summary>
        /// Gets the specified Unit.
        /// </summary>
        /// <param name="unitName">The unit name.</param>
        /// <returns>The Unit.</returns>
        public Unit GetUnitByName(string unitName)
        {
            Unit unit = null;
            ObjectsEntities localContext = null;

            try
            {
                localContext = new ObjectsEntities(ConnectionString);

                var iqUnits = _getUnitByNameQuery(localContext, unitName);

                if (iqUnits.Any())
                {
                    // Only the first unit matching the name is returned.
                    unit = Mapper.Map(iqUnits.First());
                }
                else
                {
                    logger.Error("GetUnitByName failed : Unit named '{0}' does not exist in the database.", unitName);
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetUnitByName failed for unit name '{0}': '{1}'.", unitName, ex.Message);
                unit = null;
            }
            finally
            {
                if (localContext != null)
                {
                    localContext.Dispose();
                }
            }
            return unit;
        }//GetUnitByName

        /// <summary>
        /// Gets the specified Units Matching the tken.
        /// </summary>
        /// <param name="unitName">The unit name.</param>
        /// <returns>The Unit.</returns>
        public Unit[] GetUnitsByName(string unitName)
        {
            Unit[] units = null;
            ObjectsEntities localContext = null;

            try
            {
                localContext = new ObjectsEntities(ConnectionString);

                IQueryable<UnitEntity> iqUnits = null;

                // A null or empty name is rejected before any query runs and returns null; the
                // finally still disposes the context that was already created.
                if(unitName!=null && unitName.Length>0)
                    iqUnits = _getUnitsByNameQuery(localContext, unitName);
                else
                {
                    logger.Error("GetUnitsByName failed : unit name can not be null.");
                    return null;
                }
                    

                // Finding no match also returns null, not an empty array.
                if (iqUnits.Any())
                {
                    // The whole matching query is mapped to an array of units.
                    units = Mapper.Map(iqUnits);
                }
                else
                {
                    logger.Error("GetUnitsByName failed : No unit matching '{0}' in the database.", unitName);
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetUnitsByName failed for unit name '{0}': '{1}'.", unitName, ex.Message);
                units = null;
            }
            finally
            {
                if (localContext != null)
                {
                    localContext.Dispose();
                }
            }
            return units;
        }//GetUnitsByName

        /// <summary>
        /// Gets all the available units.
        /// </summary>
        /// <returns>The list of Units available.</returns>
        public UnitGrid[] GetUnits(int languageId)
        {
            UnitGrid[] units = null;
            ObjectsEntities localContext = null;

            try
            {
                localContext = new ObjectsEntities(this.ConnectionString);
                // Units come already shaped as UnitGrid rows for the given language.
                var iqUnits = _getUnitsQuery(localContext, languageId);
                // An empty result is logged as an error but still returned as an empty array; only
                // a failure returns null.
                if (!iqUnits.Any())
                {
                    logger.Error("No Units found.");
                }
                units = iqUnits.ToArray();
            }
            catch (Exception ex)
            {
                logger.Error("GetUnits failed: '{0}'.", ex.Message);
                units = null;
            }
            finally
            {
                if (localContext != null)
                {
                    localContext.Dispose();
                }
            }
            return units;
        }//GetUnits

        /// <summary>
        /// Gets all the available units.
        /// </summary>
        /// <returns>The list of Units available.</returns>
        public Unit[] GetAllUnits()
        {
            ObjectsEntities localContext = null;
            Unit[] units = null;

            try
            {
                localContext = new ObjectsEntities(ConnectionString);
                var iqUnits = _getAllUnitsQuery(localContext);

                // Having no units gives an empty array, unlike GetUnitsByName; null still signals
                // a failure.
                if (iqUnits.Any())
                {
                    units = Mapper.Map(iqUnits);
                }
                else
                {
                    units = new Unit[0];
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetUnits failed: '{0}'.", ex.Message);
                units = null;
            }
            finally
            {
                if (localContext != null)
                {
                    localContext.Dispose();
                }
            }
            return units;
        }//GetAllUnits

        /// <summary>
        /// Gets the specified Units.
        /// </summary>
        /// <param name="propertyDefinitionID">The property definition ID.</param>
        /// <returns>The Unit.</returns>
        public Unit[] GetUnitsByProperty(IDisposable daoContext, int propertyDefinitionID)
        {
            ObjectsEntities localContext = null;
            Unit[] units = null;
            try
            {
                // Uses the caller's context and leaves it undisposed, as SetApplication does.
                localContext = (ObjectsEntities)daoContext;
                IQueryable<UnitEntity> unitQuery = null;
                unitQuery = _getUnitsByPropertyQuery(localContext, propertyDefinitionID);
                // When no unit is linked to the property directly, the property definition's own
                // UnitID serves as the fallback, giving at most that one unit. With no UnitID the
                // empty query remains, so the method logs an error and returns null.
                if (!unitQuery.Any())
                {
                    // GetPropertyDefinition runs on the same caller context; any exception there
                    // is logged by the catch below and yields null.
                    int? unitID = GetPropertyDefinition(daoContext, propertyDefinitionID).UnitID;
                    if (unitID != null)
                        unitQuery = _getUnitQuery(localContext, unitID.Value);
                }

                if (unitQuery.Any())
                {
                    units = Mapper.Map(unitQuery);
                }
                else
                {
                    logger.Error("GetUnitsByProperty failed : No unit associated to property '{0}' in the database.", propertyDefinitionID);
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetUnitsByProperty failed for property '{0}': '{1}'.", propertyDefinitionID, ex.Message);
                // Failure and "no unit found" both end in null for the caller.
                units = null;
            }
            return units;
        }//GetUnitsByProperty
        #endregion Unit Methods
    }
}
