DELETE FROM [dbo].[InvoiceLines] WHERE [IDInvoiceLine] = @ID
