SELECT [IDKraju], [Nazwa], [Kod] FROM [dbo].[Kraj] ORDER BY [Nazwa]
