SELECT [IDInvoiceStatus], [Name] FROM [dbo].[InvoiceStatus] ORDER BY [Name]
