SELECT d.[IDElementuRuchuMagazynowego], t.[Nazwa] AS [Towar], t.[KodKreskowy] AS [Kod kreskowy], d.[Ilosc] AS [Ilość],
       ISNULL(d.[Jednostka], j.[Nazwa]) AS [Jednostka], d.[CenaJednostkowa] AS [Cena jednostkowa], d.[NumerSerii] AS [Numer serii],
       d.[DataWaznosci] AS [Data ważności], l.[LocationCode] AS [Lokalizacja], d.[Uwagi]
FROM [dbo].[PrzesunieciaMM] p
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = p.[IDRuchuMagazynowegoDo]
JOIN [dbo].[ElementRuchuMagazynowego] d ON d.[IDRuchuMagazynowego] = m.[IDRuchuMagazynowego]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = d.[IDTowaru]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
LEFT JOIN [dbo].[WarehouseLocations] l ON l.[IDWarehouseLocation] = d.[IDWarehouseLocation]
WHERE (p.[IDRuchuMagazynowegoZ] = @DocID OR p.[IDRuchuMagazynowegoDo] = @DocID) AND m.[IDMagazynu] = @MagID
