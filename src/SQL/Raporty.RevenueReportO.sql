-- Turnover per contractor on the orders of a type in the period (net, base currency).
SELECT o.[IDAccount] AS [IDKontrahenta], k.[Nazwa] AS [Kontrahent], k.[NIP],
    CAST(SUM(CASE WHEN o.[IDOrderType] = @NegativeDocType THEN -1 ELSE 1 END * [dbo].[OrderValue](o.[IDOrder], 1)) AS decimal(18,2)) AS [Obroty]
FROM [dbo].[Orders] o
JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = o.[IDAccount]
WHERE o.[IDWarehouse] = @WarehouseID AND o.[Date] >= @DateFrom AND o.[Date] <= @DateTo
  AND o.[IDOrderType] IN (@PositiveDocType, @NegativeDocType)
GROUP BY o.[IDAccount], k.[Nazwa], k.[NIP]
