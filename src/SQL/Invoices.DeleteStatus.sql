UPDATE [dbo].[Invoices] SET [InvoiceStatus] = NULL WHERE [InvoiceStatus] = @ID;
DELETE FROM [dbo].[InvoiceStatus] WHERE [IDInvoiceStatus] = @ID
