-- Migrated document lines: creation and modification times are copied.
UPDATE dst SET
    [Utworzono] = src.[Utworzono],
    [Zmodyfikowano] = src.[Zmodyfikowano]
FROM @DstDB.@Table dst
JOIN @SrcDB.@Table src ON src.[IDElementuRuchuMagazynowego] = dst.[_MIGRATE_REMOTE_ID_];
