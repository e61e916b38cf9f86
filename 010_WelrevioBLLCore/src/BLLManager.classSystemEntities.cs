/*
 * Brings the database up to the running service's version by creating the system entities it
 * needs, then imports template archives. The method reads the service target from configuration
 * and compares the stored database version with the service version. Only when the database is
 * older does it run a chain of creation steps inside one transaction scope, each passing a
 * ResultInfo to the next. The new version is stamped and the scope completed only if the last
 * result succeeds. Template zips are imported on every call, and logging stays suppressed for the
 * whole run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Transactions;
using Welrevio.BO;
using Welrevio.BO.Dashboards;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.Security;
using Welrevio.BO.Security.Maestro;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Util;
using Welrevio.BLLArchive;
using Welrevio.DAL;
using Welrevio.BO.Applications;
using System.Globalization;
using Welrevio.BO.Localization;
using Ionic.Zip;
using NLog;
using System.IO;
using System.Runtime.Caching;
using System.Security;
using Welrevio.BLLEventLog;
using TimeZone = Welrevio.BO.Localization.TimeZone;

namespace Welrevio.BLLCore
{
    /// <summary>
    /// Logical Layer for administration purpose; singleton class
    /// </summary>
    public sealed partial class BLLManager
    {
        #region business methods

        /// <summary>
        /// Create system entities
        /// </summary>
        /// <param name="userGUID"></param>
        /// <param name="createTasks">Create tasks from method infos passed and static Task Group enumerations</param>
        /// <param name="methodInfos">array of methods to created as task</param>
        public void CreateSystemEntities(Guid userGUID, bool createTasks, MethodInfo[] methodInfos)
        {
            LOGGER.Debug("CreateSystemEntities start...");
            // Paired with EnableLogging in the outer finally, so logging is restored even when a
            // step throws.
            LOGGER.Factory.DisableLogging();
            try
            {

            ResultInfo ri = null;
            String target = ConfigManager.GetConfigValue("ServiceTarget", "All", false);
            SystemTypeTarget targetU = SystemTypeTarget.All;

            // Matching is case-insensitive through ToUpper: "cm" gives CM, "Maestro" gives
            // Maestro, and any other value, including the default "All", gives All.
            switch (target.ToUpper())
            {
                case "CM":
                    targetU = SystemTypeTarget.CM;
                    break;
                case "MAESTRO":
                    targetU = SystemTypeTarget.Maestro;
                    break;
                default:
                    targetU = SystemTypeTarget.All;
                    break;
            }

            Version coreVersion = new Version(version);
            String dbVersion = null;

            try
            {
                dbVersion = GetCurrentDBVersion();
            }
            catch (Exception e1)
            {
                LOGGER.ErrorException("Could not get DB version: " + e1.Message, e1);
            }

            LOGGER.Debug("CreateSystemEntities: db version =" + dbVersion);
            Version currentDBVersion = new Version(String.IsNullOrEmpty(dbVersion) ? "0.0.0.0" : dbVersion);
            LOGGER.Debug("CreateSystemEntities: checking version: db=" + currentDBVersion + ", svc= " + coreVersion);

            versionChanged = currentDBVersion.CompareTo(coreVersion) < 0; // db < service

            if (versionChanged)
            {
                LOGGER.Debug("CreateSystemEntities: update from version: " + currentDBVersion + " to " + coreVersion);

                TransactionScope ts = null;
                IDisposable idc = null;

                ri = Results.SUCCESS;
                try
                {
                    // The DAO context is opened before the scope, and every creation step receives
                    // it; the scope is RequiresNew with a 15-minute timeout.
                    idc = ObjectDAO.GetDaoContext();
                    ts = new TransactionScope(TransactionScopeOption.RequiresNew, TimeSpan.FromMinutes(15));

                    // Each property and type ID enumeration is checked for duplicate values, since
                    // these values identify system definitions.
                    ResultInfo ri1 = CheckEnumValuesUnicity(typeof(CommonSystemPropertyDefinitionsID));
                    ResultInfo ri2 = CheckEnumValuesUnicity(typeof(SamplingSystemPropertyDefinitionsID));
                    ResultInfo ri3 = CheckEnumValuesUnicity(typeof(SecuritySystemPropertyDefinitionsID));
                    ResultInfo ri4 = CheckEnumValuesUnicity(typeof(ContactSystemPropertyDefinitionsID));
                    ResultInfo ri5 = CheckEnumValuesUnicity(typeof(DataTreatmentSystemPropertyDefinitionsID));
                    ResultInfo ri6 = CheckEnumValuesUnicity(typeof(AlarmSystemPropertyDefinitionsID));
                    ResultInfo ri7 = CheckEnumValuesUnicity(typeof(BillingSystemPropertyDefinitionsID));
                    ResultInfo ri8 = CheckEnumValuesUnicity(typeof(GridPropertyDefinitionsID));
                    ResultInfo ri9 = CheckEnumValuesUnicity(typeof(ActionPropertyDefinitionsID));
                    ResultInfo ri10 = CheckEnumValuesUnicity(typeof(StylePropertyDefinitionsID));
                    ResultInfo ri11 = CheckEnumValuesUnicity(typeof(ToolbarPropertyDefinitionsID));
                    ResultInfo ri12 = CheckEnumValuesUnicity(typeof(AlarmEnginePropertyDefinitionsID));
                    ResultInfo ri13 = CheckEnumValuesUnicity(typeof(CMSystemPropertyDefinitionsID));
                    ResultInfo ri14 = CheckEnumValuesUnicity(typeof(WFSystemPropertyDefinitionsID));
                    ResultInfo ri15 = CheckEnumValuesUnicity(typeof(AppEventSummaryID));
                    ResultInfo ri16 = CheckEnumValuesUnicity(typeof(CommonSystemTypesID));

                    bool check = ri1.IsSuccessful && ri2.IsSuccessful && ri3.IsSuccessful && ri4.IsSuccessful &&
                        ri5.IsSuccessful && ri6.IsSuccessful && ri7.IsSuccessful && ri8.IsSuccessful && ri9.IsSuccessful
                        && ri10.IsSuccessful && ri11.IsSuccessful && ri12.IsSuccessful && ri13.IsSuccessful && ri16.IsSuccessful
                        && ri14.IsSuccessful && ri15.IsSuccessful;

                    // One duplicate in any enumeration aborts the run; all sixteen messages are
                    // concatenated so a single log entry shows every offending enumeration.
                    if (!check) 
                    {
                        String message = "Values duplicated in property enumeration:" + ri1.Message + ri2.Message + ri3.Message + ri4.Message + ri5.Message + ri6.Message + ri7.Message
                            + ri8.Message + ri9.Message + ri10.Message + ri11.Message + ri12.Message + ri13.Message + ri14.Message + ri15.Message + ri16.Message;
                        LOGGER.ErrorException(message, new Exception(message));
                        throw new Exception(message);
                    }

                    ri = CreateSystemTypes(idc, targetU);

                    // Throwing here sends control to the catch below, which rethrows, so the scope
                    // is disposed without Complete.
                    if (!ri.IsSuccessful) { LOGGER.Error(ri.Message); throw new System.ApplicationException("System types cannot be created:" + ri.Message); }

                    // Currencies are skipped for a CM-only target, so the DIS_Fee unit is set only
                    // for Maestro or All.
                    if (targetU != SystemTypeTarget.CM)
                    {
                        //  To be completed by the administrator
                        ri = CreateCurrencies(idc);

                        if (ri.IsSuccessful)
                        {
                            // set currency in contact properties definition
                            PropertyDefinition pd = ObjectDAO.GetPropertyDefinitionByName(idc, ContactSystemPropertyDefinitionsID.DIS_Fee.ToString());
                            // The ID of the currency just created becomes the fee property's unit;
                            // ri is then replaced by the update result.
                            pd.UnitID = ri.ObjectID;
                            ri = ObjectDAO.UpdatePropertyDefinition(idc, pd);
                        }
                    }



                    //  Languages [automatically create]
                    System.Globalization.CultureInfo[] cinfo = System.Globalization.CultureInfo.GetCultures(CultureTypes.AllCultures);

                    // Cultures whose two-letter ISO property is not exactly two characters are
                    // skipped; regional cultures that share a language, such as en-US and en-GB,
                    // each reach SetLanguage with the same ISO codes.
                    foreach (CultureInfo item in (from e in cinfo where e.TwoLetterISOLanguageName.Length == 2 select e))
                    {
                        // Only English is marked available; every other language is stored but
                        // left unavailable.
                        Language language = new Language { Name = item.EnglishName, Iso_639_1 = item.TwoLetterISOLanguageName, Iso_639_2 = item.ThreeLetterISOLanguageName, Available = item.TwoLetterISOLanguageName == "en" };

                        ri = ObjectDAO.SetLanguage(idc, language);

                        if (ri.IsFailure) throw new System.ApplicationException("Language " + language.Name + " cannot be set:" + ri.Message);
                    }

                    LOGGER.Debug("Creation of languages: (ri=" + ri.ResultCode + ", message=" + ri.Message + ")");

                    // The English language entity's ID is used as the language of the super user
                    // lookup and creation below.
                    int languageId = Get(-1, -1, CommonSystemTypesID.Language, -2, CultureInfo.GetCultureInfo("en").EnglishName).ID;

                    EntityBase user = Get(-1, languageId, CommonSystemTypesID.User, -2, "SuperUser_3C0CCFE9-844D-4D8C-81CE-CB22FAFDAFDD");

                    // Lookup before create keeps reruns from adding a second super user; the
                    // caller's userGUID is bound to it only on first creation.
                    if (user == null)
                    {
                        UserMaestro u = new UserMaestro { ApplicationID = null, LanguageID = languageId, Name = "SuperUser_3C0CCFE9-844D-4D8C-81CE-CB22FAFDAFDD", SuperUser = true, UserGUID = userGUID };
                        ri = Add(idc, u);

                        LOGGER.Debug("Creation of SuperUser: (ri=" + ri.ResultCode + ", message=" + ri.Message + ")");

                        if (ri.IsFailure) throw new System.ApplicationException("SuperUser cannot be created:" + ri.Message);
                    }

                    EntityBase oGroupMaestroSWA = GetManager().Get(-1, -1, CommonSystemTypesID.ObjectGroup, -2, "System Wide Access");

                    // Same lookup-then-create pattern, so an existing System Wide Access group is
                    // left untouched.
                    if (oGroupMaestroSWA == null)
                    {
                        ObjectGroup oGroupMaestro = new ObjectGroup { ApplicationID = null, Description = "System Wide Access Group", Name = "System Wide Access" };
                        ri = Add(idc, oGroupMaestro);

                        LOGGER.Debug("Creation of System Wide Access Group: (ri=" + ri.ResultCode + ", message=" + ri.Message + ")");

                        if (ri.IsFailure) throw new System.ApplicationException("System Wide Access Group cannot be created:" + ri.Message);
                    }



                    ri = CreateTimeZones();
                    // Stays -1 when time zone creation fails or no stored zone has the UTC
                    // identifier as its standard name.
                    Int32 timeZoneWith0Offset = -1;

                    if (ri.IsSuccessful)
                    {
                        TimeZone[] atz = GetTimeZones();
                        const int b = 2000;

                        CreateTimeZoneBias(atz, b);

                        // The Contains check comes first because Single throws when nothing
                        // matches; Single still throws if two zones share that name.
                        if (atz != null && atz.Select(e => e.StandardName).Contains(TimeZoneInfo.Utc.Id))
                        {
                            timeZoneWith0Offset = (atz.Single<TimeZone>(e => e.StandardName == TimeZoneInfo.Utc.Id)).ID;
                        }
                    }

                    if (targetU != SystemTypeTarget.CM)
                    {
                        Application app0 = GetApplication(1);

                        // An Admin application is created with ID 0 when application 1 is missing
                        // or has a non-positive ID, and it uses the UTC zone ID, or -1, found
                        // above.
                        if (app0 == null || app0.ID <= 0)
                        {
                            Application app = new Application { ID = 0, Name = "Admin", TimezoneID = timeZoneWith0Offset };
                            ri = ObjectDAO.SetApplication(idc, app);

                            LOGGER.Debug("Creation of Admin Application: (ri=" + ri.ResultCode + ", message=" + ri.Message + ")");
                        }


                        // This overwrites the result of the Admin application step, so only task
                        // group creation decides whether tasks are built.
                        ri = CreateTaskGroups(idc, typeof(TaskGroupEnumeration));

                        if (ri.IsSuccessful && createTasks)
                        {

                            List<Task> ltasks = new List<Task>();

                            // Existing Task instances are loaded and cast into business objects so
                            // that both task creators receive the tasks already stored.
                            ObjectInstance[] atasks = ObjectDAO.GetObjectInstances(idc, (int)CommonSystemTypesID.Task, null, null, null, null, true);


                            foreach (ObjectInstance st in atasks)
                            {
                                 Task gtask = new Task();
                                 CastObjectInstanceToBusinessClass<Task>(idc, st, ref gtask);
                                 ltasks.Add(gtask);
                            }

                            // Tasks from common system types are created first, and method-based
                            // tasks only if that succeeds.
                            ri = CreateTasksFromCommonSystemTypes(idc, ltasks);

                            if (ri.IsSuccessful)
                            {
                                ri = CreateTasks(idc, methodInfos, ltasks);
                            }
                        }

                        // Each later step runs only while ri is still successful, so the first
                        // failure skips icons, dashboards and the version stamp.
                        if (ri.IsSuccessful)
                            ri = CreateIcons(idc);

                        if (ri.IsSuccessful)
                        {
                            ri = CreateDashboardEntities(idc, userGUID);
                        }

                    }

                    // For a CM-only target, ri here is still the CreateTimeZones result, so time
                    // zone creation alone decides the commit.
                    if (ri.IsSuccessful)
                    {
                        // The version is stamped only on success, so a failed run leaves it
                        // unchanged and the next call retries the whole block.
                        SetCurrentDBVersion(version);
                        ts.Complete();
                    }
                }
                catch (Exception e1)
                {
                    LOGGER.ErrorException("Error unexpected: " + e1.Message, e1);
                    throw;
                }
                finally
                {
                    // The context is disposed before the scope; disposing a scope whose Complete
                    // was not called rolls back its transaction.
                    if (idc != null)
                    {
                        idc.Dispose();
                        idc = null;
                    }
                    if (ts != null)
                    {
                        ts.Dispose();
                        ts = null;
                    }
                }

                // A failed step that returned a result without throwing is only logged; the method
                // carries on to the templates and returns normally.
                if (ri.IsFailure)
                {
                    LOGGER.Error(ri.Message);
                }
            }

            //  Templates

            string folder = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Templates");

            // Every zip under the Templates folder beside the executing assembly, subfolders
            // included, is imported on each call whether or not the version changed.
            if (Directory.Exists(folder))
            {
                foreach (string templatePath in Directory.GetFiles(folder, "*.zip", SearchOption.AllDirectories))
                {
                    ImportObjectInstances(templatePath, userGUID, null, -1);
                }
            }

            }
            finally
            {
                LOGGER.Factory.EnableLogging();
            }
            LOGGER.Debug("CreateSystemEntities ended...");
        }

        #endregion business methods
    }
}
