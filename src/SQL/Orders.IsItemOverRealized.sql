SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[OrderLines] l
    WHERE l.[IDOrder] = @OrderID AND l.[IDItem] = @ItemID
    GROUP BY l.[IDItem]
    HAVING SUM([dbo].[OrderLineRealization](l.[IDOrderLine])) > SUM(ISNULL(l.[Quantity], 0))) THEN 1 ELSE 0 END
