SELECT TOP 1 [IDInvoiceStatus] FROM [dbo].[InvoiceStatus] WHERE [SetUpAction] = @Action ORDER BY [IDInvoiceStatus]
