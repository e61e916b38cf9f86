-- Creates an event log database and its table. SQLServerEventLogDAO replaces DATABASE_NAME with the
-- database name and %PATH% with its folder (empty: the server's default data folder).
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

IF OBJECT_ID(N'dbo.ObjectEventLogEntries', N'U') IS NULL
CREATE TABLE [dbo].[ObjectEventLogEntries] (
	[ID] bigint IDENTITY(1,1) NOT NULL,
	[ActionName] nvarchar(255) NULL,
	[ActionSource] nvarchar(255) NULL,
	[Caller] nvarchar(255) NULL,
	[ObjectTypeID] int NOT NULL,
	[ObjectInstanceID] int NOT NULL,
	[TimezoneID] int NOT NULL,
	[TimestampGMT] datetime NOT NULL,
	[UserID] int NOT NULL,
	[VersionID] int NOT NULL,
	[StatusID] int NOT NULL,
	[SerializedEntity] nvarchar(max) NULL,
	[SerializedParameters] nvarchar(max) NULL,
	[Comment] nvarchar(max) NULL,
	[LogType] int NOT NULL,
	CONSTRAINT [PK_ObjectEventLogEntries] PRIMARY KEY CLUSTERED ([ID])
)
GO
