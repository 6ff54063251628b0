SELECT TOP 1 [IDElementuRuchuMagazynowego] FROM [dbo].[ElementRuchuMagazynowego]
WHERE [IDRuchuMagazynowego] = @DocID AND [IDTowaru] = @ItemID AND [CenaJednostkowa] = @Price
ORDER BY [IDElementuRuchuMagazynowego]
