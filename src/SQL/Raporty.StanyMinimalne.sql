-- Items below their minimum stock, in every warehouse.
SELECT mg.[Nazwa] AS [Magazyn], t.[Nazwa] AS [Towar], t.[KodKreskowy] AS [Kod kreskowy], j.[Nazwa] AS [Jednostka],
    CAST(t.[StanMinimalny] AS decimal(18,4)) AS [Stan minimalny],
    CAST([dbo].[ItemOnStock](t.[IDTowaru]) AS decimal(18,4)) AS [Stan]
FROM [dbo].[Towar] t
JOIN [dbo].[Magazyn] mg ON mg.[IDMagazynu] = t.[IDMagazynu]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE ISNULL(t.[Archiwalny], 0) = 0 AND ISNULL(t.[Usluga], 0) = 0 AND ISNULL(t.[StanMinimalny], 0) > 0
  AND [dbo].[ItemOnStock](t.[IDTowaru]) < t.[StanMinimalny]
ORDER BY mg.[Nazwa], t.[Nazwa]
