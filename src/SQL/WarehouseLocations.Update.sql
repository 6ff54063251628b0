UPDATE [dbo].[WarehouseLocations] SET [LocationName] = @Name, [Prio] = @Prio WHERE [IDWarehouseLocation] = @ID
