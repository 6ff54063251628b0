SELECT CAST(ISNULL(SUM([dbo].[OrderLineToBeRealised](l.[IDOrderLine])), 0) AS decimal(18,4))
FROM [dbo].[OrderLines] l
JOIN [dbo].[Orders] o ON o.[IDOrder] = l.[IDOrder]
LEFT JOIN [dbo].[OrderStatus] s ON s.[IDOrderStatus] = o.[IDOrderStatus]
WHERE l.[IDItem] = @ItemID AND l.[IDOrderLine] <> @ExcludeOrderLineID AND o.[IDOrderType] = @OrderType
  AND ISNULL(s.[IsArchive], 0) = 0 AND (ISNULL(s.[SetUpAction], 0) & 256) = 0
