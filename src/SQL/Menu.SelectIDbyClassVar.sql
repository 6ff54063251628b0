SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = @ClassName AND [Zmienna] = @Variable ORDER BY [IDMenu]
