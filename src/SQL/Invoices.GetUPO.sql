SELECT [Upo] FROM [dbo].[Invoices] WHERE [IDInvoice] = @ID
