SELECT NULL AS [IDRodzajuTransportu], N'' AS [Nazwa], 0 AS [Ord]
UNION ALL
SELECT [IDRodzajuTransportu], [Nazwa], 1 FROM [dbo].[RodzajTransportu]
ORDER BY [Ord], [Nazwa]
