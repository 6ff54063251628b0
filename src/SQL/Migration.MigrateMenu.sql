-- Menu entries: the source's entries are matched to the target's by name and variable; entries the target
-- lacks (dedicated reports and the like) are added under their parent's counterpart.
UPDATE dst SET [_MIGRATE_REMOTE_ID_] = src.[IDMenu]
FROM @DstDB.[dbo].[Menu] dst
JOIN @SrcDB.[dbo].[Menu] src ON src.[Nazwa] = dst.[Nazwa] AND ISNULL(src.[Zmienna], N'') = ISNULL(dst.[Zmienna], N'')
WHERE dst.[_MIGRATE_REMOTE_ID_] IS NULL;
INSERT INTO @DstDB.[dbo].[Menu] ([_MIGRATE_REMOTE_ID_], [IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc], [Dedykowana])
SELECT src.[IDMenu], NULL, src.[Nazwa], src.[Klasa], src.[Zmienna], src.[WartoscTrue], src.[WartoscFalse], src.[Warunek], src.[Widocznosc], src.[Dedykowana]
FROM @SrcDB.[dbo].[Menu] src
WHERE NOT EXISTS (SELECT 1 FROM @DstDB.[dbo].[Menu] d WHERE d.[_MIGRATE_REMOTE_ID_] = src.[IDMenu]);
UPDATE dst SET [IDRodzica] = (SELECT p.[IDMenu] FROM @DstDB.[dbo].[Menu] p WHERE p.[_MIGRATE_REMOTE_ID_] = src.[IDRodzica])
FROM @DstDB.[dbo].[Menu] dst
JOIN @SrcDB.[dbo].[Menu] src ON src.[IDMenu] = dst.[_MIGRATE_REMOTE_ID_]
WHERE dst.[IDRodzica] IS NULL AND src.[IDRodzica] IS NOT NULL;
