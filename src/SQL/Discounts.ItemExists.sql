SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[DiscountItems] WHERE [IDDiscount] = @IDDiscount AND [IDItem] = @IDItem) THEN 1 ELSE 0 END;
