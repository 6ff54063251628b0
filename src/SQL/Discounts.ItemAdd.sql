IF NOT EXISTS (SELECT 1 FROM [dbo].[DiscountItems] WHERE [IDDiscount] = @IDDiscount AND [IDItem] = @IDItem)
    INSERT INTO [dbo].[DiscountItems] ([IDDiscount], [IDItem]) VALUES (@IDDiscount, @IDItem);
SELECT TOP 1 [IDDiscountItem] FROM [dbo].[DiscountItems] WHERE [IDDiscount] = @IDDiscount AND [IDItem] = @IDItem ORDER BY [IDDiscountItem];
