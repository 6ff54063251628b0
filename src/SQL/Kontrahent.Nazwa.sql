SELECT [Nazwa] FROM [dbo].[Kontrahent] WHERE [IDKontrahenta] = @IDKontrahenta
