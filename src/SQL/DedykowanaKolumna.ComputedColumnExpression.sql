SELECT cc.[definition] FROM sys.computed_columns cc
WHERE cc.[object_id] = OBJECT_ID(N'[dbo].[@Table]') AND cc.[name] = @Column;
