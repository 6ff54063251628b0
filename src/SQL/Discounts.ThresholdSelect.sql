SELECT * FROM [dbo].[DiscountThresholds] WHERE [IDDiscountThreshold] = @IDDiscountThreshold;
