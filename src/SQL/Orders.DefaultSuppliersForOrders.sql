SELECT DISTINCT ISNULL(t.[IDDostawcy], -1) AS [IDDostawcy], ISNULL(k.[Nazwa], N'') AS [Nazwa]
FROM [dbo].[OrderLines] l
JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = t.[IDDostawcy]
WHERE l.[IDOrder] IN (@Orders)
ORDER BY [Nazwa]
