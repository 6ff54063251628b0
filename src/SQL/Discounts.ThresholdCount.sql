SELECT COUNT(*) FROM [dbo].[DiscountThresholds] WHERE [IDDiscount] = @IDDiscount;
