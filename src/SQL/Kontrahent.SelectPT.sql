SELECT TOP 1 * FROM [dbo].[Kontrahent] WHERE [Nazwa] = @Name ORDER BY ISNULL([Archiwalny], 0), [IDKontrahenta]
