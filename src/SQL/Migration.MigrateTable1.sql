-- Copies a table's rows from the source database (IDs from @IdStartFrom on, rows not already there by the
-- unique columns), keeping each row's source ID in _MIGRATE_REMOTE_ID_ and turning its foreign keys into
-- the IDs the referenced rows got in the target database.
INSERT INTO @DstDB.@Table ([_MIGRATE_REMOTE_ID_], @Columns_Insert)
SELECT @SrcDB.@Table.@ID @Columns_Select @ForeignKeys_Select
FROM @SrcDB.@Table @ForeignKeyJoins
WHERE @SrcDB.@Table.@ID >= @IdStartFrom @UniqueColumnsClause @AdditionalWhereClause
GROUP BY @SrcDB.@Table.@ID @Columns_Select;
