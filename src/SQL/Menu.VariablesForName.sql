SELECT [Zmienna] AS [zmienna] FROM [dbo].[Menu] WHERE [Nazwa] = @Name ORDER BY [IDMenu]
