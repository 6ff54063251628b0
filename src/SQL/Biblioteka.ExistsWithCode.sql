SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[Biblioteka]
                         WHERE [KodBiblioteki] = @Code AND [IDMagazynu] = @MagID AND [IDBiblioteki] <> @ID) THEN 1 ELSE 0 END;
