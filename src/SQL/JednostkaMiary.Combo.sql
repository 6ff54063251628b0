SELECT [IDJednostkiMiary], [Nazwa] FROM [dbo].[JednostkaMiary] ORDER BY [Nazwa]
