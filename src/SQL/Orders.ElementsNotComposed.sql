SELECT t.[Nazwa], CAST(SUM(ISNULL(l.[Quantity], 0)) AS decimal(18,4)) AS [ilosc]
FROM [dbo].[OrderLines] l
JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
WHERE l.[IDOrder] = @DocID AND l.[IDItem] IN (@Items)
  AND NOT EXISTS (SELECT 1 FROM [dbo].[ItemComponents] c WHERE c.[IDItem] = l.[IDItem])
GROUP BY t.[Nazwa]
