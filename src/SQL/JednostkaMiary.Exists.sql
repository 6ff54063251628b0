SELECT COUNT(*) FROM [dbo].[JednostkaMiary] WHERE [Nazwa] = @Nazwa
