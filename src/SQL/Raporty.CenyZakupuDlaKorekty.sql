-- Deliveries of the item a correction line can change: what is left of each before the correction and,
-- in [Nowa ilość], what this line now takes from each (the line editor shows what each keeps).
SELECT d.[IDElementuRuchuMagazynowego] AS [ID],
    CAST(ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = d.[IDElementuRuchuMagazynowego] AND z.[IDElementuWZ] = @IDElementuRuchuMagazynowego), 0) AS decimal(18,4)) AS [Nowa ilość],
    CAST(d.[Ilosc] - ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = d.[IDElementuRuchuMagazynowego] AND z.[IDElementuWZ] <> @IDElementuRuchuMagazynowego), 0) AS decimal(18,4)) AS [Ilość],
    CAST(ISNULL(d.[CenaJednostkowa], 0) AS decimal(18,4)) AS [Cena],
    d.[NumerSerii] AS [Numer serii], d.[DataWaznosci] AS [Data ważności],
    l.[LocationCode] AS [Kod lokalizacji], l.[LocationName] AS [Nazwa lokalizacji],
    m.[NrDokumentu] AS [Nr Dokumentu], m.[Data] AS [Data Dokumentu]
FROM [dbo].[ElementRuchuMagazynowego] d
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = d.[IDRuchuMagazynowego]
LEFT JOIN [dbo].[WarehouseLocations] l ON l.[IDWarehouseLocation] = d.[IDWarehouseLocation]
WHERE d.[IDTowaru] = @IDTowaru AND m.[Operator] = 1 AND d.[Ilosc] > 0 AND m.[Data] <= @DataMax AND [dbo].[OBCutOff](m.[IDRuchuMagazynowego], m.[IDMagazynu], m.[Data], @DataMax) = 0
  AND d.[IDRuchuMagazynowego] <> @IDRuchuMagazynowego
  AND (d.[Ilosc] - ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = d.[IDElementuRuchuMagazynowego] AND z.[IDElementuWZ] <> @IDElementuRuchuMagazynowego), 0) > 0 OR ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = d.[IDElementuRuchuMagazynowego] AND z.[IDElementuWZ] = @IDElementuRuchuMagazynowego), 0) > 0)
ORDER BY m.[Data], d.[IDElementuRuchuMagazynowego]
