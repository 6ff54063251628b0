SELECT [IDRoli], [NazwaRoli] AS [Nazwa Roli]
FROM [dbo].[Rola]
ORDER BY [IDRoli]
