DELETE FROM [dbo].[DiscountAccounts] WHERE [IDDiscount] = @IDDiscount AND [IDAccount] = @IDAccount;
