-- Items with serial numbers whose stock in the warehouse differs from the count of their serial numbers
-- on stock.
SELECT t.[IDTowaru]
FROM [dbo].[Towar] t
WHERE ISNULL(t.[UseSerialNumbers], 0) = 1
  AND [dbo].[IloscTowaru](t.[IDTowaru], NULL, NULL, @WarehouseID)
      <> ISNULL((SELECT SUM(s.[Cnt]) FROM [dbo].[SNStock](GETDATE()) s WHERE s.[IDTowaru] = t.[IDTowaru] AND s.[IDMagazynu] = @WarehouseID AND s.[Cnt] > 0), 0)
