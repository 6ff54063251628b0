-- Links between deliveries and issues of the warehouse in the period (by the issue's date, or the
-- delivery's), with both documents, prices and values. Each price and value comes beside its document: the window's
-- grid shows a new layout's first eight columns and starts the rest hidden.
SELECT z.[IDZaleznosciPZWZ], pm.[NrDokumentu] AS [Dostawa],
    t.[Nazwa] AS [Towar], CAST(z.[Ilosc] AS decimal(18,4)) AS [Ilość],
    p.[CenaJednostkowa] AS [Cena dostawy], CAST(z.[Ilosc] * ISNULL(p.[CenaJednostkowa], 0) AS decimal(18,2)) AS [Wartość dostawy],
    wm.[NrDokumentu] AS [Wydanie],
    w.[CenaJednostkowa] AS [Cena wydania], CAST(z.[Ilosc] * ISNULL(w.[CenaJednostkowa], 0) AS decimal(18,2)) AS [Wartość wydania],
    pm.[Data] AS [Data dostawy], pk.[Nazwa] AS [Dostawca], wm.[Data] AS [Data wydania], wk.[Nazwa] AS [Odbiorca], t.[KodKreskowy] AS [Kod kreskowy],
    p.[NumerSerii] AS [Numer Serii], p.[DataWaznosci] AS [Data ważności], l.[LocationCode] AS [Lokalizacja]
FROM [dbo].[ZaleznosciPZWZ] z
JOIN [dbo].[ElementRuchuMagazynowego] w ON w.[IDElementuRuchuMagazynowego] = z.[IDElementuWZ]
JOIN [dbo].[RuchMagazynowy] wm ON wm.[IDRuchuMagazynowego] = w.[IDRuchuMagazynowego]
JOIN [dbo].[ElementRuchuMagazynowego] p ON p.[IDElementuRuchuMagazynowego] = z.[IDElementuPZ]
JOIN [dbo].[RuchMagazynowy] pm ON pm.[IDRuchuMagazynowego] = p.[IDRuchuMagazynowego]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = w.[IDTowaru]
LEFT JOIN [dbo].[Kontrahent] wk ON wk.[IDKontrahenta] = wm.[IDKontrahenta]
LEFT JOIN [dbo].[Kontrahent] pk ON pk.[IDKontrahenta] = pm.[IDKontrahenta]
LEFT JOIN [dbo].[WarehouseLocations] l ON l.[IDWarehouseLocation] = p.[IDWarehouseLocation]
WHERE wm.[IDMagazynu] = @MagID
  AND ((@CheckWZDate = 1 AND wm.[Data] >= @DateFrom AND wm.[Data] <= @DateTo) OR (@CheckWZDate = 0 AND pm.[Data] >= @DateFrom AND pm.[Data] <= @DateTo))
  AND (@ItemID IS NULL OR w.[IDTowaru] = @ItemID)
  AND (@AccountID IS NULL OR wm.[IDKontrahenta] = @AccountID OR pm.[IDKontrahenta] = @AccountID)
