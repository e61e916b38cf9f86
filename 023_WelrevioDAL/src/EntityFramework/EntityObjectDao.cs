/*
 * Reads and writes the object model's database through the Entity Framework context
 * ObjectsEntities, built from one connection string. The constructor takes that string from its
 * argument or, when the argument is null or empty, from the ObjectsEntities entry of the
 * configuration file. Each data method then opens its own context, runs one of the static query
 * delegates or edits an entity set, and disposes the context in a finally block. The only instance
 * state is the connection string, so methods share no open context or cache between calls. Most
 * read failures are logged and turned into fallback values, while InitializeDatabase and
 * SetCurrentDBVersion rethrow.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Data.EntityClient;
using System.Data.Metadata.Edm;
using System.Data.Objects;
using System.Linq;
using System.IO;
using System.Reflection;
using Welrevio.BO;
using Welrevio.BO.Archiving;
using Welrevio.BO.Localization;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Units;
using Welrevio.Utilities;
using NLog;

namespace Welrevio.DAL.EntityFramework
{
	public partial class EntityObjectDao : IObjectDao
	{
		/// <summary>
		/// Shared by every instance to report failures; most methods log here instead of throwing.
		/// </summary>
		private static Logger logger;

		/// <summary>
		/// Each of these static delegates takes the caller's ObjectsEntities context plus key
		/// values and yields a query over that context. The methods pass in the context they just
		/// opened, so a result must be enumerated before that context is disposed. Being static,
		/// one delegate serves every instance, whatever its connection string.
		/// </summary>
		private static Func<ObjectsEntities, IQueryable<Version>> _getVersionsQuery;

		private static Func<ObjectsEntities, IQueryable<PropertyDefinitionEntity>> _getSystemPropertyDefinitionsQuery;

		private static Func<ObjectsEntities, string, IQueryable<PropertyDefinitionEntity>> _getSystemPropertyDefinitionsByNameQuery;

		private static Func<ObjectsEntities, IQueryable<PropertyDefinitionEntity>> _getPropertyDefinitionsQuery;

		private static Func<ObjectsEntities, int, IQueryable<PropertyDefinitionEntity>> _getPropertyDefinitionsByIDQuery;

		private static Func<ObjectsEntities, string, IQueryable<PropertyDefinitionEntity>> _getPropertyDefinitionsByNameQuery;

		private static Func<ObjectsEntities, IQueryable<ObjectTypeEntity>> _getMainSystemObjectTypesQuery;

		private static Func<ObjectsEntities, bool, IQueryable<ObjectTypeEntity>> _getObjectTypesQuery;

		private static Func<ObjectsEntities, int, IQueryable<ObjectTypeEntity>> _getObjectTypesByIDQuery;

		private static Func<ObjectsEntities, string, IQueryable<ObjectTypeEntity>> _getObjectTypesByNameQuery;

		private static Func<ObjectsEntities, int, IQueryable<int>> _getObjectTypeIDByInstanceIDQuery;

		private static Func<ObjectsEntities, int, IQueryable<ObjectTypeEntity>> _getObjectTypesByInstanceIDQuery;

		private static Func<ObjectsEntities, int, IQueryable<int>> _getObjectTypeIDsByInstanceIDQuery;

		private static Func<ObjectsEntities, IQueryable<ArchiveDatabaseEntity>> _getArchiveDatabasesQuery;

		private static Func<ObjectsEntities, int, IQueryable<ArchiveDatabaseEntity>> _getArchiveDatabaseQuery;

		private static Func<ObjectsEntities, int, IQueryable<ArchiveDatabaseEntity>> _getArchiveDatabasesByParentQuery;

		private static Func<ObjectsEntities, int, IQueryable<PropertyDefinitionEntity>> _getPropertyDefinitionsByObjectTypeIDQuery;

		private static Func<ObjectsEntities, int, IQueryable<ObjectTypePropertyEntity>> _getObjectTypePropertiesByObjectTypeIDQuery;

		private static Func<ObjectsEntities, int, IQueryable<ObjectTypePropertyEntity>> _getObjectTypePropertiesByPropertyDefinitionIDQuery;

		private static Func<ObjectsEntities, int, int, IQueryable<ObjectTypePropertyEntity>> _getObjectTypePropertyQuery;

		private static Func<ObjectsEntities, int, int, IQueryable<ObjectPropertyValueEntity>> _getObjectPropertyValuesForObjectTypeAndProperty;

		private static Func<ObjectsEntities, int, int, IQueryable<ArchivedObjectPropertyEntity>> _getArchivedObjectPropertyValuesForObjectTypeAndProperty;

		private static Func<ObjectsEntities, IQueryable<ObjectTypeReferenceEntity>> _getObjectTypeReferencesQuery;

		private static Func<ObjectsEntities, int, IQueryable<ObjectTypeReferenceEntity>> _getObjectTypeReferencesByIDQuery;

		private static Func<ObjectsEntities, int, int, IQueryable<ObjectTypeReferenceEntity>> _getObjectTypeReferenceByIDAndParentObjectTypeQuery;

		private static Func<ObjectsEntities, int, int?, IQueryable<ObjectTypeReferenceEntity>> _getObjectTypeReferencesByParentAndReferenceObjectTypeIDQuery;

		private static Func<ObjectsEntities, int, IQueryable<ObjectTypeReferenceEntity>> _getObjectTypeReferencesByParentObjectTypeIDQuery;

		private static Func<ObjectsEntities, int, IQueryable<ObjectTypeReferenceEntity>> _getObjectTypeReferencesByParentOrReferenceObjectTypeIDQuery;

		private static Func<ObjectsEntities, int, IQueryable<ObjectInstanceEntity>> _getObjectInstancesByIDQuery;

		private static Func<ObjectsEntities, string, IQueryable<ObjectInstanceEntity>> _getObjectInstancesByNameQuery;

		private static Func<ObjectsEntities, int, IQueryable<ObjectInstanceEntity>> _getObjectInstancesByObjectTypeIDQuery;

		private static Func<ObjectsEntities, int, IQueryable<Tuple<int, int>>> _getObjectInstancesIDsAndObjectTypeIDsByParentIDQuery;

		private static Func<ObjectsEntities, int, int, IQueryable<ObjectInstanceEntity>> _getObjectInstancesByReferenceIDQuery;

		private static Func<ObjectsEntities, int, int, IQueryable<int>> _getEntityIDsByReferenceIDQuery;

		private static Func<ObjectsEntities, int, int?, IQueryable<ObjectInstanceEntity>> _getObjectInstancesByReferenceObjectInstanceIDAndObjectTypeReferenceIDQuery;

		private static Func<ObjectsEntities, int, int?, IQueryable<int>> _getObjectInstancesIdsByReferenceObjectInstanceIDAndObjectTypeReferenceIDQuery;

		private static Func<ObjectsEntities, int?, bool, string, IQueryable<ObjectInstance>> _getAllObjectInstancesQuery;

		/// <summary>
		/// Yields a count as a plain int rather than a query, so invoking it gives the number at
		/// once.
		/// </summary>
		private static Func<ObjectsEntities, int> _getAllObjectInstancesNumberQuery;

		private static Func<ObjectsEntities, int, int?, int?, IQueryable<ObjectInstanceEntity>> _getObjectInstancesByParentAndApplicationAndObjectTypeReferenceIDQuery;

		private static Func<ObjectsEntities, int, int?, int?, IQueryable<ObjectInstanceTreeNode>> _getObjectInstancesTreeNodesByParentAndApplicationAndObjectTypeReferenceIDQuery;

		private static Func<ObjectsEntities, int?, int?, int?, bool, IQueryable<ObjectInstanceTreeNode>> _getObjectInstancesByApplicationIDQuery;

		/// <summary>
		/// These authorization delegates yield a bool directly instead of a query that could be
		/// composed further.
		/// </summary>
		private static Func<ObjectsEntities, int, int, bool> _IsTaskAuthorizedFromUserSpecificPermissionSetQuery;

		private static Func<ObjectsEntities, int, int, bool> _IsTaskAuthorizedFromRoleSpecificPermissionSetQuery;

		private static Func<ObjectsEntities, int, int, bool> _IsTaskAuthorizedFromUserRolesQuery;

		private static Func<ObjectsEntities, int, int, int, bool> _IsTaskAuthorizedOnObjectGroupForUserQuery;

		private static Func<ObjectsEntities, int, int, int, bool> _IsTaskAuthorizedOnObjectGroupForRoleQuery;

		private static Func<ObjectsEntities, IQueryable<ObjectInstanceReferenceEntity>> _getObjectGroupsByObjectQuery;

		private static Func<ObjectsEntities, int, string, int?, IQueryable<ObjectInstanceEntity>> _getObjectInstancesByObjectTypeIDAndNameQuery;

		private static Func<ObjectsEntities, int?, string, int?, int?, int?, bool, IQueryable<ObjectInstanceEntity>> _getObjectInstancesByObjectTypeIDAndNameAndApplicationIDQuery;

		private static Func<ObjectsEntities, int?, string, int?, int?, int, bool, IQueryable<ObjectInstanceEntity>> _getObjectInstancesTopByObjectTypeIDAndNameAndApplicationIDQuery;

		private static Func<ObjectsEntities, int?, string, int?, bool, int> _getObjectInstancesNumberByObjectTypeIDAndNameAndApplicationIDQuery;

		private static Func<ObjectsEntities, int?, int?, int?, double, string, int?, bool, IQueryable<ObjectInstanceEntity>> _getObjectInstancesByObjectTypeIDAndApplicationIDAndNumPropertyValueQuery;

		private static Func<ObjectsEntities, int?, int?, int?, double, string, int?, int, bool, IQueryable<ObjectInstanceEntity>> _getObjectInstancesTopByObjectTypeIDAndApplicationIDAndNumPropertyValueQuery;

		private static Func<ObjectsEntities, int?, int?, int?, double, bool, int> _getObjectInstancesNumberByObjectTypeIDAndApplicationIDAndNumPropertyValueQuery;

		private static Func<ObjectsEntities, int?, int?, int?, string, string, int?, bool, IQueryable<ObjectInstanceEntity>> _getObjectInstancesByObjectTypeIDAndApplicationIDAndStringPropertyValueQuery;

		private static Func<ObjectsEntities, int?, int?, int?, string, string, int?, int, bool, IQueryable<ObjectInstanceEntity>> _getObjectInstancesTopByObjectTypeIDAndApplicationIDAndStringPropertyValueQuery;

		private static Func<ObjectsEntities, int?, int?, int?, string, bool, int> _getObjectInstancesNumberByObjectTypeIDAndApplicationIDAndStringPropertyValueQuery;

		private static Func<ObjectsEntities, int?, int?, int?, string, bool, IQueryable<int>> _getObjectInstancesIDByObjectTypeIDAndApplicationIDAndPropertyValueQuery;

		private static Func<ObjectsEntities, int?, IQueryable<ObjectInstanceReferenceEntity>> _getObjectInstanceReferencesQuery;

		private static Func<ObjectsEntities, int?, int, int?, int?, IQueryable<ObjectInstanceReferenceEntity>> _getObjectInstanceReferenceEntitiesByIDQuery;

		private static Func<ObjectsEntities, int, int?, int?, int?, IQueryable<ObjectInstanceReferenceEntity>> _getObjectInstanceReferenceEntitiesByParentIDQuery;

		private static Func<ObjectsEntities, int?, int?, int?, int?, IQueryable<ObjectInstanceReference>> _getObjectInstanceReferencesByIDQuery;

		private static Func<ObjectsEntities, int, IQueryable<ArchivedObjectPropertyEntity>> _getArchivedObjectPropertiesByObjectQuery;

		private static Func<ObjectsEntities, int, int, IQueryable<ArchivedObjectPropertyEntity>> _getArchivedObjectPropertiesByObjectAndPropertyQuery;

		private static Func<ObjectsEntities, int, IQueryable<ArchivedObjectPropertyEntity>> _getArchivedObjectPropertyQuery;

		private static Func<ObjectsEntities, int, IQueryable<ArchivedObjectPropertyEntity>> _getArchivedObjectPropertyQueryByApplication;

		private static Func<ObjectsEntities, IQueryable<ObjectPropertyValueEntity>> _getObjectPropertyValuesQuery;

		private static Func<ObjectsEntities, int, int, IQueryable<ObjectPropertyValueEntity>> _getObjectPropertyValuesByIDQuery;

		private static Func<ObjectsEntities, int, IQueryable<ObjectPropertyValueEntity>> _getObjectInstancePropertiesValuesByObjectInstanceIDQuery;

		private static Func<ObjectsEntities, int, int, int?, double?> _getMaxNumericalObjectPropertyValueQuery;

		private static Func<ObjectsEntities, int, IQueryable<TimeZoneEntity>> _getTimeZoneQuery;

		private static Func<ObjectsEntities, IQueryable<TimeZoneEntity>> _getTimeZonesQuery;

		private static Func<ObjectsEntities, string, IQueryable<TimeZoneEntity>> _getTimeZonesByStandardNameQuery;

		private static Func<ObjectsEntities, int, DateTime, DateTime, IQueryable<LookupTimeZoneBiasEntity>> _getTimeZoneBiasQuery;

		private static Func<ObjectsEntities, int, IQueryable<ApplicationEntity>> _getApplicationQuery;

		private static Func<ObjectsEntities, IQueryable<ApplicationEntity>> _getApplicationsQuery;

		private static Func<ObjectsEntities, string, IQueryable<ApplicationEntity>> _getApplicationByNameQuery;

		private static Func<ObjectsEntities, int, IQueryable<UnitEntity>> _getUnitQuery;

		private static Func<ObjectsEntities, string, IQueryable<UnitEntity>> _getUnitByNameQuery;

		private static Func<ObjectsEntities, string, IQueryable<UnitEntity>> _getUnitsByNameQuery;

		private static Func<ObjectsEntities, IQueryable<UnitEntity>> _getAllUnitsQuery;

		private static Func<ObjectsEntities, int, IQueryable<UnitEntity>> _getUnitsByPropertyQuery;

		private static Func<ObjectsEntities, int, IQueryable<UnitGrid>> _getUnitsQuery;

		private static Func<ObjectsEntities, int, IQueryable<UnitConversionEntity>> _getUnitConversionBySourceUnitIDQuery;

		private static Func<ObjectsEntities, int, int, IQueryable<UnitConversionEntity>> _getUnitConversionsBySourceAndTargetQuery;

		private static Func<ObjectsEntities, int, IQueryable<UnitConversionEntity>> _getUnitConversionByTargetUnitIDQuery;

		private static Func<ObjectsEntities, IQueryable<UnitConversionEntity>> _getUnitConversionsQuery;

		private static Func<ObjectsEntities, IQueryable<IconEntity>> _getIconsQuery;

		private static Func<ObjectsEntities, int, IQueryable<IconEntity>> _getIconQuery;

		private static Func<ObjectsEntities, int?, IQueryable<LanguageEntity>> _getLanguagesQuery;

		private static Func<ObjectsEntities, string, IQueryable<LanguageEntity>> _getLanguageByNameQuery;

		private static Func<ObjectsEntities, IQueryable<TextLocalizationEntity>> _getTextLocalizationsQuery;

		private static Func<ObjectsEntities, int, IQueryable<TextLocalizationEntity>> _getTextLocalizationByIDQuery;

		private static Func<ObjectsEntities, string, int, IQueryable<TextLocalizationEntity>> _getTextLocalizationQuery;

		private static Func<ObjectsEntities, string, IQueryable<TextLocalizationEntity>> _getTextLocalizationsByTextKeyQuery;

		private static Func<ObjectsEntities, IQueryable<ObjectLocalization>> _getAllObjectLocalizationsQuery;

		private static Func<ObjectsEntities, int, IQueryable<ObjectLocalizationEntity>> _getObjectLocalizationQuery;

		private static Func<ObjectsEntities, int, int, int, IQueryable<ObjectLocalizationEntity>> _getObjectLocalizationsQuery;

		private static Func<ObjectsEntities, int, int, int, int, int, IQueryable<ObjectLocalizationEntity>> _getObjectLocalizationsWithLanguageQuery;

		private static Func<ObjectsEntities, IQueryable<SystemTypeEntity>> _getSystemTypesQuery;

		private static Func<ObjectsEntities, int, IQueryable<SystemTypeEntity>> _getSystemTypeQuery;

		private static Func<ObjectsEntities, IQueryable<SystemTypeSettingEntity>> _getSystemTypeSettingsQuery;

		private static Func<ObjectsEntities, int, IQueryable<SystemTypeSettingEntity>> _getSystemTypeSettingQuery;

		private static Func<ObjectsEntities, int?, int?, int?, IQueryable<SystemTypeSettingEntity>> _getSystemTypeSettingsBySystemTypeIDAndApplicationIDQuery;

		private static Func<ObjectsEntities, int?, int?, int?, string, string, IQueryable<SystemTypeSettingEntity>> _getSystemTypeSettingsBySystemTypeIDApplicationIDKeyAndVersionQuery;

		/// <summary>
		/// Catalog name written into connection strings built by BuildEntityConnectionString; being
		/// readonly, every instance uses the same name.
		/// </summary>
		private readonly string defaultDatabaseName = "DorreLio";

		/// <summary>
		/// Entity connection string handed to each new ObjectsEntities; in this class it is set
		/// only by the constructor and stays null when the configuration lookup fails.
		/// </summary>
		private string ConnectionString
		{
			get;
			set;
		}

		public EntityObjectDao(string connectionString)
		{
			// A null or empty argument means use the application configuration; a non-empty one is
			// stored as is, with no check of its form.
			if (connectionString == null || connectionString.Length <= 0)
			{
				try
				{
					ConnectionStringSettingsCollection connectionStrings = ConfigurationManager.ConnectionStrings;
					// The collection indexer gives null for a missing ObjectsEntities entry, so
					// reading ConnectionString then throws and control lands in the catch below,
					// leaving the property unset.
					this.ConnectionString = connectionStrings["ObjectsEntities"].ConnectionString;
				}
				catch (Exception)
				{
					// The failure is only logged, not rethrown, so construction succeeds even
					// without a usable connection string.
					EntityObjectDao.logger.Error("No connection string has been set in the configuration file, please use NorsaRen to set up MiviRo", new object[] { this.ConnectionString });
				}
			}
			else
			{
				this.ConnectionString = connectionString;
			}
		}

		/// <summary>
		/// Passes an empty string, which sends the main constructor to the configuration file.
		/// </summary>
		public EntityObjectDao() : this(string.Empty)
		{
		}

		/// <summary>
		/// Builds an entity connection string for a SQL Server instance using Windows
		/// authentication and the defaultDatabaseName catalog, wrapped with the Objects model's
		/// CSDL, SSDL and MSL metadata resources. For example, an empty serverName gives Data
		/// Source=. (the local default instance), while a null serverName throws on Length.
		/// </summary>
		private string BuildEntityConnectionString(string serverName)
		{
			string str = "System.Data.SqlClient";
			SqlConnectionStringBuilder sqlConnectionStringBuilder = new SqlConnectionStringBuilder();
			if (serverName.Length <= 0)
			{
				sqlConnectionStringBuilder.DataSource = ".";
			}
			else
			{
				sqlConnectionStringBuilder.DataSource = serverName;
			}
			sqlConnectionStringBuilder.InitialCatalog = this.defaultDatabaseName;
			sqlConnectionStringBuilder.IntegratedSecurity = true;
			// Multiple active result sets let several readers stay open on one connection, as when
			// one query is enumerated while another runs.
			sqlConnectionStringBuilder.MultipleActiveResultSets = true;
			EntityConnectionStringBuilder entityConnectionStringBuilder = new EntityConnectionStringBuilder()
			{
				Provider = str,
				ProviderConnectionString = sqlConnectionStringBuilder.ToString(),
				Metadata = "res://*/EntityFramework.Objects.csdl|res://*/EntityFramework.Objects.ssdl|res://*/EntityFramework.Objects.msl"
			};
			return entityConnectionStringBuilder.ToString();
		}

		/// <summary>
		/// Returns the MaxLength facet of a string column as declared in the conceptual model, or
		/// 50 when the lookup fails. For type Unit and propertyName Name it reads
		/// ObjectsModel.UnitEntity.Name; an unlisted type such as Folder uses ObjectInstanceEntity;
		/// any propertyName other than Name gives the length of
		/// ObjectPropertyValueEntity.StringValue.
		/// </summary>
		public int GetMaxLength(string type, string propertyName)
		{
			int length;
			ObjectsEntities objectsEntity = null;
			try
			{
				try
				{
					// The context is opened only for its MetadataWorkspace; no query is sent.
					objectsEntity = new ObjectsEntities(this.ConnectionString);
					string str = "ObjectInstanceEntity";
					if (propertyName == "Name")
					{
						string str1 = type;
						if (str1 != null)
						{
							// Only these type names map to their own entity class by appending
							// Entity; any other name, or null, is treated as an object instance.
							switch (str1)
							{
								case "Application":
								case "ArchiveDatabase":
								case "Language":
								case "Icon":
								case "ObjectInstance":
								case "ObjectLocalization":
								case "ObjectPropertyValue":
								case "ObjectType":
								case "PropertyDefinition":
								case "PropertyDefinitionRule":
								case "PropertyDefinitionsValueSet":
								case "SystemType":
								case "SystemTypeSetting":
								case "TextLocalization":
								case "Unit":
								{
									str = string.Concat(type, "Entity");
									break;
								}
								default:
								{
									str = "ObjectInstanceEntity";
									break;
								}
							}
						}
						else
						{
							str = "ObjectInstanceEntity";
						}
						// Looks for the property on the entity class by reflection; if it has
						// none, the value is taken to be a stored property string. Type.GetType
						// gives null when the class is not found, and the exception that follows
						// ends in the default of 50.
						if (Type.GetType(string.Concat("Welrevio.DAL.EntityFramework.", str)).GetProperty(propertyName) == null)
						{
							str = "ObjectPropertyValueEntity";
							propertyName = "StringValue";
						}
					}
					else
					{
						// Any property other than Name is taken to be stored as a string property
						// value, so its limit is that of StringValue.
						str = "ObjectPropertyValueEntity";
						propertyName = "StringValue";
					}
					// CSpace is the conceptual model, so the lookup uses the ObjectsModel
					// namespace and entity type names, not table names.
					EntityType item = objectsEntity.MetadataWorkspace.GetItem<EntityType>(string.Concat("ObjectsModel.", str), DataSpace.CSpace);
					// The facet value is unboxed to int; a property without a MaxLength facet, or
					// one whose value is not an int, throws and also ends in the default.
					length = (int)item.Properties[propertyName].TypeUsage.Facets["MaxLength"].Value;
				}
				catch (Exception exception)
				{
					EntityObjectDao.logger.ErrorException(string.Concat("Could not get max length of property '", propertyName, "' of type '", type, "'"), exception);
					// Every failure gives the same 50, so callers get a number instead of an
					// exception.
					length = 50;
				}
			}
			finally
			{
				if (objectsEntity != null)
				{
					((IDisposable)objectsEntity).Dispose();
				}
			}
			return length;
		}

		/// <summary>
		/// Runs each embedded resource of this assembly whose name contains .sql against the server
		/// named in ConnectionString. The target catalog name and an optional path from the DBPath
		/// setting are substituted into each script's text before it runs.
		/// </summary>
		public ResultInfo InitializeDatabase()
		{
			EntityConnectionStringBuilder entityConnectionStringBuilder = new EntityConnectionStringBuilder(this.ConnectionString);
			SqlConnectionStringBuilder sqlConnectionStringBuilder = new SqlConnectionStringBuilder(entityConnectionStringBuilder.ProviderConnectionString);
			string initialCatalog = sqlConnectionStringBuilder.InitialCatalog;
			// The catalog is cleared before connecting, so the connection opens on the login's
			// default database rather than the target catalog; the target's name still reaches the
			// scripts through the DATABASE_NAME placeholder.
			sqlConnectionStringBuilder.InitialCatalog = "";
			SqlConnection connection = new SqlConnection(sqlConnectionStringBuilder.ConnectionString.ToString());
			ResultInfo sUCCESS;
			try
			{
				connection.Open();
				Assembly executingAssembly = Assembly.GetExecutingAssembly();
				string[] manifestResourceNames = executingAssembly.GetManifestResourceNames();
				for (int i = 0; i < (int)manifestResourceNames.Length; i++)
				{
					string str = manifestResourceNames[i];
					// Resources are picked when .sql appears anywhere in the name, not only at the
					// end. With a blank catalog every script is skipped, yet the method still
					// returns SUCCESS.
					if (str.Contains(".sql") && !string.IsNullOrWhiteSpace(initialCatalog))
					{
						Stream manifestResourceStream = executingAssembly.GetManifestResourceStream(str);
						try
						{
							StreamReader streamReader = new StreamReader(manifestResourceStream);
							try
							{
								// Each DATABASE_NAME in the script text becomes the catalog name
								// read before it was cleared.
								string str1 = streamReader.ReadToEnd().Replace("DATABASE_NAME", initialCatalog);
								// A missing or empty DBPath setting replaces %PATH% with nothing;
								// otherwise the setting's text is inserted verbatim.
								if (ConfigurationManager.AppSettings["DBPath"] == null || ConfigurationManager.AppSettings["DBPath"].Equals(string.Empty))
								{
									str1 = str1.Replace("%PATH%", string.Empty);
								}
								else
								{
									str1 = str1.Replace("%PATH%", ConfigurationManager.AppSettings["DBPath"]);
								}
								// A failed script is only logged; the loop moves on to the next
								// resource and the method still reports SUCCESS.
								if (!SQLUtil.ExecuteScript(connection, str1))
								{
									EntityObjectDao.logger.Error("InitializeDatabase - Error when executing '{0}' script file", new object[] { str });
								}
							}
							finally
							{
								if (streamReader != null)
								{
									((IDisposable)streamReader).Dispose();
								}
							}
						}
						finally
						{
							if (manifestResourceStream != null)
							{
								((IDisposable)manifestResourceStream).Dispose();
							}
						}
					}
				}
				sUCCESS = Results.SUCCESS;
			}
			catch (Exception exception)
			{
				EntityObjectDao.logger.ErrorException(string.Concat("InitializeDatabase failed - Error is '", exception.Message, "'"), exception);
				// Exceptions such as a failed Open are logged and rethrown wrapped, so callers see
				// an exception rather than a failure ResultInfo.
				throw new Exception("InitializeDatabase failed ", exception);
			}
			finally
			{
				if (connection != null)
				{
					// Closing in finally releases the connection both after success and when the
					// exception is rethrown.
					connection.Close();
				}
			}
			return sUCCESS;
		}

		public string GetCurrentDBVersion()
		{
			string str;
			ObjectsEntities objectsEntity = null;
			try
			{
				objectsEntity = new ObjectsEntities(this.ConnectionString);
				// First throws on an empty result, which the catch turns into the default.
				str = EntityObjectDao._getVersionsQuery(objectsEntity).OrderByDescending<Version, int>((Version e) => e.ID).First<Version>().Version1;
			}
			catch (Exception exception)
			{
				EntityObjectDao.logger.ErrorException(string.Concat("GetCurrentDBVersion failed - ", exception.Message), exception);
				str = "0.0.0.0";
			}
			finally
			{
				if (objectsEntity != null)
				{
					((IDisposable)objectsEntity).Dispose();
				}
			}
			return str;
		}

		/// <summary>
		/// Same lookup as GetCurrentDBVersion, but returns the row's ID, with -1 on an empty table
		/// or error.
		/// </summary>
		public int GetCurrentDBVersionID()
		{
			int iD;
			ObjectsEntities objectsEntity = null;
			try
			{
				objectsEntity = new ObjectsEntities(this.ConnectionString);
				iD = EntityObjectDao._getVersionsQuery(objectsEntity).OrderByDescending<Version, int>((Version e) => e.ID).First<Version>().ID;
			}
			catch (Exception exception)
			{
				EntityObjectDao.logger.ErrorException(string.Concat("GetCurrentDBVersion failed - ", exception.Message), exception);
				iD = -1;
			}
			finally
			{
				if (objectsEntity != null)
				{
					((IDisposable)objectsEntity).Dispose();
				}
			}
			return iD;
		}

		/// <summary>
		/// Records a version by inserting a new row stamped with the current UTC time; earlier rows
		/// are kept. GetCurrentDBVersion reports this row only if it ends up with the highest ID.
		/// </summary>
		public void SetCurrentDBVersion(string version)
		{
			ObjectsEntities objectsEntity = null;
			try
			{
				try
				{
					objectsEntity = new ObjectsEntities(this.ConnectionString);
					Version version1 = objectsEntity.Versions.CreateObject();
					version1.Version1 = version;
					version1.ReleaseDate = DateTime.UtcNow;
					objectsEntity.Versions.AddObject(version1);
					objectsEntity.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);
				}
				catch (Exception exception)
				{
					EntityObjectDao.logger.ErrorException(string.Concat("SetCurrentDBVersion failed - ", exception.Message), exception);
					// Unlike the readers, a failed write is rethrown after logging, so callers
					// know the version was not stored.
					throw;
				}
			}
			finally
			{
				if (objectsEntity != null)
				{
					((IDisposable)objectsEntity).Dispose();
				}
			}
		}

		/// <summary>
		/// Hands out a fresh context on the same connection string; the caller owns it and must
		/// dispose it.
		/// </summary>
		public IDisposable GetDaoContext()
		{
			return new ObjectsEntities(this.ConnectionString);
		}

		#region Archiving
		/// <summary>
		/// Returns all archive databases as business objects. No match and a failure both give an
		/// empty array, so only the log tells them apart.
		/// </summary>
		public ArchiveDatabase[] GetArchiveDatabases()
		{
			ArchiveDatabase[] archiveDatabaseArray;
			ObjectsEntities objectsEntity = null;
			try
			{
				objectsEntity = new ObjectsEntities(this.ConnectionString);
				IQueryable<ArchiveDatabaseEntity> archiveDatabaseEntities = EntityObjectDao._getArchiveDatabasesQuery(objectsEntity);
				// Any runs its own query and the mapping enumerates the query again, so the
				// database is read twice. The null check covers the delegate's result.
				if (archiveDatabaseEntities != null && archiveDatabaseEntities.Any<ArchiveDatabaseEntity>())
				{
					archiveDatabaseArray = Mapper.Map(archiveDatabaseEntities);
				}
				else
				{
					EntityObjectDao.logger.Warn("GetArchiveDatabases failed : no archive databases found.");
					archiveDatabaseArray = new ArchiveDatabase[0];
				}
			}
			catch (Exception exception)
			{
				EntityObjectDao.logger.Error("GetArchiveDatabases failed", new object[] { exception.Message });
				archiveDatabaseArray = new ArchiveDatabase[0];
			}
			finally
			{
				if (objectsEntity != null)
				{
					((IDisposable)objectsEntity).Dispose();
				}
			}
			return archiveDatabaseArray;
		}

		/// <summary>
		/// Same pattern as GetArchiveDatabases, limited to the children of parentID; no match and a
		/// failure both give an empty array.
		/// </summary>
		public ArchiveDatabase[] GetArchiveDatabasesByParent(int parentID)
		{
			ArchiveDatabase[] archiveDatabaseArray;
			ObjectsEntities objectsEntity = null;
			try
			{
				objectsEntity = new ObjectsEntities(this.ConnectionString);
				IQueryable<ArchiveDatabaseEntity> archiveDatabaseEntities = EntityObjectDao._getArchiveDatabasesByParentQuery(objectsEntity, parentID);
				if (archiveDatabaseEntities != null && archiveDatabaseEntities.Any<ArchiveDatabaseEntity>())
				{
					archiveDatabaseArray = Mapper.Map(archiveDatabaseEntities);
				}
				else
				{
					EntityObjectDao.logger.Warn("GetArchiveDatabasesByParent failed : no database found for parent #{0}.", parentID);
					archiveDatabaseArray = new ArchiveDatabase[0];
				}
			}
			catch (Exception exception)
			{
				EntityObjectDao.logger.Error<int, string>("GetArchiveDatabasesByParent failed for parent #{0}.", parentID, exception.Message);
				archiveDatabaseArray = new ArchiveDatabase[0];
			}
			finally
			{
				if (objectsEntity != null)
				{
					((IDisposable)objectsEntity).Dispose();
				}
			}
			return archiveDatabaseArray;
		}

		/// <summary>
		/// Returns the archive database with the given ID, or null when none matches or the query
		/// fails. If several rows match, only the first is mapped.
		/// </summary>
		public ArchiveDatabase GetArchiveDatabase(int archiveDatabaseID)
		{
			ArchiveDatabase archiveDatabase;
			ObjectsEntities objectsEntity = null;
			try
			{
				objectsEntity = new ObjectsEntities(this.ConnectionString);
				IQueryable<ArchiveDatabaseEntity> archiveDatabaseEntities = EntityObjectDao._getArchiveDatabaseQuery(objectsEntity, archiveDatabaseID);
				// Any and First each send a query, so a matching ID costs two round trips.
				if (archiveDatabaseEntities == null || !archiveDatabaseEntities.Any<ArchiveDatabaseEntity>())
				{
					EntityObjectDao.logger.Warn("GetArchiveDatabase failed : no database found for ID #{0}.", archiveDatabaseID);
					archiveDatabase = null;
				}
				else
				{
					archiveDatabase = Mapper.Map(archiveDatabaseEntities.First<ArchiveDatabaseEntity>());
				}
			}
			catch (Exception exception)
			{
				EntityObjectDao.logger.Error<int, string>("GetArchiveDatabase failed : no database found for ID #{0}.", archiveDatabaseID, exception.Message);
				archiveDatabase = null;
			}
			finally
			{
				if (objectsEntity != null)
				{
					((IDisposable)objectsEntity).Dispose();
				}
			}
			return archiveDatabase;
		}
		#endregion
	}
}
