SELECT [IDCurrency] FROM [dbo].[PriceLists] WHERE [IDPriceList] = @ID;
