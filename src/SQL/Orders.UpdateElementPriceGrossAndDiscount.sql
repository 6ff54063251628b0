UPDATE [dbo].[OrderLines] SET [PriceGross] = @PriceGross, [ForeignCurrencyPriceGross] = @ForeignCurrencyPriceGross,
    [Discount] = @Discount, [Modified] = GETDATE()
WHERE [IDOrderLine] = @ID
