-- Links between deliveries and issues of the warehouse in the period (by the issue's date, or the
-- delivery's), with both documents, prices and values.
SELECT z.[IDZaleznosciPZWZ], pm.[NrDokumentu] AS [Dostawa], pm.[Data] AS [Data dostawy], pk.[Nazwa] AS [Dostawca],
    wm.[NrDokumentu] AS [Wydanie], wm.[Data] AS [Data wydania], wk.[Nazwa] AS [Odbiorca],
    t.[Nazwa] AS [Towar], t.[KodKreskowy] AS [Kod kreskowy], CAST(z.[Ilosc] AS decimal(18,4)) AS [Ilość],
    p.[NumerSerii] AS [Numer Serii], p.[DataWaznosci] AS [Data ważności], l.[LocationCode] AS [Lokalizacja],
    p.[CenaJednostkowa] AS [Cena dostawy], CAST(z.[Ilosc] * ISNULL(p.[CenaJednostkowa], 0) AS decimal(18,2)) AS [Wartość dostawy],
    w.[CenaJednostkowa] AS [Cena wydania], CAST(z.[Ilosc] * ISNULL(w.[CenaJednostkowa], 0) AS decimal(18,2)) AS [Wartość wydania]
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
