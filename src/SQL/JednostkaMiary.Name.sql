SELECT [Nazwa] FROM [dbo].[JednostkaMiary] WHERE [IDJednostkiMiary] = @ID
