SELECT ISNULL((SELECT TOP 1 [IDKontrahenta] FROM [dbo].[Kontrahent] WHERE [Nazwa] = @Name AND ISNULL([CzyFirma], 0) = 0 ORDER BY ISNULL([Archiwalny], 0), [IDKontrahenta]), -1)
