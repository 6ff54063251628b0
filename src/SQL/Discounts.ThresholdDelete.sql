DELETE FROM [dbo].[DiscountThresholds] WHERE [IDDiscountThreshold] = @IDDiscountThreshold;
