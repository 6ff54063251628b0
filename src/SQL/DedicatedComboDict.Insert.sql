IF @Def = 1
    UPDATE [dbo].[DedicatedComboDict] SET [IsDefault] = 0 WHERE [Table] = @Table AND [ColumnName] = @ColName;
INSERT INTO [dbo].[DedicatedComboDict] ([Table], [ColumnName], [Wartosc], [IsDefault]) VALUES (@Table, @ColName, @Val, @Def);
