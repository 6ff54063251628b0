SELECT NULL AS [IDGrupyKosztow], N'' AS [Nazwa], 0 AS [Ord]
UNION ALL
SELECT [IDGrupyKosztow], [Nazwa], 1 FROM [dbo].[GrupyKosztow] WHERE [IDMagazynu] = @IDMagazynu
ORDER BY [Ord], [Nazwa]
