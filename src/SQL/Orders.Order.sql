SELECT o.*, k.[Nazwa] AS [AccountName]
FROM [dbo].[Orders] o
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = o.[IDAccount]
WHERE o.[IDOrder] = @ID
