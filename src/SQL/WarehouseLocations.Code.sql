SELECT [LocationCode] FROM [dbo].[WarehouseLocations] WHERE [IDWarehouseLocation] = @IDWarehouseLocation
