-- Migrated warehouse documents: creation and modification times are copied and the warehouses of
-- transfers translated to the target's IDs.
UPDATE dst SET
    [Utworzono] = src.[Utworzono],
    [Zmodyfikowano] = src.[Zmodyfikowano],
    [IDMagazynuZ] = (SELECT MIN(w.[IDMagazynu]) FROM @DstDB.[dbo].[Magazyn] w WHERE w.[_MIGRATE_REMOTE_ID_] = src.[IDMagazynuZ]),
    [IDMagazynuDo] = (SELECT MIN(w.[IDMagazynu]) FROM @DstDB.[dbo].[Magazyn] w WHERE w.[_MIGRATE_REMOTE_ID_] = src.[IDMagazynuDo])
FROM @DstDB.@Table dst
JOIN @SrcDB.@Table src ON src.[IDRuchuMagazynowego] = dst.[_MIGRATE_REMOTE_ID_];
