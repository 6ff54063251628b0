INSERT INTO [dbo].[JednostkaMiary] ([Nazwa], [CzyDomyslna]) VALUES (@Nazwa, 0);
SELECT CAST(SCOPE_IDENTITY() AS int)
