UPDATE [dbo].[OrderLines] SET [ForeignCurrencyPriceNet] = ROUND(ISNULL([PriceNet], 0) * @rate, 4),
    [ForeignCurrencyPriceGross] = ROUND(ISNULL([PriceGross], 0) * @rate, 4)
WHERE [IDOrder] = @DocID AND [IDItem] IS NOT NULL
