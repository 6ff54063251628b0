IF NOT EXISTS (SELECT 1 FROM [dbo].[DiscountAccounts] WHERE [IDDiscount] = @IDDiscount AND [IDAccount] = @IDAccount)
    INSERT INTO [dbo].[DiscountAccounts] ([IDDiscount], [IDAccount]) VALUES (@IDDiscount, @IDAccount);
SELECT TOP 1 [IDDiscountAccount] FROM [dbo].[DiscountAccounts] WHERE [IDDiscount] = @IDDiscount AND [IDAccount] = @IDAccount ORDER BY [IDDiscountAccount];
