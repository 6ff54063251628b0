SELECT TOP 1 [Zmienna] FROM [dbo].[Menu] WHERE [Skrot] = @Shortcut AND [Skrot] > 0 ORDER BY [IDMenu]
