using System;
using System.Data.Entity.Validation;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Linq;

using NLog;

using Welrevio.BO;
using Welrevio.BO.Archiving;
using Welrevio.BO.Objects;
using Welrevio.BO.SystemTypes;
using Welrevio.Utilities;

namespace Welrevio.DAL.EntityFramework
{
    /// <summary>
    /// <see cref="IObjectDao"/> implementation for EntityFramework.
    /// </summary>
    public partial class EntityObjectDao : IObjectDao
    {
        /// <summary>
        /// Creates or Updates a <see cref="SystemType"/>.
        /// </summary>
        /// <param name="systemType">The object to insert or update.</param>
        /// <returns>
        /// Returns a <see cref="ResultInfo"/>.
        /// 
        /// <para>The method calls <see cref="ResultInfo.SuccessfulCreateResultInfo"/> when the 
        /// object has been successfuly added.</para>.
        /// 
        /// <para>The method return <see cref="Welrevio.BO.Results.SUCCESS"/> when the 
        /// object has been successfully updated.</para>.
        /// 
        /// <para>The method return <see cref="Welrevio.BO.Results.UNEXPECTED_ERROR"/> for 
        /// the others cases.</para>.
        /// </returns>
        public ResultInfo SetSystemType(SystemType systemType)
        {
            ResultInfo result = null;

            using (ObjectsEntities context = new ObjectsEntities(ConnectionString))
            {
                try
                {

                    IQueryable<SystemTypeEntity> entityQuery = _getSystemTypeQuery(context, systemType.ID);

                    if (systemType.ID != -1 && entityQuery.Any())
                    {
                        // Updates the object.
                        SystemTypeEntity newUpdatedCopy = Mapper.Map(entityQuery.First(), systemType);
                        context.SystemTypeEntities.ApplyCurrentValues(newUpdatedCopy);
                        context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

                        result = Results.SUCCESS;
                    }
                    else
                    {
                        // Creates the object.
                        SystemTypeEntity newEntity = 
                            Mapper.Map(context.SystemTypeEntities.CreateObject(), systemType);
                        context.SystemTypeEntities.AddObject(newEntity);
                        context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

                        result = ResultInfo.SuccessfulCreateResultInfo(newEntity.ID);
                    }
                }
                catch (Exception e)
                {
                    if (systemType != null)
                    {
                        logger.Error("SetSystemType failed for system type '{0}': '{1}'.",
                            systemType.Name + " (" + systemType.ID + ")", e.Message);
                    }
                    else
                    {
                        logger.Error("SetSystemType failed for system type 'null': '{0}'.",
                            e.Message);
                    }

                    result = Results.UNEXPECTED_ERROR;
                }
            }

            return result;
        }

        /// <summary>
        /// Retrieves all system type setting.
        /// </summary>
        /// <returns>Returns an array of <see cref="SystemTypeSetting"/>.</returns>
        public SystemTypeSetting[] GetSystemTypeSettings()
        {
            SystemTypeSetting[] result = null;

            using (ObjectsEntities context = new ObjectsEntities(ConnectionString))
            {
                try
                {

                    IQueryable<SystemTypeSettingEntity> settingEntities = _getSystemTypeSettingsQuery(context);
                    if (settingEntities.Any())
                    {
                        result = Mapper.Map(settingEntities);
                    }
                    else
                    {
                        logger.Warn("GetSystemTypeSettings : No system type setting found");
                    }
                }
                catch (Exception e)
                {
                    logger.Error("GetSystemTypeSettings failed : '{0}'.", e.Message);
                    result = null;
                }
            }

            return result ?? new SystemTypeSetting[] { };
        }

        /// <summary>
        /// Retrieves all system type settings for a given system type.
        /// </summary>
        /// <returns>Returns an array of <see cref="SystemTypeSetting"/>.</returns>
        public SystemTypeSetting[] GetSystemTypeSettings(int? applicationId, int? systemTypeId, int? entityId)
        {
            using (ObjectsEntities context = new ObjectsEntities(ConnectionString))
            {
                try
                {
                    return GetSystemTypeSettings(
                        context,
                        applicationId,
                        systemTypeId,
                        entityId
                        );
                }
                catch (Exception e)
                {
                    logger.Error("GetSystemTypeSettings failed : '{0}'.", e.Message);
                    return new SystemTypeSetting[] { };
                }
            }
        }

        private SystemTypeSetting[] GetSystemTypeSettings(ObjectsEntities context,
            int? applicationID, int? systemTypeID, int? entityId)
        {
            SystemTypeSetting[] result = null;

            IQueryable<SystemTypeSettingEntity> settingEntities = _getSystemTypeSettingsBySystemTypeIDAndApplicationIDQuery(
                            context,
                            applicationID,
                            systemTypeID,
                            entityId
                            );
            if (settingEntities.Any())
            {
                result = Mapper.Map(settingEntities);
            }

            return result ?? new SystemTypeSetting[] { };
        }

        /// <summary>
        /// Retrieves a system type setting given a key and a version.
        /// </summary>
        /// <returns>Returns the matching <see cref="SystemTypeSetting"/>, or null when none is found.</returns>
        public SystemTypeSetting GetSystemTypeSetting(int? applicationId, int? systemTypeId, int? entityId, string key, string version)
        {
            SystemTypeSetting result = null;

            using (ObjectsEntities context = new ObjectsEntities(ConnectionString))
            {
                try
                {

                    IQueryable<SystemTypeSettingEntity> settingEntities = _getSystemTypeSettingsBySystemTypeIDApplicationIDKeyAndVersionQuery(
                            context,
                            applicationId,
                            systemTypeId,
                            entityId,
                            key,
                            version
                            );
                    if (settingEntities.Any())
                    {
                        result = Mapper.Map(settingEntities.First());
                    }
                    else
                    {
                        logger.Warn("GetSystemTypeSetting : No system type found");
                    }
                }
                catch (Exception e)
                {
                    logger.Error("GetSystemTypeSetting failed : '{0}'.", e.Message);
                    result = null;
                }
            }

            return result;
        }

        public ResultInfo SetSystemTypeSetting(SystemTypeSetting systemTypeSetting)
        {
            ResultInfo result = null;

            using (ObjectsEntities context = new ObjectsEntities(ConnectionString))
            {
                try
                {
                    result = SetSystemTypeSetting(systemTypeSetting, context);
                }
                catch (Exception e)
                {
                    if (systemTypeSetting != null)
                    {
                        logger.Error("SetSystemTypeSetting failed for system type '{0}': '{1}'.",
                            systemTypeSetting.Key + " (" + systemTypeSetting.ID + ")", e.Message);
                    }
                    else
                    {
                        logger.Error("SetSystemTypeSetting failed for system type 'null': '{0}'.",
                            e.Message);
                    }

                    result = Results.UNEXPECTED_ERROR;
                }
            }

            return result;
        }

        private static ResultInfo SetSystemTypeSetting(SystemTypeSetting systemTypeSetting, ObjectsEntities context)
        {
            IQueryable<SystemTypeSettingEntity> entityQuery = null;
            if (systemTypeSetting.ID > 0)
            {
                entityQuery = _getSystemTypeSettingQuery(context, systemTypeSetting.ID);
            }
            else
            {
                entityQuery = _getSystemTypeSettingsBySystemTypeIDApplicationIDKeyAndVersionQuery(
                    context,
                    systemTypeSetting.ApplicationID,
                    (int)systemTypeSetting.SystemTypeID,
                    systemTypeSetting.EntityID,
                    systemTypeSetting.Key,
                    null
                    );
            }

            if (entityQuery.Any())
            {
                // Updates the object.
                SystemTypeSettingEntity newUpdatedCopy = Mapper.Map(entityQuery.First(), systemTypeSetting);
                context.SystemTypeSettingEntities.ApplyCurrentValues(newUpdatedCopy);
                context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

                return Results.SUCCESS;
            }
            else
            {
                // Creates the object.
                SystemTypeSettingEntity newEntity =
                    Mapper.Map(context.SystemTypeSettingEntities.CreateObject(), systemTypeSetting);
                context.SystemTypeSettingEntities.AddObject(newEntity);
                context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

                return ResultInfo.SuccessfulCreateResultInfo(newEntity.ID);
            }
        }

        /// <summary>
        /// Deletes a <see cref="SystemTypeSetting"/>.
        /// </summary>
        /// <param name="systemTypeSettingId">The identifier of the system type setting to delete.</param>
        /// <returns>
        /// Returns <see cref="Welrevio.BO.Results.SUCCESS"/> when the 
        /// object has been successfully deleted.. 
        /// <para>Returns <see cref="Welrevio.BO.Results.SYSTEM_TYPE_SETTING_DOES_NOT_EXIST"/> 
        /// when the object does not exist in the database.</para>.
        /// <para>Otherwise, returns <see cref="Results.UNEXPECTED_ERROR"/>.</para>.
        /// </returns>
        public ResultInfo DeleteSystemTypeSetting(int systemTypeSettingId)
        {
            ResultInfo result = null;

            using (ObjectsEntities context = new ObjectsEntities(this.ConnectionString))
            {
                try
                {
                    IQueryable<SystemTypeSettingEntity> entityQuery = _getSystemTypeSettingQuery(context, systemTypeSettingId);
                    if (entityQuery.Any())
                    {
                        context.SystemTypeSettingEntities.DeleteObject(entityQuery.First());
                        context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

                        result = Results.SUCCESS;
                    }
                    else
                    {
                        logger.Error("DeleteSystemTypeSetting failed : System Type Setting #{0} does not exist in the database.", systemTypeSettingId);
                        result = Results.SYSTEM_TYPE_SETTING_DOES_NOT_EXIST;
                    }
                }
                catch (Exception e)
                {
                    logger.Error("DeleteSystemTypeSetting failed for System Type Setting #{0}: '{1}'.",
                        systemTypeSettingId, e.Message);

                    result = Results.UNEXPECTED_ERROR;
                }
            }

            return result;
        }

        /// <summary>
        /// Retrieve the result of object type hierarchy validation.
        /// </summary>
        /// <param name="referenceObjectTypeID">The reference object type identifier (all the hierarchy is based on it).</param>
        /// <param name="parentObjectTypeID">The parent object type identifier.</param>
        /// 
        /// <returns>True when the given parent object type identifier is in object type hierarchy of the reference object type identifier.</returns>
        public bool ValidateObjectTypeHierarchy(int referenceObjectTypeID, int parentObjectTypeID)
        {
            using (ObjectsEntities context = new ObjectsEntities(ConnectionString))
            {
                try
                {
                    return ValidateObjectTypeHierarchy(context, referenceObjectTypeID, parentObjectTypeID);
                }
                catch (Exception e)
                {
                    logger.ErrorException("ValidateObjectTypeHierarchy failed for reference object type "
                        + referenceObjectTypeID + " and parent object type " + parentObjectTypeID + ": "
                        + e.Message, e);

                    return false;
                }
            }
        }

        /// <summary>
        /// Retrieve the result of object type hierarchy validation.
        /// </summary>
        /// <param name="context">The object context to use.</param>
        /// <param name="referenceObjectTypeID">The reference object type identifier (all the hierarchy is based on it).</param>
        /// <param name="parentObjectTypeID">The parent object type identifier.</param>
        /// 
        /// <returns>True when the given parent object type identifier is in object type hierarchy of the reference object type identifier.</returns>
        private bool ValidateObjectTypeHierarchy(ObjectsEntities context, int referenceObjectTypeID, int parentObjectTypeID)
        {
            // Executes using ObjectContext.
            int? result = context.ValidateObjectTypeHierarchy(referenceObjectTypeID, parentObjectTypeID)
                .SingleOrDefault();

            return result != null && result > 0;
        }
    }
}
