INSERT INTO [dbo].[PriceListItems] ([IDPriceList], [IDItem], [IsItemGroup], [Price], [Discount], [PriceAsDiscount], [IDUser], [Remarks])
VALUES (@IDPriceList, @IDItem, 0, @Price, @Discount, @IsPriceAsDiscount, @IDUser, @Remarks);
