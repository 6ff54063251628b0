SELECT -1 AS [IDRentalStatus], N'' AS [Name], 0 AS [Ord]
UNION ALL
SELECT [IDRentalStatus], [Name], 1 FROM [dbo].[RentalStatus]
ORDER BY [Ord], [Name]
