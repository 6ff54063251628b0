UPDATE [dbo].[OrderLines] SET [PriceNet] = ROUND(ISNULL([ForeignCurrencyPriceNet], 0) / @rate, 4),
    [PriceGross] = ROUND(ISNULL([ForeignCurrencyPriceGross], 0) / @rate, 4)
WHERE [IDOrder] = @DocID AND [IDItem] IS NOT NULL
