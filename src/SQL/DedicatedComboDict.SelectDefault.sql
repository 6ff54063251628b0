SELECT TOP 1 [Wartosc] FROM [dbo].[DedicatedComboDict]
WHERE [Table] = @Table AND [ColumnName] = @ColName AND [IsDefault] = 1
ORDER BY [IDDedicatedComboDict];
