SELECT [IDOrder] AS [ID], [Number]
FROM [dbo].[Orders]
WHERE [IDOrderType] = @DocType AND [IDWarehouse] = @WarehouseID AND [Date] BETWEEN @DateFrom AND @DateTo
ORDER BY [Date], [IDOrder]
