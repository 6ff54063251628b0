DELETE FROM [dbo].[WarehouseLocations] WHERE [IDWarehouseLocation] = @IDWarehouseLocation
