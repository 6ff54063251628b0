SELECT [IDWarehouse] FROM [dbo].[Invoices] WHERE [IDInvoice] = @IDInvoice
