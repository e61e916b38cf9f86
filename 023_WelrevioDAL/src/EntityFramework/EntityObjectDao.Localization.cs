/*
 * Stores and reads units, unit conversions, languages, text localizations, object localizations
 * and system types through the Entity Framework context ObjectsEntities, using precompiled query
 * fields and Mapper to move between entities and business objects. Most reading and deleting
 * methods open a context from ConnectionString and dispose it in a finally or using block. The Set
 * methods instead cast a caller-supplied IDisposable to ObjectsEntities and leave it open, so the
 * caller owns its lifetime. Exceptions are caught, logged through logger and turned into
 * BO.Results codes, null or empty arrays. Units, text localizations and object localizations are
 * deleted by flagging Deleted; unit conversions are removed.
 */
namespace Welrevio.DAL.EntityFramework
{
    using System;
    using System.Data.Objects;
    using System.Linq;
    using BO = Welrevio.BO;
    using BOLocalization = Welrevio.BO.Localization;
    using BOSystemTypes = Welrevio.BO.SystemTypes;
    using BOUnits = Welrevio.BO.Units;
    using NLog;

    /// <summary>
    /// Implements the <see cref="IObjectDao"/> interface using <see href="http://msdn.microsoft.com/en-us/library/bb386876.aspx">Entity Framework</see> .
    /// </summary>
    /// <seealso cref="IObjectDao"/>
    public partial class EntityObjectDao : IObjectDao
    {
        #region Units
        /// <summary>
        /// Creates or updates a specified unit.
        /// </summary>
        /// <param name="daoContext"></param>
        /// <param name="unit">The unit to create or update.</param>
        /// <returns><see cref="BO.ResultInfo"/></returns>
        public BO.ResultInfo SetUnit(IDisposable daoContext, BOUnits.UnitGrid unit)
        {
            // SetUnit chooses between rejecting, updating and creating. A name already held by a
            // unit with another ID is rejected. An ID of -1, or an ID not found in the database,
            // leads to creation. Any other case updates the stored row. An update returns SUCCESS,
            // while an insert returns a create result that carries the new key.
            BO.ResultInfo result = null;
            ObjectsEntities context = null;
            try
            {
                // The cast sits inside the try, so a context of another type ends in the catch
                // with UNEXPECTED_ERROR. This method never disposes the context, because the
                // caller owns it and may use it again for further Set calls.
                context = (ObjectsEntities)daoContext;

                // Try to find existing unit with the same name in the database
                var queryByName = _getUnitByNameQuery.Invoke(context, unit.Name);

                // If name exists and id is different
                if (queryByName.Any() && queryByName.First().ID != unit.ID)
                {
                    // Any and First each run the name query. Example: a stored unit 'kg' with ID 5
                    // blocks a new unit with ID -1 named 'kg', because 5 differs from -1. Saving
                    // unit 5 under its own name passes on to the ID lookup.
                    logger.Error("SetUnit failed : There is already a unit named '{0}' in the database.", unit.Name);
                    result = BO.Results.NAME_ALREADY_EXIST;
                }
                else
                {
                    // Try to find existing unit with the same id in the database
                    var query = _getUnitQuery.Invoke(context, unit.ID);

                    // -1 marks a unit the caller wants created, so the result of the ID lookup
                    // only matters for other IDs. A positive ID that is found takes the update
                    // path.
                    if ((unit.ID != -1) && (query.Any()))
                    {
                        // Update unit
                        var entityToBeUpdated = Mapper.Map(query.First(), unit);
                        // Mapper copies the business object onto the tracked entity first.
                        // Stamping LastChange afterwards keeps the fresh UTC time, whatever value
                        // the mapping wrote.
                        entityToBeUpdated.LastChange = DateTime.UtcNow;
                        // ApplyCurrentValues is given the same tracked entity that the query
                        // returned. The save with AcceptAllChangesAfterSave then writes the
                        // changes and accepts them in one call.
                        context.UnitEntities.ApplyCurrentValues(entityToBeUpdated);
                        context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

                        result = BO.Results.SUCCESS;
                    }
                    else
                    {
                        // Check if Application Id given exists
                        if (unit.ApplicationID != null && GetApplication(unit.ApplicationID.Value) == null)
                        {
                            // The application check runs only on the creation path, so updates are
                            // not checked against GetApplication. A null ApplicationID skips the
                            // check entirely. This early return leaves the try directly and
                            // bypasses the result variable.
                            logger.Error("SetUnit : The given application with ID #{0} does not exist in the database.", unit.ApplicationID.Value);
                            return BO.Results.APPLICATION_ID_DOES_NOT_EXIST;
                        }
                        // An ID that is neither -1 nor found is not treated as an error. It is
                        // logged as a warning and rewritten to -1 on the caller's own object
                        // before the insert, so the caller sees that change after the call.
                        if (unit.ID != -1 && !query.Any())
                        {
                            logger.Warn("SetUnit : No unit with ID #{0} exists in the database. A new unit will be created.", unit.ID);
                            unit.ID = -1;
                        }

                        // Here the timestamp goes onto the business object before mapping, which
                        // is the reverse of the order used in the update branch.
                        unit.LastChange = DateTime.UtcNow;

                        // Create new unit object in database
                        var entityToBeCreated = Mapper.Map(context.UnitEntities.CreateObject(), unit);
                        // CreateObject supplies an entity from the UnitEntities set, and Mapper
                        // fills it from the business object. AddObject then queues it for
                        // insertion by the following save.
                        context.UnitEntities.AddObject(entityToBeCreated);
                        context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

                        // The ID is read after SaveChanges, so it holds the key that the save
                        // produced. The caller learns that key only through this create result.
                        result = BO.ResultInfo.SuccessfulCreateResultInfo(entityToBeCreated.ID);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("SetUnit failed for application '{0}': '{1}'.", unit.Name + " (" + unit.ID + ")", ex.Message);
                // Any exception from the queries, the mapping, GetApplication or the save becomes
                // UNEXPECTED_ERROR here. Only the exception message reaches the log.
                result = BO.Results.UNEXPECTED_ERROR;
            }

            return result;
        }

        /// <summary>
        /// Deletes a specified unit by its ID
        /// </summary>
        /// <param name="unitID">The Unit ID to delete.</param>
        /// <returns><see cref="BO.ResultInfo"/></returns>
        public BO.ResultInfo DeleteUnit(int unitID)
        {
            // The context is created here and released by the using block on every path, including
            // the return inside it.
            using (ObjectsEntities context = new ObjectsEntities(ConnectionString))
            {
                BO.ResultInfo result = null;
                try
                {
                    // DeleteUnit looks up the unit by ID only. The row is never removed from the
                    // table; it is only flagged.
                    var query = _getUnitQuery.Invoke(context, unitID);

                    // Mark unit as deleted
                    if (query.Any())
                    {
                        var entityToBeDeleted = query.First();
                        // This is a soft delete: Deleted and LastChange are set on the tracked
                        // entity and then saved, so the row stays in the table.
                        entityToBeDeleted.Deleted = true;
                        entityToBeDeleted.LastChange = DateTime.UtcNow;
                        context.UnitEntities.ApplyCurrentValues(entityToBeDeleted);
                        context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

                        result = BO.Results.SUCCESS;
                    }
                    else
                    {
                        logger.Error("DeleteUnit failed : Unit ID #{0} does not exist in the database.", unitID);
                        // A missing ID yields UNIT_ID_DOES_NOT_EXIST rather than an exception. A
                        // failure of the query or the save yields UNEXPECTED_ERROR in the catch
                        // below.
                        result = BO.Results.UNIT_ID_DOES_NOT_EXIST;
                    }

                }
                catch (Exception ex)
                {
                    logger.Error("DeleteUnit failed for unit #{0}: '{1}'.", unitID, ex.Message);
                    result = BO.Results.UNEXPECTED_ERROR;
                }

                return result;
            }
        }

        /// <summary>
        /// Gets a specified unit conversion by its Source Unit ID and Target Unit ID.
        /// </summary>
        /// <param name="sourceUnitID">The source unit ID.</param>
        /// <param name="targetUnitID">The target unit ID.</param>
        /// <returns>An <see cref="BOUnits.UnitConversion"/> class.</returns>
        public BOUnits.UnitConversion GetUnitConversion(int sourceUnitID, int targetUnitID)
        {
            using (ObjectsEntities context = new ObjectsEntities(ConnectionString))
            {
                // Returns null both when the source and target pair has no conversion and when the
                // lookup throws. Callers can tell these two cases apart only from the log.
                BOUnits.UnitConversion unitConversion = null;
                try
                {

                    // The pair of unit IDs is the lookup key. If several rows match, the first one
                    // is mapped.
                    var query = _getUnitConversionsBySourceAndTargetQuery.Invoke(context, sourceUnitID, targetUnitID);

                    if (query != null && query.Any())
                    {
                        unitConversion = Mapper.Map(query.First());
                    }
                    else
                    {
                        logger.Error("GetUnitConversion failed : Source Unit ID #{0} and Target Unit ID #{1} not exist in the database.", sourceUnitID, targetUnitID);
                        unitConversion = null;
                    }
                }
                catch (Exception ex)
                {
                    logger.Error("GetUnitConversion failed for Source Unit ID #{0} and Target Unit ID #{1}: '{2}'.", sourceUnitID, targetUnitID, ex.Message);
                    unitConversion = null;
                }

                return unitConversion;
            }
        }

        /// <summary>
        /// Creates or updates a specified unit conversion.
        /// </summary>
        /// <param name="daoContext"></param>
        /// <param name="sourceUnitID">The source unit ID.</param>
        /// <param name="uc">The unit conversion to create or update.</param>
        /// <returns><see cref="BO.ResultInfo"/></returns>
        public BO.ResultInfo SetUnitConversion(IDisposable daoContext, int sourceUnitID, BOUnits.UnitConversion uc)
        {
            ObjectsEntities context = null;
            BO.ResultInfo result = null;
            try
            {
                // As in SetUnit, the caller's context is cast and left open. The existing
                // conversion is found by sourceUnitID and uc.UnitID, which plays the role of the
                // target unit here and in the create branch.
                context = (ObjectsEntities)daoContext;
                // Try to find existing unit conversion in the database
                var query = _getUnitConversionsBySourceAndTargetQuery.Invoke(context, sourceUnitID, uc.UnitID);

                if (query != null && query.Any())
                {
                    // Update unitConversion
                    UnitConversionEntity entityToBeUpdated = query.First();
                    // An update changes only Factor, Offset and LastChange. The stored Name and
                    // both unit IDs stay as they were, even when uc carries a different name.
                    entityToBeUpdated.Factor = uc.Factor;
                    entityToBeUpdated.Offset = uc.Offset;
                    entityToBeUpdated.LastChange = DateTime.UtcNow;

                    context.UnitConversionEntities.ApplyCurrentValues(entityToBeUpdated);
                    context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

                    result = BO.Results.SUCCESS;
                }
                else
                {
                    // Both units are checked only before creating, and each check is a separate
                    // GetUnit call. A missing source is reported before the target is looked at,
                    // and either failure returns UNIT_ID_DOES_NOT_EXIST directly from inside the
                    // try.
                    if (GetUnit(sourceUnitID) == null)
                    {
                        logger.Error("SetUnitConversion : The given source unit with ID #{0} does not exist in the database.", sourceUnitID);
                        return BO.Results.UNIT_ID_DOES_NOT_EXIST;
                    }

                    if (GetUnit(uc.UnitID) == null)
                    {
                        logger.Error("SetUnitConversion : The given target unit with ID #{0} does not exist in the database.", uc.UnitID);
                        return BO.Results.UNIT_ID_DOES_NOT_EXIST;
                    }

                    // One timestamp feeds both CreationDate and LastChange, so a new conversion
                    // starts with the two values equal.
                    DateTime timeStamp = DateTime.UtcNow;
					UnitConversionEntity entityToBeCreated = context.UnitConversionEntities.CreateObject();
					entityToBeCreated.SourceUnitID = sourceUnitID;
					// A null or empty name is replaced by the two IDs joined with a dash. For
					// example, source 3 and target 7 give the name '3-7'.
					entityToBeCreated.Name = string.IsNullOrEmpty(uc.Name) ? sourceUnitID + "-" + uc.UnitID : uc.Name;
					entityToBeCreated.TargetUnitID = uc.UnitID;
					entityToBeCreated.Factor = uc.Factor;
					entityToBeCreated.Offset = uc.Offset;
                    // A freshly created object holds DateTime.MinValue unless CreateObject
                    // supplied a date, so this normally picks timeStamp.
                    entityToBeCreated.CreationDate = entityToBeCreated.CreationDate == DateTime.MinValue ? timeStamp : entityToBeCreated.CreationDate;
                    entityToBeCreated.LastChange = timeStamp;

                    context.UnitConversionEntities.AddObject(entityToBeCreated);
                    context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

                    // Creation reports plain SUCCESS, unlike SetUnit, so no new key is returned to
                    // the caller.
                    result = BO.Results.SUCCESS;
                }
            }
            catch (Exception ex)
            {
                logger.Error("SetUnitConversion failed for Source Unit ID #{0} and Target Unit ID #{1}: '{2}'.", sourceUnitID, uc.UnitID, ex.Message);
                result = BO.Results.UNEXPECTED_ERROR;
            }

            return result;
        }

        /// <summary>
        /// Deletes a specified unit conversion by its Source Unit ID and Target Unit ID.
        /// </summary>
        /// <param name="sourceUnitID">The source unit ID.</param>
        /// <param name="targetUnitID">The target unit ID.</param>
        /// <returns><see cref="BO.ResultInfo"/></returns>
        public BO.ResultInfo DeleteUnitConversion(int sourceUnitID, int targetUnitID)
        {
            // Check Units
            if (GetUnit(sourceUnitID) == null)
            {
                // Both unit checks run before the try, so they sit outside this method's catch. A
                // missing source unit is reported before the target unit is checked.
                logger.Error("RemoveUnitConversion : The given source unit with ID #{0} does not exist in the database.", sourceUnitID);
                return BO.Results.UNIT_ID_DOES_NOT_EXIST;
            }

            if (GetUnit(targetUnitID) == null)
            {
                logger.Error("RemoveUnitConversion : The given target unit with ID #{0} does not exist in the database.", targetUnitID);
                return BO.Results.UNIT_ID_DOES_NOT_EXIST;
            }

            ObjectsEntities context = null;
            try
            {
                // The context is created inside the try and disposed in the finally. The finally
                // still runs on the early returns below.
                context = new ObjectsEntities(ConnectionString);

                var query = _getUnitConversionsBySourceAndTargetQuery.Invoke(context, sourceUnitID, targetUnitID);

                if (query != null && query.Any())
                {
                    // Removes unitConversion from unit
                    context.UnitConversionEntities.DeleteObject(query.First());

                    // Unlike DeleteUnit, the row is removed with DeleteObject, and this save
                    // deletes it from the table rather than flagging it.
                    context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

                }
                else
                {
                    logger.Warn("RemoveUnitConversion: UnitConversion not found for Source Unit ID #{0} and Target Unit ID #{1}: '{2}'.", sourceUnitID, targetUnitID);
                    // An absent conversion returns NOT_FOUND even though both units exist.
                    return BO.Results.NOT_FOUND;
                }
                return BO.Results.SUCCESS;
            }
            catch (Exception ex)
            {
                logger.Error("RemoveUnitConversion failed for Source Unit ID #{0} and Target Unit ID #{1}: '{2}'.", sourceUnitID, targetUnitID, ex.Message);
                return BO.Results.UNEXPECTED_ERROR;
            }
            finally
            {
                if (context != null)
                    context.Dispose();
            }

        }
        #endregion Units

        #region Localization

        /// <summary>
        /// Gets all existing languages
        /// </summary>
        /// <returns>A <see cref="BOLocalization.Language"/> array</returns>
        public BOLocalization.Language[] GetLanguages()
        {
            // GetLanguages never returns null. When there are no rows, or the query fails, the
            // return statement substitutes an empty array.
            BOLocalization.Language[] result = null;
            ObjectsEntities context = null;
            try
            {
                context = new ObjectsEntities(ConnectionString);

                // Try to find existing languages in the database
                var query = _getLanguagesQuery.Invoke(context, null);

                // The same compiled query serves GetLanguage. Here null fills the language id
                // argument, where GetLanguage passes a concrete id.
                if (query.Any())
                {
                    BOLocalization.Language[] languages = Mapper.Map(query);
                    result = languages;
                }
                else
                {
                    logger.Warn("GetLanguages : No language found");
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetLanguages failed : '{0}'.", ex.Message);
                result = null;
            }
            finally
            {
                if (context != null)
                    context.Dispose();
            }

            return result != null ? result : new BOLocalization.Language[] { };
        }

        /// <summary>
        /// Retrieves the BO.Localization.Language.
        /// </summary>
        /// <param name="languageid"></param>
        /// <returns>A <see cref="BOLocalization.Language"/></returns>
        public BOLocalization.Language GetLanguage(int languageid)
        {
            // Unlike GetLanguages, a missing language or a failure returns null here.
            BOLocalization.Language result = null;
            ObjectsEntities context = null;
            try
            {
                context = new ObjectsEntities(ConnectionString);

                // Try to find existing languages in the database
                var query = _getLanguagesQuery.Invoke(context, languageid);

                if (query.Any())
                {
                    result = Mapper.Map(query.First());
                }
                else
                {
                    logger.Warn("GetLanguage : No language found");
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetLanguage failed : '{0}'.", ex.Message);
                result = null;
            }
            finally
            {
                if (context != null)
                    context.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Creates or updates a specified Language.
        /// </summary>
        /// <param name="daoContext"></param>
        /// <param name="language">The language to create or update.</param>
        /// <returns><see cref="BO.ResultInfo"/></returns>
        public BO.ResultInfo SetLanguage(IDisposable daoContext, BOLocalization.Language language)
        {
            BO.ResultInfo result = null;
            ObjectsEntities context = null;
            try
            {
                // Both lookups are prepared against the caller's context before the ISO codes are
                // validated. They are consulted only on the branches that call Any or First on
                // them.
                context = (ObjectsEntities)daoContext;
                // Try to find existing languages in the database
                var querybyId = _getLanguagesQuery.Invoke(context, language.ID);

                // Try to find existing language with the same name in the database
                var querybyName = _getLanguageByNameQuery.Invoke(context, language.Name);

                // ISO 639-1 codes have two letters and ISO 639-2 codes have three, so longer
                // values stop here before any write. A null code throws on Length and ends in the
                // catch.
                if (language.Iso_639_1.Length > 2 || language.Iso_639_2.Length > 3)
                {
                    logger.Error("SetLanguage could not be executed for language '{0}': '{1}'.",
                        language.Name + " (ID=" + language.ID + ",Iso_639_1=" + language.Iso_639_1 + ",Iso_639_2=" + language.Iso_639_2 + ")",
                        "Iso name is too long");
                    result = BO.Results.SUCCESS;
                }
                else
                    if (language.ID != -1 && querybyId.Any())
                    {
                        // Update language
                        LanguageEntity entityToBeUpdated = Mapper.Map(querybyId.First(), language);
                        // An update needs an ID other than -1 that exists in the database. The
                        // name lookup is not consulted on this path.
                        context.LanguageEntities.ApplyCurrentValues(entityToBeUpdated);
                        context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

                        result = BO.Results.SUCCESS;
                    }
                    else if (!querybyName.Any())
                    {
                        // Create new language object in database
                        LanguageEntity entityToBeCreated = Mapper.Map(context.LanguageEntities.CreateObject(), language);
                        // Creation happens only when no language has the same name. For example, a
                        // new 'French' with ID -1 is inserted only if no 'French' row exists;
                        // otherwise the call reaches the final branch and returns SUCCESS without
                        // a new key.
                        context.LanguageEntities.AddObject(entityToBeCreated);
                        context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

                        // The new key is read from the entity after the save, as in SetUnit.
                        result = BO.ResultInfo.SuccessfulCreateResultInfo(entityToBeCreated.ID);
                    }
                    else
                    {
                        // The language already exists
                        result = BO.Results.SUCCESS;
                    }

            }
            catch (Exception ex)
            {
                // This null check only affects which log line is written. A null language has
                // already thrown on its first use inside the try.
                if (language != null)
                {
                    logger.Error("SetLanguage failed for language '{0}': '{1}'.",
                        language.Name + " (" + language.ID + ")",
                        ex.Message);
                }
                else
                {
                    logger.Error("SetLanguage failed for language 'null': '{0}'.",
                        ex.Message);
                }
                result = BO.Results.UNEXPECTED_ERROR;
            }

            return result;
        }

        /// <summary>
        /// Retrieves the BO.Localization.TextLocalization.
        /// </summary>
        /// <returns>A BO.Localization.TextLocalization[].</returns>
        public BOLocalization.TextLocalization[] GetTextLocalizations()
        {
            // Returns every text localization that the compiled query yields. When there are none,
            // or the query fails, it returns an empty array, never null.
            ObjectsEntities context = null;
            BOLocalization.TextLocalization[] result = null;
            try
            {
                context = new ObjectsEntities(ConnectionString);

                // Try to find existing texts in the database
                var query = _getTextLocalizationsQuery.Invoke(context);

                if (query.Any())
                {
                    result = Mapper.Map(query);
                }
                else
                {
                    logger.Warn("GetTextLocalizations : No language found");
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetTextLocalizations failed : '{0}'.", ex.Message);
            }
            finally
            {
                if (context != null)
                    context.Dispose();
            }

            return result != null ? result : new BOLocalization.TextLocalization[] { };
        }

        /// <summary>
        /// Gets all textLocalizations for a given textkey
        /// </summary>
        /// <param name="textKey">The text key.</param>
        /// <returns>A list of <see cref="BOLocalization.TextLocalization"/></returns>
        public BOLocalization.TextLocalization[] GetTextLocalizations(string textKey)
        {
            ObjectsEntities context = null;
            BOLocalization.TextLocalization[] result = null;
            try
            {
                // For a null or empty key, the code falls back to the parameterless overload,
                // which opens its own context. The context created here is then unused.
                context = new ObjectsEntities(ConnectionString);

                IQueryable<TextLocalizationEntity> query = null;

                // If text key is null, it means all system texts
                if (textKey == null || textKey.Length < 1)
                {
                    result = GetTextLocalizations();
                }
                else
                {
                    query = _getTextLocalizationsByTextKeyQuery.Invoke(context, textKey);

                    if (query.Any())
                    {
                        result = Mapper.Map(query);
                    }
                    else
                    {
                        logger.Warn("GetTextLocalizations : No text localization found");
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetTextLocalizations failed : '{0}'.", ex.Message);
                result = null;
            }
            finally
            {
                if (context != null)
                    context.Dispose();
            }

            // Unlike the parameterless overload, no match or a failure returns null here. The
            // empty-key path inherits that overload's empty array instead.
            return result;
        }

        /// <summary>
        /// Gets a BO.Localization.TextLocalization by its textkey and languageID.
        /// </summary>
        /// <returns>A <see cref="BOLocalization.TextLocalization"/>.</returns>
        public BOLocalization.TextLocalization GetTextLocalization(string textKey, int languageID)
        {
            // There are three outcomes. A null or empty key, or a failure, gives null. A matching
            // key and language gives the stored translation. No match gives a newly built object.
            ObjectsEntities context = null;
            BOLocalization.TextLocalization result = null;
            try
            {
                context = new ObjectsEntities(ConnectionString);

                IQueryable<TextLocalizationEntity> query = null;

                // Try to find existing texts in the database
                if (textKey == null || textKey.Length < 1)
                {
                    logger.Error("GetTextLocalization failed : 'textKey' parameter may not be null.");
                    result = null;
                }
                else
                {
                    query = _getTextLocalizationQuery.Invoke(context, textKey, languageID);

                    if ((query != null) && query.Any())
                    {
                        // If more than one row matches the key and language, the first one is
                        // taken.
                        result = Mapper.Map(query.First());
                    }
                    else
                    {
                        logger.Warn("GetTextLocalizations : No text localization found for " + textKey + " in language " + languageID);
                        // The missing case is built from the key, the language ID and the key
                        // again. Callers therefore get an object for any non-empty key when the
                        // query succeeds, even before a translation is stored.
                        result = new BOLocalization.TextLocalization(textKey, languageID, textKey);
                    }
                }

            }
            catch (Exception ex)
            {
                logger.Error("GetTextLocalization failed : '{0}'.", ex.Message);
                result = null;
            }
            finally
            {
                if (context != null)
                    context.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Creates or updates a specified textLocalization
        /// </summary>
        /// <param name="daoContext"></param>
        /// <param name="textLocalization">The text localization to update or create.</param>
        /// <returns><see cref="BO.ResultInfo"/></returns>
        public BO.ResultInfo SetTextLocalization(IDisposable daoContext, BOLocalization.TextLocalization textLocalization)
        {
            BO.ResultInfo result = null;
            ObjectsEntities context = null;
            try
            {
                // Records are matched by the pair TextKey and LanguageID, not by ID. The ID on the
                // caller's object plays no part in choosing between update and insert.
                context = (ObjectsEntities)daoContext;
                // Try to find existing text localization in the database
                var query = _getTextLocalizationQuery.Invoke(context, textLocalization.TextKey, textLocalization.LanguageID);

                if (query.Any())
                {
                    // Update text localization
                    TextLocalizationEntity entityToBeUpdated = Mapper.Map(query.First(), textLocalization);
                    // Mapper writes the caller's values onto the tracked entity before
                    // ApplyCurrentValues and the save.
                    context.TextLocalizationEntities.ApplyCurrentValues(entityToBeUpdated);
                    context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

                    result = BO.Results.SUCCESS;
                }
                else
                {
                    // Create new text localization object in database
                    textLocalization.ID = 0;
                    // The caller's ID was set to 0 just above, which changes the caller's object,
                    // before it is mapped onto the new entity.
                    TextLocalizationEntity entityToBeCreated = Mapper.Map(context.TextLocalizationEntities.CreateObject(), textLocalization);
                    context.TextLocalizationEntities.AddObject(entityToBeCreated);
                    context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

                    // The new key is read after the save and returned through the create result.
                    result = BO.ResultInfo.SuccessfulCreateResultInfo(entityToBeCreated.ID);
                }
            }
            catch (Exception ex)
            {
                // This null check only selects the log line. A null argument has already thrown at
                // the first lookup.
                if (textLocalization != null)
                {
                    logger.Error("SetTextLocalization failed '{0}': '{1}'.", textLocalization.TextKey + "-" + textLocalization.LanguageID, ex.Message);
                }
                else
                {
                    logger.Error("SetTextLocalization failed for object 'null': '{0}'.", ex.Message);
                }
                result = BO.Results.UNEXPECTED_ERROR;
            }

            return result;
        }

        /// <summary>
        /// Deletes a specified TextLocalization by its textLocalizationID.
        /// </summary>
        /// <param name="textLocalizationID"></param>
        /// <returns><see cref="BO.ResultInfo"/></returns>
        public BO.ResultInfo DeleteTextLocalization(int textLocalizationID)
        {
            ObjectsEntities context = null;
            BO.ResultInfo result = null;
            try
            {
                // Opens its own context. The finally disposes it whether the row is found,
                // missing, or the save fails.
                context = new ObjectsEntities(ConnectionString);

                // Try to find existing texts in the database
                var query1 = _getTextLocalizationByIDQuery.Invoke(context, textLocalizationID);

                if (query1.Any())
                {
                    // Mark text localization as deleted
                    var entityToBeUpdated = query1.First();
                    // This is a soft delete: the row stays in the table with Deleted set and a new
                    // LastChange.
                    entityToBeUpdated.Deleted = true;
                    entityToBeUpdated.LastChange = DateTime.UtcNow;

                    context.TextLocalizationEntities.ApplyCurrentValues(entityToBeUpdated);
                    context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

                    result = BO.Results.SUCCESS;
                }
                else
                {
                    logger.Error("DeleteTextLocalization failed : no text localization for id '{0}'.",textLocalizationID);
                    // A missing ID gives TEXT_LOCALIZATION_DOES_NOT_EXIST rather than an
                    // exception.
                    result = BO.Results.TEXT_LOCALIZATION_DOES_NOT_EXIST;
                }
            }
            catch (Exception ex)
            {
                logger.Error("DeleteTextLocalization failed for text localization for id '{0}': '{1}'.", textLocalizationID, ex.Message);
                result = BO.Results.UNEXPECTED_ERROR;
            }
            finally
            {
                if (context != null)
                    context.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Retrieves the BO.Localization.ObjectLocalization.
        /// </summary>
        /// <returns>A BO.Localization.ObjectLocalization[].</returns>
        public BOLocalization.ObjectLocalization[] GetObjectLocalizations()
        {
            ObjectsEntities context = null;
            BOLocalization.ObjectLocalization[] result = null;
            try
            {
                // Like GetLanguages, this returns an empty array, never null, when there are no
                // rows or the query fails.
                context = new ObjectsEntities(ConnectionString);

                // Try to find existing object localizations in the database
                var query = _getAllObjectLocalizationsQuery.Invoke(context);

                if (query.Any())
                {
                    // ToArray feeds the result array directly with no Mapper step, so the query's
                    // elements are already ObjectLocalization business objects.
                    result = query.ToArray();
                }
                else
                {
                    logger.Warn("GetObjectLocalizations : No object localization found");
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetObjectLocalizations failed : '{0}'.", ex.Message);
                result = null;
            }
            finally
            {
                if (context != null)
                    context.Dispose();
            }
            return result != null ? result : new BOLocalization.ObjectLocalization[] { };
        }

        /// <summary>
        /// Retrieves the BO.Localization.ObjectLocalization.
        /// </summary>
        /// <param name="entityId">The entity id.</param>
        /// <returns>A <see cref="BOLocalization.ObjectLocalization"/>.</returns>
        public BOLocalization.ObjectLocalization GetObjectLocalization(int entityId)
        {
            ObjectsEntities context = null;
            BOLocalization.ObjectLocalization result = null;
            try
            {
                context = new ObjectsEntities(ConnectionString);

                // Try to find existing object localization in the database
                var query = _getObjectLocalizationQuery.Invoke(context, entityId);

                // Exactly one match is required. Zero rows and two or more rows both log a warning
                // and return null.
                if (query.Count() == 1)
                {
                    result = Mapper.Map(query.First());
                }
                else
                {
                    logger.Warn("GetObjectLocalization : No object localization found for id " + entityId);
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetObjectLocalization failed : '{0}'.", ex.Message);
                result = null;
            }
            finally
            {
                if (context != null)
                    context.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Retrieves the BO.Localization.ObjectLocalization.
        /// </summary>
        /// <returns>A <see cref="BOLocalization.ObjectLocalization"/>.</returns>
        public BOLocalization.ObjectLocalization GetObjectLocalization(int systemtypeid, int objectid, int propertydefinitionid, int languageid, int index)
        {
            ObjectsEntities context = null;
            BOLocalization.ObjectLocalization result = null;
            try
            {
                // This overload owns its context: it opens one, hands it to the six-argument
                // overload, and disposes it in the finally. That overload has no catch of its own,
                // so its exceptions are logged here and turn into null.
                context = new ObjectsEntities(ConnectionString);

                result = GetObjectLocalization(systemtypeid, objectid, propertydefinitionid, languageid, index, context);
            }
            catch (Exception ex)
            {
                logger.Error("GetObjectLocalization failed : '{0}'.", ex.Message);
                result = null;
            }
            finally
            {
                if (context != null)
                    context.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Gets a specified ObjectLocalization.
        /// </summary>
        /// <returns>The <see cref="BOLocalization.ObjectLocalization"/>.</returns>
        public BOLocalization.ObjectLocalization GetObjectLocalization(
                       int systemtypeid,
                       int objectid,
                       int propertydefinitionid,
                       int languageid,
                       int index,
                       IDisposable context)
        {
            // A languageid of -1 returns null without running a query. The context is converted
            // with as and is not disposed here; its lifetime stays with the caller.
            if (languageid != -1)
            {
                var query = _getObjectLocalizationsWithLanguageQuery.Invoke(context as ObjectsEntities, systemtypeid, objectid, propertydefinitionid, languageid, index);
                // Exactly one match is required. Zero matches or several matches give null.
                if (query.Count() == 1)
                {
                    return Mapper.Map(query.First());
                }
            }

            return null;
        }

        /// <summary>
        /// Creates or updates a specified Localization.
        /// </summary>
        /// <param name="daoContext"></param>
        /// <param name="objectLocalization">The localization to create or update.</param>
        /// <returns><see cref="BO.ResultInfo"/></returns>
        public BO.ResultInfo SetObjectLocalization(IDisposable daoContext, BOLocalization.ObjectLocalization objectLocalization)
        {
            BO.ResultInfo result = null;
            ObjectsEntities context = null;
            try
            {
                // SystemTypeID, ObjectID, PropertyDefinitionID, LanguageID and Index together form
                // the lookup key. The caller's context is used and left open.
                context = (ObjectsEntities)daoContext;

                var query = _getObjectLocalizationsWithLanguageQuery.Invoke(context, objectLocalization.SystemTypeID, objectLocalization.ObjectID, objectLocalization.PropertyDefinitionID, objectLocalization.LanguageID, objectLocalization.Index);
                // Only a single match is updated. Zero matches, and also two or more, fall through
                // to the insert branch and add another row.
                if (query.Count() == 1)
                {
                    // Update object localization
                    ObjectLocalizationEntity entityToBeUpdated = query.First();
                    // The update changes Name and LastChange only, so the five key values stay as
                    // stored.
                    entityToBeUpdated.Name = objectLocalization.Name;
                    entityToBeUpdated.LastChange = DateTime.UtcNow;
                    context.ObjectLocalizationEntities.ApplyCurrentValues(entityToBeUpdated);

                    result = BO.Results.SUCCESS;
                }
                else
                {
                    ObjectLocalizationEntity entityToBeCreated = Mapper.Map(context.ObjectLocalizationEntities.CreateObject(), objectLocalization);
                    context.ObjectLocalizationEntities.AddObject(entityToBeCreated);
                    context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

                    // The key of the new row is read after the save and returned in the create
                    // result.
                    result = BO.ResultInfo.SuccessfulCreateResultInfo(entityToBeCreated.ID);
                }

                // This shared save commits the update branch, whose changes were only applied
                // above. After an insert it runs a second time on a context whose changes were
                // already accepted.
                context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

            }
            catch (Exception ex)
            {
                if (objectLocalization != null)
                {
                    logger.Error("SetObjectLocalization failed systemtypeid #{0} objecttypeid #{1} propertydefinitionid #{2} index #{3} languageid #{4} name '{5}': '{6}'.",
                        objectLocalization.SystemTypeID, objectLocalization.ObjectID, objectLocalization.PropertyDefinitionID, objectLocalization.Index, objectLocalization.LanguageID, objectLocalization.Name, ex.Message);
                }
                else
                {
                    logger.Error("SetObjectLocalization failed for object 'null': '{0}'.", ex.Message);
                }
                result = BO.Results.UNEXPECTED_ERROR;
            }

            return result;
        }

        /// <summary>
        /// Deletes a specified ObjectLocalization.
        /// </summary>
        /// <param name="objectLocalizationId">The id of the object localization to delete.</param>
        public BO.ResultInfo DeleteObjectLocalization(int objectLocalizationId)
        {
            BO.ResultInfo result = null;
            ObjectsEntities context = null;
            try
            {
                context = new ObjectsEntities(ConnectionString);
                // Uses the same ID query as GetObjectLocalization(int), but here the first of any
                // matches is accepted, whereas that method requires exactly one.
                var query = _getObjectLocalizationQuery.Invoke(context, objectLocalizationId);

                // Mark object localization as deleted
                if (query != null && query.Any())
                {
                    var entityToBeDeleted = query.First();
                    // This is a soft delete: Deleted and LastChange are set and saved, and the row
                    // stays in the table.
                    entityToBeDeleted.Deleted = true;
                    entityToBeDeleted.LastChange = DateTime.UtcNow;
                    context.ObjectLocalizationEntities.ApplyCurrentValues(entityToBeDeleted);
                    context.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

                    result = BO.Results.SUCCESS;
                }
                else
                {
                    logger.Error("DeleteObjectLocalization failed : Object Localization #{0} does not exist in the database.", objectLocalizationId);
                    // A missing ID gives OBJECT_LOCALIZATION_DOES_NOT_EXIST, while query or save
                    // failures give UNEXPECTED_ERROR.
                    result = BO.Results.OBJECT_LOCALIZATION_DOES_NOT_EXIST;
                }

            }
            catch (Exception ex)
            {
                logger.Error("DeleteObjectLocalization failed objectLocalizationId #{0} : '{1}'.", objectLocalizationId, ex.Message);
                result = BO.Results.UNEXPECTED_ERROR;
            }
            finally
            {
                if (context != null)
                    context.Dispose();
            }
            return result;
        }
        #endregion

        #region SystemTypes

        /// <summary>
        /// Gets the system types.
        /// </summary>
        /// <returns>An array of <see cref="BOSystemTypes.SystemType"/> objects.</returns>
        public BOSystemTypes.SystemType[] GetSystemTypes()
        {
            ObjectsEntities context = null;
            BOSystemTypes.SystemType[] result = null;

            try
            {
                context = new ObjectsEntities(ConnectionString);

                // Try to find existing system types in the database
                var query = _getSystemTypesQuery.Invoke(context);

                if (query.Any())
                {
                    BOSystemTypes.SystemType[] systemTypes = Mapper.Map(query);
                    result = systemTypes;
                }
                else
                {
                    logger.Warn("GetSystemTypes : No system type found");
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetSystemTypes failed : '{0}'.", ex.Message);
                result = null;
            }
            finally
            {
                if (context != null)
                    context.Dispose();
            }
            // Unlike GetLanguages, no rows or a failure return null rather than an empty array.
            return result;

        }

        /// <summary>
        /// Gets a specified system type.
        /// </summary>
        /// <param name="systemTypeId">The system type id.</param>
        /// <returns>A <see cref="BOSystemTypes.SystemType"/> object.</returns>
        public BOSystemTypes.SystemType GetSystemType(int systemTypeId)
        {
            ObjectsEntities context = null;

            BOSystemTypes.SystemType result = null;
            try
            {
                context = new ObjectsEntities(ConnectionString);

                // Try to find existing system type in the database
                var query = _getSystemTypeQuery.Invoke(context, systemTypeId);

                // If several rows match, the first one is mapped. An absent system type or a
                // failure returns null.
                if (query.Any())
                {
                    result = Mapper.Map(query.First());
                }
                else
                {
                    logger.Warn("GetSystemType : No system type found");
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetSystemType failed : '{0}'.", ex.Message);
                result = null;
            }
            finally
            {
                if (context != null)
                    context.Dispose();
            }

            return result;
        }

        #endregion

    } // end class
} // end namespace
