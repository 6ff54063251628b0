SELECT TOP 100 PERCENT [IDDedicatedComboDict], [Wartosc] AS [Wartość], ISNULL([IsDefault], 0) AS [Czy domyślna]
FROM [dbo].[DedicatedComboDict]
WHERE [Table] = @Table AND [ColumnName] = @ColName
ORDER BY [Wartosc]
