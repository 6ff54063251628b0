-- Demand of orders (or offers) of a type per item: what is left to realize, less the stock when asked.
SELECT t.[IDTowaru], t.[Nazwa] AS [Nazwa towaru], t.[KodKreskowy] AS [Kod kreskowy], j.[Nazwa] AS [Jednostka],
    CAST(SUM([dbo].[OrderLineToBeRealised](l.[IDOrderLine])) AS decimal(18,4)) AS [Do realizacji],
    CAST([dbo].[ItemOnStock](t.[IDTowaru]) AS decimal(18,4)) AS [Stan],
    CAST(CASE WHEN @UseStock = 1 THEN CASE WHEN SUM([dbo].[OrderLineToBeRealised](l.[IDOrderLine])) > [dbo].[ItemOnStock](t.[IDTowaru])
                                           THEN SUM([dbo].[OrderLineToBeRealised](l.[IDOrderLine])) - [dbo].[ItemOnStock](t.[IDTowaru]) ELSE 0 END
              ELSE SUM([dbo].[OrderLineToBeRealised](l.[IDOrderLine])) END AS decimal(18,4)) AS [Zapotrzebowanie]
FROM [dbo].[OrderLines] l
JOIN [dbo].[Orders] o ON o.[IDOrder] = l.[IDOrder]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE o.[IDWarehouse] = @WarehouseID AND o.[IDOrderType] = @Type AND o.[Date] >= @DateFrom AND o.[Date] <= @DateTo
  AND (@Status IS NULL OR @Status <= 0 OR o.[IDOrderStatus] = @Status)
  AND (@IDItem IS NULL OR l.[IDItem] = @IDItem)
  AND (@IDAccount IS NULL OR o.[IDAccount] = @IDAccount)
GROUP BY t.[IDTowaru], t.[Nazwa], t.[KodKreskowy], j.[Nazwa]
