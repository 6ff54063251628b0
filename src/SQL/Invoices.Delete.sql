-- Removes the invoice with its lines, payment links and relations; an invoice it corrected no longer
-- points at it.
DELETE FROM [dbo].[InvoiceLines] WHERE [IDInvoice] = @IDInvoice;
DELETE FROM [dbo].[PaymentRelations] WHERE [IDInvoice] = @IDInvoice;
UPDATE [dbo].[CashDocuments] SET [IDInvoice] = NULL WHERE [IDInvoice] = @IDInvoice;
UPDATE [dbo].[Invoices] SET [IDCorrection] = NULL WHERE [IDCorrection] = @IDInvoice;
DELETE FROM [dbo].[DocumentRelations]
WHERE ([ID1] = @IDInvoice AND [IDType1] = (SELECT [IDInvoiceType] FROM [dbo].[Invoices] WHERE [IDInvoice] = @IDInvoice))
   OR ([ID2] = @IDInvoice AND [IDType2] = (SELECT [IDInvoiceType] FROM [dbo].[Invoices] WHERE [IDInvoice] = @IDInvoice));
DELETE FROM [dbo].[Invoices] WHERE [IDInvoice] = @IDInvoice
