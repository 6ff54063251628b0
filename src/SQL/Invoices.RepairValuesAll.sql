-- Sets the stored net and gross value of every invoice whose stored values differ from what its lines give.
UPDATE i SET [NetValue] = [dbo].[InvoiceValue](i.[IDInvoice], 0), [GrossValue] = [dbo].[InvoiceGrossValue](i.[IDInvoice], 0)
FROM [dbo].[Invoices] i
WHERE (i.[NetValue] IS NOT NULL AND i.[NetValue] <> [dbo].[InvoiceValue](i.[IDInvoice], 0))
   OR (i.[GrossValue] IS NOT NULL AND i.[GrossValue] <> [dbo].[InvoiceGrossValue](i.[IDInvoice], 0))
