SELECT TOP 1 [IDBiblioteki] FROM [dbo].[Biblioteka] WHERE [KodBiblioteki] = @Barcode ORDER BY ISNULL([Archiwum], 0), [IDBiblioteki];
