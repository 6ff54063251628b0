SELECT COUNT(*) FROM [dbo].[InvoiceLines] WHERE [IDInvoice] = @IDInvoice
