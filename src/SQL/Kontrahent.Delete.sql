IF EXISTS (SELECT 1 FROM [dbo].[RuchMagazynowy] WHERE [IDKontrahenta] = @IDKontrahenta)
    OR EXISTS (SELECT 1 FROM [dbo].[Invoices] WHERE [IDAccount] = @IDKontrahenta)
    OR EXISTS (SELECT 1 FROM [dbo].[Orders] WHERE [IDAccount] = @IDKontrahenta)
    RAISERROR (N'Kontrahent jest powiązany z dokumentami.', 16, 1)
ELSE
BEGIN
DELETE FROM [dbo].[SupplyAddress] WHERE [IDAccount] = @IDKontrahenta;
DELETE FROM [dbo].[DiscountAccounts] WHERE [IDAccount] = @IDKontrahenta;
DELETE FROM [dbo].[AccountTemplatesSettings] WHERE [IDAccount] = @IDKontrahenta;
DELETE FROM [dbo].[Kontrahent] WHERE [IDKontrahenta] = @IDKontrahenta;
END
