-- Blank physical inventory sheet by location: the warehouse's items per location holding some of them.
SELECT ROW_NUMBER() OVER (ORDER BY l.[LocationCode], t.[Nazwa], t.[IDTowaru]) AS [Nr], t.[IDTowaru], l.[LocationCode] AS [Lokalizacja], t.[Nazwa],
    t.[KodKreskowy] AS [Kod kreskowy], j.[Nazwa] AS [Jednostka], CAST(NULL AS decimal(18,4)) AS [Ilość spisana],
    CAST(SUM(s.[ilosc]) AS decimal(18,4)) AS [Aktualny stan],
    CAST(SUM(s.[ilosc] * ISNULL(s.[CenaJednostkowa], 0)) / NULLIF(SUM(s.[ilosc]), 0) AS decimal(18,4)) AS [Cena jednostkowa],
    CAST(SUM(s.[ilosc] * ISNULL(s.[CenaJednostkowa], 0)) AS decimal(18,2)) AS [Aktualna wartość]
FROM [dbo].[StanySzczegolowo](GETDATE()) s
JOIN [dbo].[Towar] t ON t.[IDTowaru] = s.[IDTowaru]
LEFT JOIN [dbo].[WarehouseLocations] l ON l.[IDWarehouseLocation] = s.[IDWarehouseLocation]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE s.[IDMagazynu] = @MagID AND s.[ilosc] > 0
  AND (@GroupID IS NULL OR @GroupID <= 0 OR t.[IDGrupyTowarow] = @GroupID)
GROUP BY l.[LocationCode], t.[IDTowaru], t.[Nazwa], t.[KodKreskowy], j.[Nazwa]
