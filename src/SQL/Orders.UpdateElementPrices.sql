UPDATE [dbo].[OrderLines] SET [PriceNet] = @PriceNet, [PriceGross] = @PriceGross,
    [ForeignCurrencyPriceNet] = @ForeignCurrencyPriceNet, [ForeignCurrencyPriceGross] = @ForeignCurrencyPriceGross, [Modified] = GETDATE()
WHERE [IDOrderLine] = @ID
