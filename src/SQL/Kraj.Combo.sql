SELECT TOP 100 PERCENT [IDKraju], [Nazwa], [Kod] FROM [dbo].[Kraj] ORDER BY [Nazwa]
