SELECT TOP 1 [IDInvoice] FROM [dbo].[Invoices] WHERE [AdvanceID] = @AdvanceID AND [IDInvoiceType] IN (22, 23) ORDER BY [IDInvoice] DESC
