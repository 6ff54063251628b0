-- Drops the source-ID column from a table of the target database once the migration is over.
IF COL_LENGTH('@DstDB.@Table', '_MIGRATE_REMOTE_ID_') IS NOT NULL
    ALTER TABLE @DstDB.@Table DROP COLUMN [_MIGRATE_REMOTE_ID_];
