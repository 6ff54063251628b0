SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[RuchMagazynowy] WHERE [IDKontrahenta] = @AccountID)
    OR EXISTS (SELECT 1 FROM [dbo].[Invoices] WHERE [IDAccount] = @AccountID)
    OR EXISTS (SELECT 1 FROM [dbo].[Orders] WHERE [IDAccount] = @AccountID) THEN 1 ELSE 0 END
