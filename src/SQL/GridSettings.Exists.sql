SELECT CASE WHEN EXISTS (
    SELECT 1 FROM [dbo].[GridSettings]
    WHERE [key] = @Key AND [userID] = @UserID AND ISNULL([GridType], 0) = 0
      AND (([WarehouseID] IS NULL AND @WarehouseID IS NULL) OR [WarehouseID] = @WarehouseID))
THEN 1 ELSE 0 END
