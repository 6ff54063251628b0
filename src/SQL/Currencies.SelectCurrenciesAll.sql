-- All currencies, with an "all" entry (ID 0) first.
SELECT 0 AS [IDCurrency], N'*' AS [ShortName], N'' AS [Name], 0 AS [Ord]
UNION ALL
SELECT [IDCurrency], [ShortName], [Name], 1 FROM [dbo].[Currencies]
ORDER BY [Ord], [ShortName]
