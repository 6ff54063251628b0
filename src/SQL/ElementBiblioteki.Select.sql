SELECT eb.[IDElementuBiblioteki], t.[IDTowaru], t.[Nazwa], t.[KodKreskowy] AS [Kod kreskowy],
       eb.[Ilosc] AS [Ilość], j.[Nazwa] AS [Jednostka], [dbo].[ItemOnStock](t.[IDTowaru]) AS [Stan],
       ISNULL(eb.[Cena], 0) AS [Cena], eb.[Ilosc] * ISNULL(eb.[Cena], 0) AS [Wartość],
       ISNULL(eb.[CenaZakupu], ISNULL(t.[CenaZakupu], 0)) AS [Cena zakupu],
       eb.[Ilosc] * ISNULL(eb.[CenaZakupu], ISNULL(t.[CenaZakupu], 0)) AS [Wartość zakupu],
       (SELECT STRING_AGG(x.[LocationCode], N', ') FROM (
            SELECT wl.[LocationCode] FROM [dbo].[ElementRuchuMagazynowego] e
            JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
            JOIN [dbo].[WarehouseLocations] wl ON wl.[IDWarehouseLocation] = e.[IDWarehouseLocation]
            WHERE e.[IDTowaru] = t.[IDTowaru] AND [dbo].[OBCutOff](m.[IDRuchuMagazynowego], m.[IDMagazynu], m.[Data], NULL) = 0
            GROUP BY wl.[LocationCode] HAVING SUM(e.[Ilosc] * m.[Operator]) > 0) x) AS [Lokalizacje],
       (SELECT COUNT(*) FROM [dbo].[LibReplacements] r WHERE r.[IDLibraryElement] = eb.[IDElementuBiblioteki]) AS [Zamienniki] @DEDICATED_ElementBiblioteki_ALL_eb 
FROM [dbo].[ElementBiblioteki] eb
JOIN [dbo].[Towar] t ON t.[IDTowaru] = eb.[IDTowaru]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE eb.[IDBiblioteki] = @IDBiblioteki
