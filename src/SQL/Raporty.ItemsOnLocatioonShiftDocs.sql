-- Lines of location change documents (ZL) of the warehouse in the period, one row per delivery the goods
-- were taken from: item, quantity, from location (that of the delivery) and to location (that of the
-- target line, the line whose IDRodzic is the line taking the goods out).
SELECT z.[IDZaleznosciPZWZ], e.[IDElementuRuchuMagazynowego], m.[IDRuchuMagazynowego], m.[NrDokumentu] AS [Dokument], m.[Data], t.[Nazwa] AS [Towar], t.[KodKreskowy] AS [Kod kreskowy],
    CAST(z.[Ilosc] AS decimal(18,4)) AS [Ilość], sl.[LocationCode] AS [Z lokalizacji], dl.[LocationCode] AS [Do lokalizacji]
FROM [dbo].[ZaleznosciPZWZ] z
JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = z.[IDElementuWZ]
JOIN [dbo].[ElementRuchuMagazynowego] p ON p.[IDElementuRuchuMagazynowego] = z.[IDElementuPZ]
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
LEFT JOIN [dbo].[ElementRuchuMagazynowego] d ON d.[IDElementuRuchuMagazynowego] = (SELECT MIN(x.[IDElementuRuchuMagazynowego]) FROM [dbo].[ElementRuchuMagazynowego] x
    WHERE x.[IDRodzic] = e.[IDElementuRuchuMagazynowego])
LEFT JOIN [dbo].[WarehouseLocations] sl ON sl.[IDWarehouseLocation] = p.[IDWarehouseLocation]
LEFT JOIN [dbo].[WarehouseLocations] dl ON dl.[IDWarehouseLocation] = d.[IDWarehouseLocation]
WHERE m.[IDRodzajuRuchuMagazynowego] = 27 AND m.[IDMagazynu] = @WarehouseID AND e.[Ilosc] < 0
  AND m.[Data] >= @DateFrom AND m.[Data] <= @DateTo
  AND (@SrcLocID IS NULL OR p.[IDWarehouseLocation] = @SrcLocID)
  AND (@DstLocID IS NULL OR d.[IDWarehouseLocation] = @DstLocID)
  AND (@ItemID IS NULL OR e.[IDTowaru] = @ItemID)
