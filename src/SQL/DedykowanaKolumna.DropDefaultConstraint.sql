DECLARE @DfName nvarchar(128), @DfSql nvarchar(max);
SELECT @DfName = d.[name]
FROM sys.default_constraints d
JOIN sys.columns c ON c.[object_id] = d.[parent_object_id] AND c.[column_id] = d.[parent_column_id]
WHERE d.[parent_object_id] = OBJECT_ID(N'[dbo].[@Table]') AND c.[name] = N'@Column';
IF @DfName IS NOT NULL
BEGIN
    SET @DfSql = N'ALTER TABLE [dbo].[@Table] DROP CONSTRAINT ' + QUOTENAME(@DfName);
    EXEC (@DfSql);
END
