-- A line of the invoice with the same item, prices, VAT and discount, to add the quantity to.
SELECT TOP 1 [IDInvoiceLine] FROM [dbo].[InvoiceLines]
WHERE [IDInvoice] = @InvoiceID AND [IDItem] = @ItemID AND ISNULL([IDVat], -1) = ISNULL(@VatID, -1) AND ISNULL([Discount], 0) = ISNULL(@Discount, 0)
  AND ((@ForeignCurrency = 0 AND [PriceNet] = @PriceNet AND [PriceGross] = @PriceGross)
    OR (@ForeignCurrency = 1 AND [ForeignCurrencyPriceNet] = @PriceNet AND [ForeignCurrencyPriceGross] = @PriceGross))
ORDER BY [IDInvoiceLine]
