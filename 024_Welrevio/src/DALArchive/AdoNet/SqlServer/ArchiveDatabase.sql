-- Creates an archive database and its value tables. SQLServerObjectDao replaces DATABASE_NAME with
-- the archive database name and %PATH% with its folder (empty: the server's default data folder).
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

IF OBJECT_ID(N'dbo.ArchivedValues', N'U') IS NULL
CREATE TABLE [dbo].[ArchivedValues] (
	[ObjectPropertyID] int NOT NULL,
	[TimestampGMT] datetime NOT NULL,
	[Index] int NOT NULL,
	[Value] float NULL,
	[StatusID] int NOT NULL,
	CONSTRAINT [PK_ArchivedValues] PRIMARY KEY CLUSTERED ([ObjectPropertyID], [TimestampGMT], [Index])
)
GO

IF OBJECT_ID(N'dbo.ArchivedStringValues', N'U') IS NULL
CREATE TABLE [dbo].[ArchivedStringValues] (
	[ObjectPropertyID] int NOT NULL,
	[TimestampGMT] datetime NOT NULL,
	[Index] int NOT NULL,
	[StringValue] nvarchar(1000) NULL,
	[StatusID] int NOT NULL,
	CONSTRAINT [PK_ArchivedStringValues] PRIMARY KEY CLUSTERED ([ObjectPropertyID], [TimestampGMT], [Index])
)
GO
