SELECT e.[IDElementuRuchuMagazynowego], e.[IDRuchuMagazynowego], e.[IDTowaru], t.[Nazwa] AS [Nazwa], t.[KodKreskowy] AS [Kod kreskowy],
       CAST(-e.[Ilosc] AS decimal(18,4)) AS [Ilość], j.[Nazwa] AS [Jednostka], CAST(e.[CenaJednostkowa] AS decimal(18,4)) AS [Cena],
       CAST(-e.[Ilosc] * e.[CenaJednostkowa] AS decimal(18,2)) AS [Wartość], e.[NumerSerii] AS [Numer Serii], e.[DataWaznosci] AS [Data ważności],
       e.[Uwagi] AS [Uwagi], wl.[LocationCode] AS [Kod lokalizacji]
FROM [dbo].[ElementRuchuMagazynowego] e
LEFT JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
LEFT JOIN [dbo].[WarehouseLocations] wl ON wl.[IDWarehouseLocation] = e.[IDWarehouseLocation]
WHERE e.[IDRuchuMagazynowego] = @RuchMagazynowy AND e.[Ilosc] < 0
