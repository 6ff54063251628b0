-- Items of the demand report that are services or archived (they cannot be ordered from a supplier).
SELECT DISTINCT t.[Nazwa] AS [Nazwa towaru]
FROM [dbo].[OrderLines] l
JOIN [dbo].[Orders] o ON o.[IDOrder] = l.[IDOrder]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
WHERE o.[IDWarehouse] = @WarehouseID AND o.[IDOrderType] = @Type AND o.[Date] >= @DateFrom AND o.[Date] <= @DateTo
  AND (@Status IS NULL OR @Status <= 0 OR o.[IDOrderStatus] = @Status)
  AND (@IDItem IS NULL OR l.[IDItem] = @IDItem)
  AND (@IDAccount IS NULL OR o.[IDAccount] = @IDAccount)
  AND (ISNULL(t.[Usluga], 0) <> 0 OR ISNULL(t.[Archiwalny], 0) = 1)
  AND [dbo].[OrderLineToBeRealised](l.[IDOrderLine]) > 0
