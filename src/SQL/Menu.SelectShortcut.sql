SELECT TOP 1 [Skrot] FROM [dbo].[Menu] WHERE [Zmienna] = @Name ORDER BY [IDMenu]
