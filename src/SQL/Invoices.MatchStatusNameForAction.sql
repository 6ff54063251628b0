SELECT TOP 1 [Name] FROM [dbo].[InvoiceStatus] WHERE [SetUpAction] = @Action ORDER BY [IDInvoiceStatus]
