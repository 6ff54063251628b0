SELECT TOP 1 [IDElementuRuchuMagazynowego] FROM [dbo].[ElementRuchuMagazynowego]
WHERE [IDRuchuMagazynowego] = @DocID AND [IDTowaru] = @ItemID AND [Ilosc] = @Amount AND ROUND([CenaJednostkowa], @PricePrec) = ROUND(@Price, @PricePrec)
ORDER BY [IDElementuRuchuMagazynowego]
