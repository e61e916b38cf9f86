-- Creates the object repository database and the tables the entity model (Objects.ssdl) maps.
-- InitializeDatabase replaces DATABASE_NAME with the catalog of the connection string and %PATH%
-- with the DBPath setting (empty: the server's default data folder).
IF DB_ID(N'DATABASE_NAME') IS NULL
BEGIN
	IF N'%PATH%' = N''
		EXEC (N'CREATE DATABASE [DATABASE_NAME]')
	ELSE
		EXEC (N'CREATE DATABASE [DATABASE_NAME] ON PRIMARY (NAME = N''DATABASE_NAME'', FILENAME = N''%PATH%\DATABASE_NAME.mdf'') LOG ON (NAME = N''DATABASE_NAME_log'', FILENAME = N''%PATH%\DATABASE_NAME_log.ldf'')')
END
GO

USE [DATABASE_NAME]
GO

IF OBJECT_ID(N'dbo.ObjectPropertyValues', N'U') IS NULL
CREATE TABLE [dbo].[ObjectPropertyValues] (
	[ObjectInstanceID] int NOT NULL,
	[PropertyDefinitionID] int NOT NULL,
	[Index] int NOT NULL,
	[Value] float NULL,
	[StringValue] nvarchar(1000) NULL,
	[LastChange] datetime NOT NULL,
	[TimestampGMT] datetime NOT NULL,
	CONSTRAINT [PK_ObjectPropertyValues] PRIMARY KEY CLUSTERED ([ObjectInstanceID], [PropertyDefinitionID], [Index])
)
GO

IF OBJECT_ID(N'dbo.Applications', N'U') IS NULL
CREATE TABLE [dbo].[Applications] (
	[ID] int IDENTITY(1,1) NOT NULL,
	[Name] nvarchar(255) NOT NULL,
	[LastChange] datetime NOT NULL,
	[TimeZoneID] int NOT NULL,
	[Deleted] bit NOT NULL,
	CONSTRAINT [PK_Applications] PRIMARY KEY CLUSTERED ([ID])
)
GO

IF OBJECT_ID(N'dbo.ArchivedObjectProperties', N'U') IS NULL
CREATE TABLE [dbo].[ArchivedObjectProperties] (
	[ID] int IDENTITY(1,1) NOT NULL,
	[ObjectInstanceID] int NOT NULL,
	[PropertyDefinitionID] int NOT NULL,
	[ArchiveDatabaseID] int NOT NULL,
	[LastChange] datetime NOT NULL,
	[Overwrite] bit NOT NULL,
	[RecordMode] tinyint NOT NULL,
	[RecordRate] int NULL,
	[Deleted] bit NOT NULL,
	CONSTRAINT [PK_ArchivedObjectProperties] PRIMARY KEY CLUSTERED ([ID])
)
GO

IF OBJECT_ID(N'dbo.Languages', N'U') IS NULL
CREATE TABLE [dbo].[Languages] (
	[ID] int NOT NULL,
	[Name] nvarchar(255) NOT NULL,
	[ISO_639_1] nvarchar(2) NOT NULL,
	[ISO_639_2] nvarchar(3) NOT NULL,
	[Available] bit NOT NULL,
	[LastChange] datetime NOT NULL,
	CONSTRAINT [PK_Languages] PRIMARY KEY CLUSTERED ([ID])
)
GO

IF OBJECT_ID(N'dbo.PropertyDefinitionsRules', N'U') IS NULL
CREATE TABLE [dbo].[PropertyDefinitionsRules] (
	[PropertyDefinitionID] int NOT NULL,
	[Min] float NULL,
	[Max] float NULL,
	[Length] int NULL,
	[Pattern] nvarchar(1000) NULL,
	CONSTRAINT [PK_PropertyDefinitionsRules] PRIMARY KEY CLUSTERED ([PropertyDefinitionID])
)
GO

IF OBJECT_ID(N'dbo.SystemTypes', N'U') IS NULL
CREATE TABLE [dbo].[SystemTypes] (
	[ID] int NOT NULL,
	[Name] nvarchar(255) NOT NULL,
	[ObjectTypeID] int NULL,
	CONSTRAINT [PK_SystemTypes] PRIMARY KEY CLUSTERED ([ID])
)
GO

IF OBJECT_ID(N'dbo.SystemTypeSettings', N'U') IS NULL
CREATE TABLE [dbo].[SystemTypeSettings] (
	[ID] int IDENTITY(1,1) NOT NULL,
	[SystemTypeID] int NOT NULL,
	[ApplicationID] int NULL,
	[Key] nvarchar(255) NOT NULL,
	[Value] nvarchar(max) NOT NULL,
	[Type] int NOT NULL,
	[Version] nvarchar(50) NULL,
	[EntityID] int NULL,
	CONSTRAINT [PK_SystemTypeSettings] PRIMARY KEY CLUSTERED ([ID])
)
GO

IF OBJECT_ID(N'dbo.ObjectTypeProperties', N'U') IS NULL
CREATE TABLE [dbo].[ObjectTypeProperties] (
	[ObjectTypeID] int NOT NULL,
	[PropertyDefinitionID] int NOT NULL,
	[Order] int NOT NULL,
	CONSTRAINT [PK_ObjectTypeProperties] PRIMARY KEY CLUSTERED ([ObjectTypeID], [PropertyDefinitionID])
)
GO

IF OBJECT_ID(N'dbo.PropertyDefinitionsValueSets', N'U') IS NULL
CREATE TABLE [dbo].[PropertyDefinitionsValueSets] (
	[PropertyDefinitionID] int NOT NULL,
	[Value] nvarchar(255) NOT NULL,
	[Index] int NOT NULL,
	CONSTRAINT [PK_PropertyDefinitionsValueSets] PRIMARY KEY CLUSTERED ([PropertyDefinitionID], [Value])
)
GO

IF OBJECT_ID(N'dbo.UnitConversions', N'U') IS NULL
CREATE TABLE [dbo].[UnitConversions] (
	[SourceUnitID] int NOT NULL,
	[TargetUnitID] int NOT NULL,
	[CreationDate] datetime NOT NULL,
	[Factor] float NOT NULL,
	[Offset] float NOT NULL,
	[Name] nvarchar(255) NOT NULL,
	[LastChange] datetime NOT NULL,
	[Deleted] bit NOT NULL,
	CONSTRAINT [PK_UnitConversions] PRIMARY KEY CLUSTERED ([SourceUnitID], [TargetUnitID])
)
GO

IF OBJECT_ID(N'dbo.Units', N'U') IS NULL
CREATE TABLE [dbo].[Units] (
	[ID] int IDENTITY(1,1) NOT NULL,
	[BaseUnitTypeID] int NOT NULL,
	[Name] nvarchar(255) NOT NULL,
	[Abbr] nvarchar(50) NOT NULL,
	[Plural] nvarchar(255) NOT NULL,
	[LastChange] datetime NOT NULL,
	[Deleted] bit NOT NULL,
	[ApplicationID] int NULL,
	CONSTRAINT [PK_Units] PRIMARY KEY CLUSTERED ([ID])
)
GO

IF OBJECT_ID(N'dbo.PropertyDefinitions', N'U') IS NULL
CREATE TABLE [dbo].[PropertyDefinitions] (
	[ID] int IDENTITY(1,1) NOT NULL,
	[Name] nvarchar(255) NOT NULL,
	[Description] nvarchar(1000) NULL,
	[TypeID] int NOT NULL,
	[UnitID] int NULL,
	[LastChange] datetime NOT NULL,
	[Deleted] bit NOT NULL,
	[ApplicationID] int NULL,
	CONSTRAINT [PK_PropertyDefinitions] PRIMARY KEY CLUSTERED ([ID])
)
GO

IF OBJECT_ID(N'dbo.Versions', N'U') IS NULL
CREATE TABLE [dbo].[Versions] (
	[ID] int IDENTITY(1,1) NOT NULL,
	[Version] nvarchar(50) NOT NULL,
	[ReleaseDate] datetime NOT NULL,
	CONSTRAINT [PK_Versions] PRIMARY KEY CLUSTERED ([ID])
)
GO

IF OBJECT_ID(N'dbo.LookupTimeZoneBias', N'U') IS NULL
CREATE TABLE [dbo].[LookupTimeZoneBias] (
	[TimezoneID] int NOT NULL,
	[StartTime] datetime NOT NULL,
	[EndTime] datetime NOT NULL,
	[Bias] int NOT NULL,
	CONSTRAINT [PK_LookupTimeZoneBias] PRIMARY KEY CLUSTERED ([TimezoneID], [StartTime], [EndTime])
)
GO

IF OBJECT_ID(N'dbo.TimeZones', N'U') IS NULL
CREATE TABLE [dbo].[TimeZones] (
	[ID] int IDENTITY(1,1) NOT NULL,
	[StandardName] nvarchar(255) NOT NULL,
	[DisplayName] nvarchar(255) NOT NULL,
	CONSTRAINT [PK_TimeZones] PRIMARY KEY CLUSTERED ([ID])
)
GO

IF OBJECT_ID(N'dbo.ArchiveDatabases', N'U') IS NULL
CREATE TABLE [dbo].[ArchiveDatabases] (
	[ID] int IDENTITY(1,1) NOT NULL,
	[Name] nvarchar(255) NOT NULL,
	[Deleted] bit NOT NULL,
	[StartDate] datetime NULL,
	[EndDate] datetime NULL,
	[ParentID] int NULL,
	[LastChange] datetime NOT NULL,
	[Type] int NOT NULL,
	CONSTRAINT [PK_ArchiveDatabases] PRIMARY KEY CLUSTERED ([ID])
)
GO

IF OBJECT_ID(N'dbo.Icons', N'U') IS NULL
CREATE TABLE [dbo].[Icons] (
	[ID] int IDENTITY(1,1) NOT NULL,
	[Name] nvarchar(255) NOT NULL,
	[FileName] nvarchar(255) NOT NULL,
	[LastChange] datetime NOT NULL,
	[Deleted] bit NOT NULL,
	[ApplicationID] int NULL,
	CONSTRAINT [PK_Icons] PRIMARY KEY CLUSTERED ([ID])
)
GO

IF OBJECT_ID(N'dbo.ObjectInstances', N'U') IS NULL
CREATE TABLE [dbo].[ObjectInstances] (
	[ID] int IDENTITY(1,1) NOT NULL,
	[ObjectTypeID] int NOT NULL,
	[ApplicationID] int NULL,
	[IconID] int NULL,
	[Name] nvarchar(255) NOT NULL,
	[LastChange] datetime NOT NULL,
	[Deleted] bit NOT NULL,
	[TimeZoneID] int NOT NULL,
	CONSTRAINT [PK_ObjectInstances] PRIMARY KEY CLUSTERED ([ID])
)
GO

IF OBJECT_ID(N'dbo.ObjectTypes', N'U') IS NULL
CREATE TABLE [dbo].[ObjectTypes] (
	[ID] int IDENTITY(1,1) NOT NULL,
	[Name] nvarchar(255) NOT NULL,
	[Description] nvarchar(1000) NULL,
	[ApplicationID] int NULL,
	[LastChange] datetime NOT NULL,
	[Deleted] bit NOT NULL,
	[Sealed] bit NOT NULL,
	[IconID] int NULL,
	CONSTRAINT [PK_ObjectTypes] PRIMARY KEY CLUSTERED ([ID])
)
GO

IF OBJECT_ID(N'dbo.TextLocalizations', N'U') IS NULL
CREATE TABLE [dbo].[TextLocalizations] (
	[TextKey] nvarchar(255) NOT NULL,
	[LastChange] datetime NOT NULL,
	[Deleted] bit NOT NULL,
	[LanguageID] int NOT NULL,
	[Name] nvarchar(1000) NOT NULL,
	[ID] int IDENTITY(1,1) NOT NULL,
	CONSTRAINT [PK_TextLocalizations] PRIMARY KEY CLUSTERED ([ID])
)
GO

IF OBJECT_ID(N'dbo.ObjectLocalizations', N'U') IS NULL
CREATE TABLE [dbo].[ObjectLocalizations] (
	[ID] int IDENTITY(1,1) NOT NULL,
	[Name] nvarchar(1000) NOT NULL,
	[LastChange] datetime NOT NULL,
	[Deleted] bit NOT NULL,
	[SystemTypeID] int NOT NULL,
	[ObjectID] int NOT NULL,
	[PropertyDefinitionID] int NOT NULL,
	[Index] int NOT NULL,
	[LanguageID] int NOT NULL,
	CONSTRAINT [PK_ObjectLocalizations] PRIMARY KEY CLUSTERED ([ID])
)
GO

IF OBJECT_ID(N'dbo.ObjectInstanceReferences', N'U') IS NULL
CREATE TABLE [dbo].[ObjectInstanceReferences] (
	[ParentObjectInstanceID] int NOT NULL,
	[ObjectTypeReferenceID] int NOT NULL,
	[ReferenceObjectInstanceID] int NOT NULL,
	[Order] int NOT NULL,
	CONSTRAINT [PK_ObjectInstanceReferences] PRIMARY KEY CLUSTERED ([ParentObjectInstanceID], [ObjectTypeReferenceID], [ReferenceObjectInstanceID])
)
GO

IF OBJECT_ID(N'dbo.ObjectTypeReferences', N'U') IS NULL
CREATE TABLE [dbo].[ObjectTypeReferences] (
	[ID] int IDENTITY(1,1) NOT NULL,
	[ParentObjectTypeID] int NOT NULL,
	[ReferenceObjectTypeID] int NOT NULL,
	[IsCollection] bit NOT NULL,
	[Order] int NOT NULL,
	[Name] nvarchar(255) NULL,
	CONSTRAINT [PK_ObjectTypeReferences] PRIMARY KEY CLUSTERED ([ID], [ParentObjectTypeID])
)
GO
