SELECT [IDWarehouseLocation], [LocationCode] AS [Kod lokalizacji], [LocationName] AS [Nazwa], [LocationCode], [LocationName], [Prio] AS [Priorytet]
FROM [dbo].[WarehouseLocations]
WHERE [IDMagazynu] = @IDMagazynu AND ISNULL([IsArchive], 0) = @IsArchive
