SELECT MIN(t.[IDTowaru]) AS [IDTowaru], t.[Nazwa], t.[KodKreskowy] AS [Kod kreskowy], g.[Nazwa] AS [Grupa], j.[Nazwa] AS [Jednostka],
    CAST(SUM(s.[ilosc]) AS decimal(18,4)) AS [ilość],
    CAST(CASE WHEN SUM(s.[ilosc]) <> 0 THEN SUM(s.[wartosc]) / SUM(s.[ilosc]) ELSE 0 END AS decimal(18,4)) AS [Cena jednostkowa],
    CAST(SUM(s.[wartosc]) AS decimal(18,2)) AS [Wartość],
    MAX(t.[StanMinimalny]) AS [Stan minimalny], MAX(t.[StanMaksymalny]) AS [Stan maksymalny]
FROM [dbo].[StanyWDniu](@DataMax) s
JOIN [dbo].[Towar] t ON t.[IDTowaru] = s.[IDTowaru]
JOIN [dbo].[UprawnieniaDoMagazynow] u ON u.[IDMagazynu] = s.[IDMagazynu] AND u.[IDUzytkownika] = @IDUzytkownika AND u.[Uprawniony] = 1
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE (s.[IDMagazynu] IN (@MagIDs) OR COALESCE(@MagIDs, NULL) IS NULL)
  AND (@GroupName IS NULL OR g.[Nazwa] = @GroupName)
  AND (ISNULL(@IDJednostkiMiary, 0) = 0 OR t.[IDJednostkiMiary] = @IDJednostkiMiary)
  AND (@IncArchive = 1 OR ISNULL(t.[Archiwalny], 0) = 0)
GROUP BY t.[Nazwa], t.[KodKreskowy], g.[Nazwa], j.[Nazwa]
HAVING (@StanMin = 0 OR SUM(s.[ilosc]) < MAX(ISNULL(t.[StanMinimalny], 0)))
   AND (@StanMax = 0 OR SUM(s.[ilosc]) > MAX(ISNULL(t.[StanMaksymalny], 0)))
