SELECT al.[IDAssemblyLine] AS [IDElementuRuchuMagazynowego], al.[IDItem] AS [IDTowaru], t.[Nazwa] AS [Nazwa], t.[KodKreskowy] AS [Kod kreskowy],
       CAST(al.[Quantity] AS decimal(18,4)) AS [Ilość], j.[Nazwa] AS [Jednostka], CAST(al.[Price] AS decimal(18,4)) AS [Cena],
       CAST(al.[Quantity] * al.[Price] AS decimal(18,2)) AS [Wartość], al.[Series] AS [Numer Serii], al.[ExpiryDate] AS [Data ważności],
       al.[Remarks] AS [Uwagi], wl.[LocationCode] AS [Kod lokalizacji]
FROM [dbo].[AssemblyLines] al
LEFT JOIN [dbo].[Towar] t ON t.[IDTowaru] = al.[IDItem]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
LEFT JOIN [dbo].[WarehouseLocations] wl ON wl.[IDWarehouseLocation] = al.[IDWarehouseLocation]
WHERE al.[IDAssembly] = @ID
