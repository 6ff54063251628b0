DELETE FROM [dbo].[SupplyAddress] WHERE [IDAccount] = @IDKontrahenta;
DELETE FROM [dbo].[DiscountAccounts] WHERE [IDAccount] = @IDKontrahenta;
DELETE FROM [dbo].[AccountTemplatesSettings] WHERE [IDAccount] = @IDKontrahenta;
DELETE FROM [dbo].[Kontrahent] WHERE [IDKontrahenta] = @IDKontrahenta;
