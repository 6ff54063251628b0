-- Lines of orders (or offers) of a type in the period, with what is left to realize, the stock and the
-- shortfall of each item. The order, the item and its figures come first: the window's grid shows a new layout's
-- first ten columns and starts the rest hidden.
SELECT l.[IDOrderLine], o.[Number] AS [Zamówienie], o.[Date] AS [Data], k.[Nazwa] AS [Kontrahent], s.[Name] AS [Status],
    t.[Nazwa], j.[Nazwa] AS [Jednostka],
    CAST(l.[Quantity] AS decimal(18,4)) AS [Ilość],
    CAST([dbo].[OrderLineToBeRealised](l.[IDOrderLine]) AS decimal(18,4)) AS [Do realizacji],
    CAST([dbo].[ItemOnStock](l.[IDItem]) AS decimal(18,4)) AS [Stan],
    CAST(CASE WHEN [dbo].[OrderLineToBeRealised](l.[IDOrderLine]) > [dbo].[ItemOnStock](l.[IDItem])
              THEN [dbo].[OrderLineToBeRealised](l.[IDOrderLine]) - [dbo].[ItemOnStock](l.[IDItem]) ELSE 0 END AS decimal(18,4)) AS [Brakuje],
    t.[KodKreskowy] AS [Kod kreskowy], o.[IDOrder]
FROM [dbo].[OrderLines] l
JOIN [dbo].[Orders] o ON o.[IDOrder] = l.[IDOrder]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = o.[IDAccount]
LEFT JOIN [dbo].[OrderStatus] s ON s.[IDOrderStatus] = o.[IDOrderStatus]
WHERE o.[IDWarehouse] = @WarehouseID AND o.[IDOrderType] = @Type AND o.[Date] >= @DateFrom AND o.[Date] <= @DateTo
  AND (@Status IS NULL OR @Status <= 0 OR o.[IDOrderStatus] = @Status)
  AND (@IDItem IS NULL OR l.[IDItem] = @IDItem)
  AND (@IDAccount IS NULL OR o.[IDAccount] = @IDAccount)
