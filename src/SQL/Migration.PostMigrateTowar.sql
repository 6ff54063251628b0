-- Migrated items: serial number use, picture, price calculation flag and location are copied, the
-- location translated to the target's ID.
UPDATE dst SET
    [UseSerialNumbers] = src.[UseSerialNumbers],
    [Zdjecie] = src.[Zdjecie],
    [BlockProductPriceCalculation] = src.[BlockProductPriceCalculation],
    [IDWarehouseLocation] = (SELECT MIN(l.[IDWarehouseLocation]) FROM @DstDB.[dbo].[WarehouseLocations] l WHERE l.[_MIGRATE_REMOTE_ID_] = src.[IDWarehouseLocation])
FROM @DstDB.@Table dst
JOIN @SrcDB.@Table src ON src.[IDTowaru] = dst.[_MIGRATE_REMOTE_ID_];
