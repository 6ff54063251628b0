SELECT COUNT(*) FROM [dbo].[OrderLines] l
WHERE l.[IDOrder] = @ID AND l.[IDItem] IS NOT NULL
  AND ISNULL(l.[Quantity], 0) > ISNULL((SELECT SUM(rl.[Quantity]) FROM [dbo].[ReservationLines] rl WHERE rl.[IDOrderLine] = l.[IDOrderLine]), 0)
