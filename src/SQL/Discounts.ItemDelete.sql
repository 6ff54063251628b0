DELETE FROM [dbo].[DiscountItems] WHERE [IDDiscount] = @IDDiscount AND [IDItem] = @IDItem;
