SELECT CAST(CASE WHEN ISNULL(SUM(l.[Quantity]), 0) = 0 THEN 0
    ELSE SUM(CASE WHEN [dbo].[OrderLineRealization](l.[IDOrderLine]) > l.[Quantity] THEN l.[Quantity] ELSE [dbo].[OrderLineRealization](l.[IDOrderLine]) END) * 100 / SUM(l.[Quantity]) END AS decimal(18,4))
FROM [dbo].[OrderLines] l
WHERE l.[IDOrder] = @IDOrder AND l.[IDItem] IS NOT NULL AND l.[Quantity] > 0
