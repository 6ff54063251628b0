SELECT [KodBiblioteki] FROM [dbo].[Biblioteka] WHERE [IDBiblioteki] = @LibraryID;
