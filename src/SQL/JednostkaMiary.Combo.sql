SELECT TOP 100 PERCENT [IDJednostkiMiary], [Nazwa] FROM [dbo].[JednostkaMiary] ORDER BY [Nazwa]
