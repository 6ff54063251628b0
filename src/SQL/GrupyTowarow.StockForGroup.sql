SELECT ISNULL(SUM([dbo].[ItemOnStock](t.[IDTowaru])), 0)
FROM [dbo].[Towar] t JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
WHERE t.[IDMagazynu] = @WarehouseID AND g.[Nazwa] = @GroupName
