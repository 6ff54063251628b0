SELECT TOP 1 [IDOrderLine] FROM [dbo].[OrderLines]
WHERE [IDOrder] = @OrderID AND [IDItem] = @ItemID
  AND ISNULL([IDVat], -1) = @VatID AND ISNULL([Discount], 0) = @Discount
  AND ((@ForeignCurrency = 0 AND ISNULL([PriceNet], 0) = @PriceNet AND ISNULL([PriceGross], 0) = @PriceGross)
    OR (@ForeignCurrency = 1 AND ISNULL([ForeignCurrencyPriceNet], 0) = @PriceNet AND ISNULL([ForeignCurrencyPriceGross], 0) = @PriceGross))
ORDER BY [DisplayIndex], [IDOrderLine]
