SELECT TOP 1 [IDInvoice] FROM [dbo].[Invoices] WHERE [IDInvoiceType] = @DocType ORDER BY [IDInvoice] DESC
