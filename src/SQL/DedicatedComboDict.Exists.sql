SELECT COUNT(*) FROM [dbo].[DedicatedComboDict]
WHERE [Table] = @Table AND [ColumnName] = @ColName AND [Wartosc] = @Val AND [IDDedicatedComboDict] <> @IgnoreID;
