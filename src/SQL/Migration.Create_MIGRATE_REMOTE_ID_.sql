-- Adds to a table of the target database the column keeping, for each migrated row, its ID in the source
-- database.
IF COL_LENGTH('@DstDB.@Table', '_MIGRATE_REMOTE_ID_') IS NULL
    ALTER TABLE @DstDB.@Table ADD [_MIGRATE_REMOTE_ID_] int NULL;
