SELECT [IDKontrahenta], [Nazwa] FROM [dbo].[Kontrahent] WHERE [IDPriceList] = @ID ORDER BY [Nazwa];
