-- Rows of the source not copied because the target already has them (same unique columns) are matched to
-- those rows, so their references are translated too.
UPDATE dst SET [_MIGRATE_REMOTE_ID_] = src.@ID
FROM @DstDB.@Table dst
JOIN @SrcDB.@Table src ON @UNIQUE_COLS
WHERE dst.[_MIGRATE_REMOTE_ID_] IS NULL;
