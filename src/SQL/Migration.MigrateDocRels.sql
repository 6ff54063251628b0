-- Relations between migrated documents (warehouse documents and orders), with both ends and user document
-- types translated to their IDs in the target database.
INSERT INTO @DstDB.[dbo].[DocumentRelations] ([ID1], [IDType1], [ID2], [IDType2])
SELECT q.[ID1], q.[IDType1], q.[ID2], q.[IDType2]
FROM (
    SELECT t.[IDType1], t.[IDType2],
        COALESCE((SELECT MIN(m.[IDRuchuMagazynowego]) FROM @DstDB.[dbo].[RuchMagazynowy] m WHERE m.[_MIGRATE_REMOTE_ID_] = t.[SrcID1] AND m.[IDRodzajuRuchuMagazynowego] = t.[IDType1]),
                 (SELECT MIN(o.[IDOrder]) FROM @DstDB.[dbo].[Orders] o WHERE o.[_MIGRATE_REMOTE_ID_] = t.[SrcID1] AND o.[IDOrderType] = t.[IDType1])) AS [ID1],
        COALESCE((SELECT MIN(m.[IDRuchuMagazynowego]) FROM @DstDB.[dbo].[RuchMagazynowy] m WHERE m.[_MIGRATE_REMOTE_ID_] = t.[SrcID2] AND m.[IDRodzajuRuchuMagazynowego] = t.[IDType2]),
                 (SELECT MIN(o.[IDOrder]) FROM @DstDB.[dbo].[Orders] o WHERE o.[_MIGRATE_REMOTE_ID_] = t.[SrcID2] AND o.[IDOrderType] = t.[IDType2])) AS [ID2]
    FROM (
        SELECT r.[ID1] AS [SrcID1], r.[ID2] AS [SrcID2],
            ISNULL((SELECT MIN(x.[IDRodzajuRuchuMagazynowego]) FROM @DstDB.[dbo].[RodzajRuchuMagazynowego] x WHERE r.[IDType1] >= 200 AND x.[_MIGRATE_REMOTE_ID_] = r.[IDType1]), r.[IDType1]) AS [IDType1],
            ISNULL((SELECT MIN(x.[IDRodzajuRuchuMagazynowego]) FROM @DstDB.[dbo].[RodzajRuchuMagazynowego] x WHERE r.[IDType2] >= 200 AND x.[_MIGRATE_REMOTE_ID_] = r.[IDType2]), r.[IDType2]) AS [IDType2]
        FROM @SrcDB.[dbo].[DocumentRelations] r
    ) t
) q
WHERE q.[ID1] IS NOT NULL AND q.[ID2] IS NOT NULL
  AND NOT EXISTS (SELECT 1 FROM @DstDB.[dbo].[DocumentRelations] d
                  WHERE d.[ID1] = q.[ID1] AND d.[IDType1] = q.[IDType1] AND d.[ID2] = q.[ID2] AND d.[IDType2] = q.[IDType2]);
