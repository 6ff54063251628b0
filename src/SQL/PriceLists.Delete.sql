UPDATE [dbo].[Kontrahent] SET [IDPriceList] = NULL WHERE [IDPriceList] = @ID;
DELETE FROM [dbo].[PriceListItems] WHERE [IDPriceList] = @ID;
DELETE FROM [dbo].[PriceLists] WHERE [IDPriceList] = @ID;
