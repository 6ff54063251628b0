-- The invoice's columns, read through the user's JPK field mapping.
SELECT * FROM [dbo].[Invoices] WHERE [IDInvoice] = @InvoiceID
