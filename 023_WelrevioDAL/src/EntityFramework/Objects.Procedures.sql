-- Stored procedures behind the function imports of the entity model (ObjectsEntities).
-- The three inserts write the reserved (negative) IDs of system entries and return the ID written.
USE [DATABASE_NAME]
GO

IF OBJECT_ID(N'dbo.InsertSystemObjectType', N'P') IS NOT NULL
	DROP PROCEDURE [dbo].[InsertSystemObjectType]
GO

CREATE PROCEDURE [dbo].[InsertSystemObjectType]
	@ID int,
	@Name nvarchar(255),
	@Description nvarchar(1000),
	@ApplicationID int,
	@Sealed bit
AS
BEGIN
	SET NOCOUNT ON;
	SET IDENTITY_INSERT [dbo].[ObjectTypes] ON;
	INSERT INTO [dbo].[ObjectTypes] ([ID], [Name], [Description], [ApplicationID], [LastChange], [Deleted], [Sealed])
	VALUES (@ID, @Name, @Description, @ApplicationID, GETUTCDATE(), 0, ISNULL(@Sealed, 0));
	SET IDENTITY_INSERT [dbo].[ObjectTypes] OFF;
	SELECT CAST(@ID AS decimal(38, 0));
END
GO

IF OBJECT_ID(N'dbo.InsertSystemProperty', N'P') IS NOT NULL
	DROP PROCEDURE [dbo].[InsertSystemProperty]
GO

CREATE PROCEDURE [dbo].[InsertSystemProperty]
	@ID int,
	@Name nvarchar(255),
	@Description nvarchar(1000),
	@TypeID int,
	@UnitID int
AS
BEGIN
	SET NOCOUNT ON;
	SET IDENTITY_INSERT [dbo].[PropertyDefinitions] ON;
	INSERT INTO [dbo].[PropertyDefinitions] ([ID], [Name], [Description], [TypeID], [UnitID], [LastChange], [Deleted], [ApplicationID])
	VALUES (@ID, @Name, @Description, @TypeID, @UnitID, GETUTCDATE(), 0, NULL);
	SET IDENTITY_INSERT [dbo].[PropertyDefinitions] OFF;
	SELECT CAST(@ID AS decimal(38, 0));
END
GO

IF OBJECT_ID(N'dbo.InsertObjectTypeReference', N'P') IS NOT NULL
	DROP PROCEDURE [dbo].[InsertObjectTypeReference]
GO

CREATE PROCEDURE [dbo].[InsertObjectTypeReference]
	@ID int,
	@ParentObjectTypeID int,
	@ReferenceObjectTypeID int,
	@IsCollection int,
	@Order int,
	@Name nvarchar(255)
AS
BEGIN
	SET NOCOUNT ON;
	SET IDENTITY_INSERT [dbo].[ObjectTypeReferences] ON;
	INSERT INTO [dbo].[ObjectTypeReferences] ([ID], [ParentObjectTypeID], [ReferenceObjectTypeID], [IsCollection], [Order], [Name])
	VALUES (@ID, @ParentObjectTypeID, @ReferenceObjectTypeID, CASE WHEN ISNULL(@IsCollection, 0) = 0 THEN 0 ELSE 1 END, ISNULL(@Order, 0), @Name);
	SET IDENTITY_INSERT [dbo].[ObjectTypeReferences] OFF;
	SELECT CAST(@ID AS decimal(38, 0));
END
GO

IF OBJECT_ID(N'dbo.ValidateObjectTypeHierarchy', N'P') IS NOT NULL
	DROP PROCEDURE [dbo].[ValidateObjectTypeHierarchy]
GO

-- Returns how often @ParentObjectTypeID stands in the hierarchy below @ReferenceObjectTypeID
-- (the reference type itself included): above zero, a reference from the parent to the
-- reference type would close a cycle.
CREATE PROCEDURE [dbo].[ValidateObjectTypeHierarchy]
	@ReferenceObjectTypeID int,
	@ParentObjectTypeID int
AS
BEGIN
	SET NOCOUNT ON;
	WITH Hierarchy ([ObjectTypeID]) AS
	(
		SELECT @ReferenceObjectTypeID
		UNION ALL
		SELECT r.[ReferenceObjectTypeID]
		FROM [dbo].[ObjectTypeReferences] r
		INNER JOIN Hierarchy h ON r.[ParentObjectTypeID] = h.[ObjectTypeID]
		WHERE r.[ReferenceObjectTypeID] <> r.[ParentObjectTypeID]
	)
	SELECT COUNT(*) FROM Hierarchy WHERE [ObjectTypeID] = @ParentObjectTypeID
	OPTION (MAXRECURSION 100);
END
GO
