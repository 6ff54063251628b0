DELETE FROM [dbo].[PriceListItems] WHERE [IDPriceListItem] = @ID;
