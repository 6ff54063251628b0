-- Lines of location change documents (ZL) of the warehouse in the period: item, quantity, from and to
-- location (the line taking the goods out carries the source, its pair the target).
SELECT e.[IDElementuRuchuMagazynowego], m.[IDRuchuMagazynowego], m.[NrDokumentu] AS [Dokument], m.[Data], t.[Nazwa] AS [Towar], t.[KodKreskowy] AS [Kod kreskowy],
    CAST(ABS(e.[Ilosc]) AS decimal(18,4)) AS [Ilość], sl.[LocationCode] AS [Z lokalizacji], dl.[LocationCode] AS [Do lokalizacji]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
LEFT JOIN [dbo].[ElementRuchuMagazynowego] d ON d.[IDElementuRuchuMagazynowego] = (SELECT MIN(x.[IDElementuRuchuMagazynowego]) FROM [dbo].[ElementRuchuMagazynowego] x
    WHERE x.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego] AND x.[IDTowaru] = e.[IDTowaru] AND x.[Ilosc] > 0 AND x.[IDElementuRuchuMagazynowego] > e.[IDElementuRuchuMagazynowego])
LEFT JOIN [dbo].[WarehouseLocations] sl ON sl.[IDWarehouseLocation] = e.[IDWarehouseLocation]
LEFT JOIN [dbo].[WarehouseLocations] dl ON dl.[IDWarehouseLocation] = d.[IDWarehouseLocation]
WHERE m.[IDRodzajuRuchuMagazynowego] = 27 AND m.[IDMagazynu] = @WarehouseID AND e.[Ilosc] < 0
  AND m.[Data] >= @DateFrom AND m.[Data] <= @DateTo
  AND (@SrcLocID IS NULL OR e.[IDWarehouseLocation] = @SrcLocID)
  AND (@DstLocID IS NULL OR d.[IDWarehouseLocation] = @DstLocID)
  AND (@ItemID IS NULL OR e.[IDTowaru] = @ItemID)
