SELECT [Number] FROM [dbo].[Invoices] WHERE [IDAccount] IN (@IDs) ORDER BY [Number]
