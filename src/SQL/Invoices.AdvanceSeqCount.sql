SELECT COUNT(*) FROM [dbo].[Invoices] WHERE [AdvanceID] = @AdvanceID AND [IDInvoiceType] IN (22, 23)
