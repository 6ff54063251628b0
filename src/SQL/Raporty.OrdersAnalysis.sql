-- Per item of the chosen warehouses (@Warehouses; -1: all): what customers ordered in the period and is
-- still to be issued, what is ordered from suppliers and still to come, the stock, and what is missing. The item,
-- its unit and its figures come first: the window's grid shows a new layout's first ten columns and starts the rest hidden.
SELECT t.[IDTowaru], t.[Nazwa] AS [Nazwa towaru], j.[Nazwa] AS [Jednostka],
    CAST(x.[ZO] AS decimal(18,4)) AS [Zamówienia odbiorców], CAST(x.[ZD] AS decimal(18,4)) AS [Zamówienia u dostawców],
    CAST([dbo].[ItemOnStock](t.[IDTowaru]) AS decimal(18,4)) AS [Stan],
    CAST(CASE WHEN x.[ZO] - x.[ZD] - [dbo].[ItemOnStock](t.[IDTowaru]) > 0 THEN x.[ZO] - x.[ZD] - [dbo].[ItemOnStock](t.[IDTowaru]) ELSE 0 END AS decimal(18,4)) AS [Do zamówienia],
    CAST([dbo].[ItemAvgPurchasePrice](t.[IDTowaru], NULL) AS decimal(18,4)) AS [Cena jednostkowa],
    CAST([dbo].[ItemOnStockValue](t.[IDTowaru]) AS decimal(18,2)) AS [Wartość],
    t.[CenaSprzedazy] AS [Domyślna cena sprzedaży],
    CAST(x.[ZO] * ISNULL(t.[CenaSprzedazy], 0) AS decimal(18,2)) AS [Domyślna wartość sprzedaży],
    t.[KodKreskowy] AS [Kod kreskowy], mg.[Nazwa] AS [Magazyn]
FROM [dbo].[Towar] t
JOIN (SELECT l.[IDItem],
             SUM(CASE WHEN o.[IDOrderType] = 15 THEN [dbo].[OrderLineToBeRealised](l.[IDOrderLine]) ELSE 0 END) AS [ZO],
             SUM(CASE WHEN o.[IDOrderType] = 14 THEN [dbo].[OrderLineToBeRealised](l.[IDOrderLine]) ELSE 0 END) AS [ZD]
      FROM [dbo].[OrderLines] l JOIN [dbo].[Orders] o ON o.[IDOrder] = l.[IDOrder]
      WHERE o.[IDOrderType] IN (14, 15) AND o.[Date] >= @DateFrom AND o.[Date] <= @DateTo
      GROUP BY l.[IDItem]) x ON x.[IDItem] = t.[IDTowaru]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
LEFT JOIN [dbo].[Magazyn] mg ON mg.[IDMagazynu] = t.[IDMagazynu]
WHERE (t.[IDMagazynu] IN (@Warehouses) OR -1 IN (@Warehouses))
  AND (ISNULL(@UnitID, 0) <= 0 OR t.[IDJednostkiMiary] = @UnitID)
  AND (ISNULL(@GroupID, 0) <= 0 OR t.[IDGrupyTowarow] = @GroupID)
