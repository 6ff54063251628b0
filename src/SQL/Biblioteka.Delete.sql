UPDATE [dbo].[Towar] SET [IDMaterialLibrary] = NULL WHERE [IDMaterialLibrary] = @IDBiblioteki;
DELETE FROM [dbo].[LibReplacements]
WHERE [IDLibraryElement] IN (SELECT [IDElementuBiblioteki] FROM [dbo].[ElementBiblioteki] WHERE [IDBiblioteki] = @IDBiblioteki);
DELETE FROM [dbo].[ElementBiblioteki] WHERE [IDBiblioteki] = @IDBiblioteki;
DELETE FROM [dbo].[Biblioteka] WHERE [IDBiblioteki] = @IDBiblioteki;
