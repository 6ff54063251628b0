SELECT o.[IDOrder], o.[Number], s.[Name] AS [Status]
FROM [dbo].[Orders] o
LEFT JOIN [dbo].[OrderStatus] s ON s.[IDOrderStatus] = o.[IDOrderStatus]
WHERE o.[IDOrderType] = 15 AND o.[IDAccount] IN (@Accounts)
  AND o.[Date] BETWEEN @DateFrom AND @DateTo AND o.[IDWarehouse] = @MagID
  AND ISNULL(s.[IsArchive], 0) = 0
ORDER BY o.[Date], o.[IDOrder]
