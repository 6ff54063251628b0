SELECT TOP 1 [InvoiceDate] FROM [dbo].[Invoices] WHERE [AdvanceID] = @AdvanceID AND [IDInvoiceType] = 22 ORDER BY [InvoiceDate] DESC, [IDInvoice] DESC
