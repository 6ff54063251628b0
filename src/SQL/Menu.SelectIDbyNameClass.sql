SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Nazwa] = @Name AND [Klasa] = @Class ORDER BY [IDMenu]
