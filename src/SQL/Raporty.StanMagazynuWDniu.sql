SELECT t.[IDTowaru], t.[Nazwa], t.[KodKreskowy] AS [Kod kreskowy], g.[Nazwa] AS [Grupa], j.[Nazwa] AS [Jednostka],
    CAST(s.[ilosc] AS decimal(18,4)) AS [Stan],
    CAST(CASE WHEN s.[ilosc] <> 0 THEN s.[wartosc] / s.[ilosc] ELSE 0 END AS decimal(18,4)) AS [Cena jednostkowa],
    CAST(s.[wartosc] AS decimal(18,2)) AS [Wartość],
    t.[CenaSprzedazy] AS [Domyślna cena sprzedaży],
    CAST(s.[ilosc] * ISNULL(t.[CenaSprzedazy], 0) AS decimal(18,2)) AS [Domyślna wartość sprzedaży],
    STUFF((SELECT DISTINCT N', ' + l.[LocationCode]
           FROM [dbo].[ElementRuchuMagazynowego] e
           JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
           JOIN [dbo].[WarehouseLocations] l ON l.[IDWarehouseLocation] = e.[IDWarehouseLocation]
           WHERE e.[IDTowaru] = t.[IDTowaru] AND m.[IDMagazynu] = @IDMagazynu AND m.[Data] <= @DataMax AND m.[Operator] = 1
             AND e.[Ilosc] - ISNULL(e.[Wydano], 0) > 0 AND [dbo].[OBCutOff](m.[IDRuchuMagazynowego], m.[IDMagazynu], m.[Data], @DataMax) = 0
           FOR XML PATH('')), 1, 2, N'') AS [Lokalizacje]
FROM [dbo].[StanyWDniu](@DataMax) s
JOIN [dbo].[Towar] t ON t.[IDTowaru] = s.[IDTowaru]
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE s.[IDMagazynu] = @IDMagazynu
  AND (ISNULL(@IDGrupyTowarow, 0) = 0 OR t.[IDGrupyTowarow] = @IDGrupyTowarow)
  AND (ISNULL(@IDJednostkiMiary, 0) = 0 OR t.[IDJednostkiMiary] = @IDJednostkiMiary)
