-- Foreign-currency prices of the invoice's lines from the base prices (@rate: foreign units per base unit).
UPDATE [dbo].[InvoiceLines] SET [ForeignCurrencyPriceNet] = ROUND(ISNULL([PriceNet], 0) * @rate, @Prec),
    [ForeignCurrencyPriceGross] = ROUND(ISNULL([PriceGross], 0) * @rate, @Prec), [Modified] = GETDATE()
WHERE [IDInvoice] = @DocID
