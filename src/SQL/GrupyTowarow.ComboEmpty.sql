SELECT -1 AS [IDGrupyTowarow], N'' AS [Nazwa], 0 AS [Ord]
UNION ALL
SELECT [IDGrupyTowarow], [Nazwa], 1 FROM [dbo].[GrupyTowarow] WHERE [IDMagazynu] = @IDMagazynu
ORDER BY [Ord], [Nazwa]
