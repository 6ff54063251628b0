-- Items below their minimum stock in the item groups listed in the settings (@GRUPY: their IDs, comma-separated).
SELECT mg.[Nazwa] AS [Magazyn], g.[Nazwa] AS [Grupa], t.[Nazwa] AS [Towar], t.[KodKreskowy] AS [Kod kreskowy], j.[Nazwa] AS [Jednostka],
    CAST(t.[StanMinimalny] AS decimal(18,4)) AS [Stan minimalny],
    CAST([dbo].[ItemOnStock](t.[IDTowaru]) AS decimal(18,4)) AS [Stan]
FROM [dbo].[Towar] t
JOIN [dbo].[Magazyn] mg ON mg.[IDMagazynu] = t.[IDMagazynu]
JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE ISNULL(t.[Archiwalny], 0) = 0 AND ISNULL(t.[Usluga], 0) = 0 AND ISNULL(t.[StanMinimalny], 0) > 0
  AND g.[IDGrupyTowarow] IN (@GRUPY)
  AND [dbo].[ItemOnStock](t.[IDTowaru]) < t.[StanMinimalny]
ORDER BY mg.[Nazwa], g.[Nazwa], t.[Nazwa]
