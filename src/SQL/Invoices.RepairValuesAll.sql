-- Rewrites the stored net, VAT and gross values of every invoice whose stored values differ from what its
-- lines give (the invoices Naprawa.SelectInvoicesWithBadValues lists).
UPDATE [dbo].[Invoices]
SET [NetValue] = [dbo].[InvoiceValue]([IDInvoice], 0),
    [VatValue] = [dbo].[InvoiceVatValue]([IDInvoice], 0),
    [GrossValue] = [dbo].[InvoiceGrossValue]([IDInvoice], 0)
WHERE ([NetValue] IS NOT NULL AND [NetValue] <> [dbo].[InvoiceValue]([IDInvoice], 0))
   OR ([GrossValue] IS NOT NULL AND [GrossValue] <> [dbo].[InvoiceGrossValue]([IDInvoice], 0))
