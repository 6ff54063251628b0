SELECT TOP 1 [xml] FROM [dbo].[GridSettings]
WHERE [key] = @Key AND [userID] = @UserID AND ISNULL([GridType], 0) = @GridType
  AND (([WarehouseID] IS NULL AND @WarehouseID IS NULL) OR [WarehouseID] = @WarehouseID)
ORDER BY [id] DESC
