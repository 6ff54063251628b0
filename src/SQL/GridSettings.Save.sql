-- DynamicGrid layout of the user for the key (and warehouse, NULL = shared).
UPDATE [dbo].[GridSettings] SET [xml] = @Xml
WHERE [key] = @Key AND [userID] = @UserID AND ISNULL([GridType], 0) = 0
  AND (([WarehouseID] IS NULL AND @WarehouseID IS NULL) OR [WarehouseID] = @WarehouseID);
IF @@ROWCOUNT = 0
    INSERT INTO [dbo].[GridSettings] ([GridType], [userID], [key], [xml], [WarehouseID])
    VALUES (0, @UserID, @Key, @Xml, @WarehouseID);
