SELECT TOP 1 l.[PriceNet], l.[PriceGross]
FROM [dbo].[InvoiceLines] l JOIN [dbo].[Invoices] i ON i.[IDInvoice] = l.[IDInvoice]
WHERE l.[IDItem] = @ItemID AND i.[IDInvoiceType] = @Type AND i.[InvoiceDate] <= @Date
ORDER BY i.[InvoiceDate] DESC, i.[IDInvoice] DESC, l.[IDInvoiceLine] DESC
