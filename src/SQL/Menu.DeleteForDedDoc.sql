-- Removes the menu entries of a derived document type with their rights.
DELETE FROM [dbo].[FormPermissions] WHERE [MenuID] IN (SELECT [IDMenu] FROM [dbo].[Menu] WHERE [IDDocumentType] = @TypeID);
DELETE FROM [dbo].[UprawnienieRoli] WHERE [IDMenu] IN (SELECT [IDMenu] FROM [dbo].[Menu] WHERE [IDDocumentType] = @TypeID);
DELETE FROM [dbo].[Menu] WHERE [IDDocumentType] = @TypeID;
