-- Sum over the lines used to tell whether the invoice's lines changed.
SELECT CAST(ISNULL(SUM(ISNULL([Quantity], 0) * 3 + ISNULL([PriceNet], 0) * 5 + ISNULL([PriceGross], 0) * 7 + ISNULL([IDVat], 0) * 11 + ISNULL([IDItem], 0) * 13
    + ISNULL([Discount], 0) * 17 + ISNULL([ForeignCurrencyPriceNet], 0) * 19 + ISNULL([ForeignCurrencyPriceGross], 0) * 23), 0) + COUNT(*) AS decimal(18,4))
FROM [dbo].[InvoiceLines] WHERE [IDInvoice] = @DocID
