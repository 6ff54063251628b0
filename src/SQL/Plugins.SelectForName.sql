SELECT [IDPlugin], [Name], [Version], [Data] FROM [dbo].[Plugins] WHERE [Name] = @Name ORDER BY [IDPlugin]
