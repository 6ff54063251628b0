SELECT TOP 1 [IDWarehouseLocation] FROM [dbo].[WarehouseLocations] WHERE [LocationCode] = @LocationCode AND [IDMagazynu] = @IDMagazynu
