UPDATE [dbo].[GridSettings] SET [xml] = @Xml
WHERE [key] = @Key AND [userID] = @UserID AND ISNULL([GridType], 0) = @GridType
  AND (([WarehouseID] IS NULL AND @WarehouseID IS NULL) OR [WarehouseID] = @WarehouseID);
IF @@ROWCOUNT = 0
    INSERT INTO [dbo].[GridSettings] ([GridType], [userID], [key], [xml], [WarehouseID])
    VALUES (@GridType, @UserID, @Key, @Xml, @WarehouseID);
