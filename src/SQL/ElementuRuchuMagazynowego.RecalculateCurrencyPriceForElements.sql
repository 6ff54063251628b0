UPDATE [dbo].[ElementRuchuMagazynowego]
SET [CurrencyPrice] = CASE WHEN @BaseToForeign = 1 THEN ROUND([CenaJednostkowa] * @rate, 4) ELSE [CurrencyPrice] END,
    [CenaJednostkowa] = CASE WHEN @BaseToForeign = 1 THEN [CenaJednostkowa] ELSE CASE WHEN @rate = 0 THEN 0 ELSE ROUND(ISNULL([CurrencyPrice], 0) / @rate, 4) END END
WHERE [IDRuchuMagazynowego] = @DocID
