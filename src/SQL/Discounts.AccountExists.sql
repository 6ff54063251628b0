SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[DiscountAccounts] WHERE [IDDiscount] = @IDDiscount AND [IDAccount] = @IDAccount) THEN 1 ELSE 0 END;
