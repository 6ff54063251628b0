SELECT TOP 1 [IDOrder] FROM [dbo].[Orders] WHERE [IDOrderType] = @DocType ORDER BY [IDOrder] DESC
