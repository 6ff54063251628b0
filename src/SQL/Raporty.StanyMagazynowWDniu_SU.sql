SELECT MIN(t.[IDTowaru]) AS [IDTowaru], t.[Nazwa], t.[KodKreskowy] AS [Kod kreskowy], g.[Nazwa] AS [Grupa], j.[Nazwa] AS [Jednostka],
    CAST(SUM(e.[Ilosc] * m.[Operator]) AS decimal(18,4)) AS [ilość],
    CAST(CASE WHEN SUM(e.[Ilosc] * m.[Operator]) <> 0 THEN SUM(e.[Ilosc] * m.[Operator] * ISNULL(e.[CenaJednostkowa], 0)) / SUM(e.[Ilosc] * m.[Operator]) ELSE 0 END AS decimal(18,4)) AS [Cena jednostkowa],
    CAST(SUM(e.[Ilosc] * m.[Operator] * ISNULL(e.[CenaJednostkowa], 0)) AS decimal(18,2)) AS [Wartość],
    MAX(t.[StanMinimalny]) AS [Stan minimalny], MAX(t.[StanMaksymalny]) AS [Stan maksymalny]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
JOIN [dbo].[UprawnieniaDoMagazynow] u ON u.[IDMagazynu] = m.[IDMagazynu] AND u.[IDUzytkownika] = @IDUzytkownika AND u.[Uprawniony] = 1
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE m.[Data] <= @DataMax AND m.[Operator] <> 0 AND ISNULL(t.[Usluga], 0) = 0 AND [dbo].[OBCutOff](m.[IDRuchuMagazynowego], m.[IDMagazynu], m.[Data], @DataMax) = 0
  AND (m.[IDMagazynu] IN (@MagIDs) OR COALESCE(@MagIDs, NULL) IS NULL)
  AND (@GroupName IS NULL OR g.[Nazwa] = @GroupName)
  AND (ISNULL(@IDJednostkiMiary, 0) = 0 OR t.[IDJednostkiMiary] = @IDJednostkiMiary)
  AND (@IncArchive = 1 OR ISNULL(t.[Archiwalny], 0) = 0)
GROUP BY t.[Nazwa], t.[KodKreskowy], g.[Nazwa], j.[Nazwa]
HAVING SUM(e.[Ilosc] * m.[Operator]) <> 0
   AND (@StanMin = 0 OR SUM(e.[Ilosc] * m.[Operator]) < MAX(ISNULL(t.[StanMinimalny], 0)))
   AND (@StanMax = 0 OR SUM(e.[Ilosc] * m.[Operator]) > MAX(ISNULL(t.[StanMaksymalny], 0)))
