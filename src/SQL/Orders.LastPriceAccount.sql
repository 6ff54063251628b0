SELECT TOP 1 l.[PriceNet], l.[PriceGross]
FROM [dbo].[OrderLines] l
JOIN [dbo].[Orders] o ON o.[IDOrder] = l.[IDOrder]
WHERE l.[IDItem] = @ItemID AND o.[IDOrderType] = @Type AND o.[IDAccount] = @AccountID
  AND (@Date IS NULL OR o.[Date] <= @Date)
ORDER BY o.[Date] DESC, l.[IDOrderLine] DESC
