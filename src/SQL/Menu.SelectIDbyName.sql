SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Nazwa] = @Name ORDER BY [IDMenu]
