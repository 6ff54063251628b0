SELECT 0 AS [IDOrderStatus], N'' AS [Name], 0 AS [Ord]
UNION ALL
SELECT [IDOrderStatus], [Name], 1 FROM [dbo].[OrderStatus]
ORDER BY [Ord], [Name]
