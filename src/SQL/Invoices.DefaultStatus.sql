SELECT TOP 1 [IDInvoiceStatus] FROM [dbo].[InvoiceStatus] WHERE ISNULL([IsDefault], 0) = 1 ORDER BY [IDInvoiceStatus]
