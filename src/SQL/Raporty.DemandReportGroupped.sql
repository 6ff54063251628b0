-- Demand of orders (or offers) of a type in the period summed per item, with the stock and the shortfall.
SELECT MIN(l.[IDOrderLine]) AS [IDOrderLine], t.[IDTowaru], t.[Nazwa], t.[KodKreskowy] AS [Kod kreskowy], j.[Nazwa] AS [Jednostka],
    CAST(SUM(l.[Quantity]) AS decimal(18,4)) AS [Ilość],
    CAST(SUM([dbo].[OrderLineToBeRealised](l.[IDOrderLine])) AS decimal(18,4)) AS [Do realizacji],
    CAST([dbo].[ItemOnStock](t.[IDTowaru]) AS decimal(18,4)) AS [Stan],
    CAST(CASE WHEN SUM([dbo].[OrderLineToBeRealised](l.[IDOrderLine])) > [dbo].[ItemOnStock](t.[IDTowaru])
              THEN SUM([dbo].[OrderLineToBeRealised](l.[IDOrderLine])) - [dbo].[ItemOnStock](t.[IDTowaru]) ELSE 0 END AS decimal(18,4)) AS [Brakuje]
FROM [dbo].[OrderLines] l
JOIN [dbo].[Orders] o ON o.[IDOrder] = l.[IDOrder]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE o.[IDWarehouse] = @WarehouseID AND o.[IDOrderType] = @Type AND o.[Date] >= @DateFrom AND o.[Date] <= @DateTo
  AND (@Status IS NULL OR @Status <= 0 OR o.[IDOrderStatus] = @Status)
  AND (@IDItem IS NULL OR l.[IDItem] = @IDItem)
  AND (@IDAccount IS NULL OR o.[IDAccount] = @IDAccount)
GROUP BY t.[IDTowaru], t.[Nazwa], t.[KodKreskowy], j.[Nazwa]
