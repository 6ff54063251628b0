DECLARE @ID int;
SELECT TOP 1 @ID = d.[IDWarehouseLocation] FROM [dbo].[WarehouseLocations] d
JOIN [dbo].[WarehouseLocations] s ON s.[IDWarehouseLocation] = @SrcLocID
WHERE d.[IDMagazynu] = @WarehouseID AND d.[LocationCode] = s.[LocationCode];
IF @ID IS NULL
BEGIN
    INSERT INTO [dbo].[WarehouseLocations] ([IDMagazynu], [LocationCode], [LocationName], [Prio], [IsArchive], [SrcLocID])
    SELECT @WarehouseID, s.[LocationCode], s.[LocationName], s.[Prio], 0, s.[IDWarehouseLocation] FROM [dbo].[WarehouseLocations] s WHERE s.[IDWarehouseLocation] = @SrcLocID;
    SET @ID = CAST(SCOPE_IDENTITY() AS int);
END
SELECT @ID
