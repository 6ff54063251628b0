-- Base prices of the invoice's lines from the foreign-currency prices (@rate: foreign units per base unit).
UPDATE [dbo].[InvoiceLines] SET [PriceNet] = ROUND(ISNULL([ForeignCurrencyPriceNet], 0) / @rate, @Prec),
    [PriceGross] = ROUND(ISNULL([ForeignCurrencyPriceGross], 0) / @rate, @Prec), [Modified] = GETDATE()
WHERE [IDInvoice] = @DocID
