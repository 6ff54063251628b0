SELECT [InvoiceDate] FROM [dbo].[Invoices] WHERE [IDInvoice] = @ID
