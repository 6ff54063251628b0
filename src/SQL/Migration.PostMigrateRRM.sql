-- Migrated user document types: their parent and related types are translated to the target's IDs.
UPDATE dst SET
    [IDParent] = CASE WHEN src.[IDParent] >= 200 THEN (SELECT MIN(p.[IDRodzajuRuchuMagazynowego]) FROM @DstDB.@Table p WHERE p.[_MIGRATE_REMOTE_ID_] = src.[IDParent]) ELSE src.[IDParent] END,
    [RelatedTypeID] = CASE WHEN src.[RelatedTypeID] >= 200 THEN (SELECT MIN(p.[IDRodzajuRuchuMagazynowego]) FROM @DstDB.@Table p WHERE p.[_MIGRATE_REMOTE_ID_] = src.[RelatedTypeID]) ELSE src.[RelatedTypeID] END,
    [AccountType] = src.[AccountType]
FROM @DstDB.@Table dst
JOIN @SrcDB.@Table src ON src.[IDRodzajuRuchuMagazynowego] = dst.[_MIGRATE_REMOTE_ID_];
