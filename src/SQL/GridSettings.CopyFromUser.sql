-- Replaces the target user's grid layouts with copies of the source user's.
DELETE FROM [dbo].[GridSettings] WHERE [userID] = @DstUserID;
INSERT INTO [dbo].[GridSettings] ([GridType], [userID], [key], [xml], [name], [WarehouseID])
SELECT [GridType], @DstUserID, [key], [xml], [name], [WarehouseID]
FROM [dbo].[GridSettings]
WHERE [userID] = @SrcUserID;
