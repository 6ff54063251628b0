SELECT CAST(ISNULL([Archiwalny], 0) AS bit) FROM [dbo].[Kontrahent] WHERE [IDKontrahenta] = @ID
