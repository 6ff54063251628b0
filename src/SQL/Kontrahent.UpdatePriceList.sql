UPDATE [dbo].[Kontrahent] SET [IDPriceList] = @PriceListID WHERE [IDKontrahenta] = @AccountID
