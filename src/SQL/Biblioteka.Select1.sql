SELECT [IDBiblioteki], [NazwaBiblioteki], [KodBiblioteki], [IDMagazynu], [IDWarehouseLocation], [Archiwum]
FROM [dbo].[Biblioteka] WHERE [IDBiblioteki] = @LibID;
