UPDATE [dbo].[Invoices] SET [InvoiceStatus] = NULL WHERE [InvoiceStatus] = (SELECT [Name] FROM [dbo].[InvoiceStatus] WHERE [IDInvoiceStatus] = @ID);
DELETE FROM [dbo].[InvoiceStatus] WHERE [IDInvoiceStatus] = @ID
