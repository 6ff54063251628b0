SELECT ISNULL((SELECT TOP 1 [IDKontrahenta] FROM [dbo].[Kontrahent] WHERE [CzyFirma] = 1 AND [CzyGlownaFirma] = 1 AND ISNULL([Archiwalny], 0) = 0 ORDER BY [IDKontrahenta]), -1)
