-- Items with serial numbers whose deliveries in the warehouse carry a number of serial numbers other than
-- their quantity.
SELECT DISTINCT d.[IDTowaru]
FROM [dbo].[ElementRuchuMagazynowego] d
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = d.[IDRuchuMagazynowego]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = d.[IDTowaru]
WHERE m.[IDMagazynu] = @WarehouseID AND m.[Operator] = 1 AND d.[Ilosc] > 0 AND ISNULL(t.[UseSerialNumbers], 0) = 1
  AND (SELECT COUNT(*) FROM [dbo].[SerialNumbers] s WHERE s.[IDElementuRuchuMagazynowego] = d.[IDElementuRuchuMagazynowego]) <> d.[Ilosc]
