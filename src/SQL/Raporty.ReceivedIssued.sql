-- Issues of the item in the period (in the warehouse, or all with -1) with the deliveries they took the
-- goods from. Each price and value comes beside its document: the window's grid shows a new layout's first eight
-- columns and starts the rest hidden.
SELECT w.[IDElementuRuchuMagazynowego], wm.[NrDokumentu] AS [Dokument Wydania],
    t.[Nazwa] AS [Towar], CAST(z.[Ilosc] AS decimal(18,4)) AS [Ilość],
    w.[CenaJednostkowa] AS [Cena wydania], CAST(z.[Ilosc] * ISNULL(w.[CenaJednostkowa], 0) AS decimal(18,2)) AS [Wartość wydana],
    pm.[NrDokumentu] AS [Dokument dostawy],
    p.[CenaJednostkowa] AS [Cena dostawy], CAST(z.[Ilosc] * ISNULL(p.[CenaJednostkowa], 0) AS decimal(18,2)) AS [Wartość dostarczona],
    wm.[Data] AS [Data wydania], wk.[Nazwa] AS [Odbiorca], pm.[Data] AS [Data dostawy], pk.[Nazwa] AS [Dostawca]
FROM [dbo].[ZaleznosciPZWZ] z
JOIN [dbo].[ElementRuchuMagazynowego] w ON w.[IDElementuRuchuMagazynowego] = z.[IDElementuWZ]
JOIN [dbo].[RuchMagazynowy] wm ON wm.[IDRuchuMagazynowego] = w.[IDRuchuMagazynowego]
JOIN [dbo].[ElementRuchuMagazynowego] p ON p.[IDElementuRuchuMagazynowego] = z.[IDElementuPZ]
JOIN [dbo].[RuchMagazynowy] pm ON pm.[IDRuchuMagazynowego] = p.[IDRuchuMagazynowego]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = w.[IDTowaru]
LEFT JOIN [dbo].[Kontrahent] wk ON wk.[IDKontrahenta] = wm.[IDKontrahenta]
LEFT JOIN [dbo].[Kontrahent] pk ON pk.[IDKontrahenta] = pm.[IDKontrahenta]
WHERE wm.[Data] >= @DateFrom AND wm.[Data] <= @DateTo
  AND (@ItemID IS NULL OR @ItemID <= 0 OR w.[IDTowaru] = @ItemID)
  AND (@MagID = -1 OR wm.[IDMagazynu] = @MagID)
