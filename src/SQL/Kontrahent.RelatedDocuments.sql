SELECT [NrDokumentu] FROM [dbo].[RuchMagazynowy] WHERE [IDKontrahenta] = @AccountID
UNION SELECT CAST([Number] AS nvarchar(255)) FROM [dbo].[Invoices] WHERE [IDAccount] = @AccountID
UNION SELECT CAST([Number] AS nvarchar(255)) FROM [dbo].[Orders] WHERE [IDAccount] = @AccountID
