-- Stock of warehouse A set against warehouse B, items matched by name: only items A has on stock and B has none of.
SELECT q.* FROM (
    SELECT a.[IDTowaru], a.[Nazwa], a.[KodKreskowy] AS [Kod kreskowy],
        CAST([dbo].[ItemOnStock](a.[IDTowaru]) AS decimal(18,4)) AS [Stan],
        CAST(ISNULL((SELECT SUM([dbo].[ItemOnStock](b.[IDTowaru])) FROM [dbo].[Towar] b WHERE b.[IDMagazynu] = @IDMagazynuB AND b.[Nazwa] = a.[Nazwa]), 0) AS decimal(18,4)) AS [Stan w magazynie B]
    FROM [dbo].[Towar] a
    WHERE a.[IDMagazynu] = @IDMagazynuA AND ISNULL(a.[Archiwalny], 0) = 0 AND ISNULL(a.[Usluga], 0) = 0) q
WHERE q.[Stan] > 0 AND q.[Stan w magazynie B] <= 0
