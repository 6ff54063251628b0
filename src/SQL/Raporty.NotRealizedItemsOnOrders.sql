-- Order lines of a type in the period not yet fully realized, with what is left. The order, the item, its unit and
-- the line's figures come first: the window's grid shows a new layout's first ten columns and starts the rest hidden.
SELECT l.[IDOrderLine], o.[IDOrder], o.[Number] AS [Zamówienie],
    t.[Nazwa] AS [Towar], j.[Nazwa] AS [Jednostka],
    CAST(l.[Quantity] AS decimal(18,4)) AS [Zamówiono],
    CAST([dbo].[OrderLineRealization](l.[IDOrderLine]) AS decimal(18,4)) AS [Zrealizowano],
    CAST([dbo].[OrderLineToBeRealised](l.[IDOrderLine]) AS decimal(18,4)) AS [Do realizacji],
    l.[PriceNet] AS [Cena netto], l.[PriceGross] AS [Cena brutto],
    l.[PriceNet] AS [Cena],
    CAST(ROUND([dbo].[OrderLineToBeRealised](l.[IDOrderLine]) * (ISNULL(l.[PriceNet], 0) - ISNULL(l.[Discount], 0)), 2) AS decimal(18,2)) AS [Wartość netto],
    CAST(ROUND([dbo].[OrderLineToBeRealised](l.[IDOrderLine]) * ISNULL(l.[PriceGross], 0), 2) AS decimal(18,2)) AS [Wartość brutto],
    CAST(ROUND([dbo].[OrderLineToBeRealised](l.[IDOrderLine]) * (ISNULL(l.[PriceNet], 0) - ISNULL(l.[Discount], 0)), 2) AS decimal(18,2)) AS [Wartość],
    o.[Date] AS [Data], k.[Nazwa] AS [Kontrahent], s.[Name] AS [Status], t.[KodKreskowy] AS [Kod kreskowy]
FROM [dbo].[OrderLines] l
JOIN [dbo].[Orders] o ON o.[IDOrder] = l.[IDOrder]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = o.[IDAccount]
LEFT JOIN [dbo].[OrderStatus] s ON s.[IDOrderStatus] = o.[IDOrderStatus]
WHERE o.[IDOrderType] = @OrderType AND o.[IDWarehouse] = @WarehouseID AND o.[Date] >= @DateMin AND o.[Date] <= @DateMax
  AND (@AccountID IS NULL OR o.[IDAccount] = @AccountID)
  AND (@ItemID IS NULL OR l.[IDItem] = @ItemID)
  AND [dbo].[OrderLineToBeRealised](l.[IDOrderLine]) > 0
