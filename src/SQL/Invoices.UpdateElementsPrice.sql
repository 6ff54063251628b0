-- Sets the price of the listed lines; the other price follows from the line's VAT rate.
UPDATE l SET l.[@PriceNetColumnName] = CASE WHEN @IsNet = 1 THEN @Price ELSE ROUND(@Price * 100 / (100 + ISNULL(v.[Rate], 0)), 2) END,
    l.[@PriceGrossColumnName] = CASE WHEN @IsNet = 1 THEN ROUND(@Price * (100 + ISNULL(v.[Rate], 0)) / 100, 2) ELSE @Price END,
    l.[Modified] = GETDATE()
FROM [dbo].[InvoiceLines] l LEFT JOIN [dbo].[VatRates] v ON v.[IDVatRate] = l.[IDVat]
WHERE l.[IDInvoiceLine] IN (@ElementsIDs)
