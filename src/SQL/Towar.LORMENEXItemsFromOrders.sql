SELECT DISTINCT t.[IDTowaru], t.[Nazwa], t.[KodKreskowy] AS [Kod kreskowy]
FROM [dbo].[Towar] t
JOIN [dbo].[OrderLines] l ON l.[IDItem] = t.[IDTowaru]
JOIN [dbo].[Orders] o ON o.[IDOrder] = l.[IDOrder]
WHERE o.[IDWarehouse] = @IDMagazynu AND (@Type IS NULL OR @Type <= 0 OR o.[IDOrderType] = @Type)
  AND (@DateFrom IS NULL OR o.[Date] >= @DateFrom) AND (@DateTo IS NULL OR o.[Date] <= @DateTo)
