SELECT [IDPlugin], [Name] AS [Nazwa], [Version] AS [Wersja] FROM [dbo].[Plugins]
