SELECT TOP 100 PERCENT [IDCurrency], [ShortName] AS [Kod waluty], [ShortName] AS [Skrót], [Name] AS [Nazwa], [Symbol]
FROM [dbo].[Currencies]
ORDER BY [ShortName]
