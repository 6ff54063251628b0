SELECT TOP 1 [IDInvoice] FROM [dbo].[Invoices] WHERE [AdvanceID] = @AdvanceID AND [IDInvoiceType] = 23 ORDER BY [IDInvoice] DESC
