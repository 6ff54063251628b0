SELECT [Number] FROM [dbo].[Invoices] WHERE [IDInvoice] = @IDInvoice
