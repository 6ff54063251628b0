SELECT [IDJednostkiMiary], [Nazwa], [CzyDomyslna] FROM [dbo].[JednostkaMiary] ORDER BY [Nazwa]
