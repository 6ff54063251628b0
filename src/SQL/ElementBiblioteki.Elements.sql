SELECT [IDElementuBiblioteki] FROM [dbo].[ElementBiblioteki] WHERE [IDBiblioteki] = @IDBiblioteki ORDER BY [IDElementuBiblioteki];
