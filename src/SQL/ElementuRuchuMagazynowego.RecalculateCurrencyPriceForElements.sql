UPDATE [dbo].[ElementRuchuMagazynowego]
SET [CurrencyPrice] = CASE WHEN @BaseToForeign = 1 THEN CASE WHEN @rate = 0 THEN 0 ELSE ROUND([CenaJednostkowa] / @rate, 4) END ELSE [CurrencyPrice] END,
    [CenaJednostkowa] = CASE WHEN @BaseToForeign = 1 THEN [CenaJednostkowa] ELSE ROUND(ISNULL([CurrencyPrice], 0) * @rate, 4) END
WHERE [IDRuchuMagazynowego] = @DocID
