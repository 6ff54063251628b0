UPDATE [dbo].[Kontrahent] SET [IDDiscount] = NULL WHERE [IDDiscount] = @ID;
DELETE FROM [dbo].[DiscountThresholds] WHERE [IDDiscount] = @ID;
DELETE FROM [dbo].[DiscountItems] WHERE [IDDiscount] = @ID;
DELETE FROM [dbo].[DiscountAccounts] WHERE [IDDiscount] = @ID;
DELETE FROM [dbo].[Discounts] WHERE [IDDiscount] = @ID;
