SELECT m.[IDRuchuMagazynowego] AS [ID], m.[NrDokumentu] AS [Number], m.[Data] AS [Date]
FROM [dbo].[RuchMagazynowy] m
WHERE m.[IDRodzajuRuchuMagazynowego] = @DocType AND m.[IDMagazynu] = @WarehouseID
  AND m.[Data] >= @DateFrom AND m.[Data] < DATEADD(day, 1, @DateTo)
ORDER BY m.[Data], m.[IDRuchuMagazynowego]
