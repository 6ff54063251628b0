UPDATE [dbo].[InvoiceLines] SET [IDVat] = @VatID, [Modified] = GETDATE()
WHERE [IDInvoice] = @InvoiceID AND [IDInvoiceLine] IN (@ElementsIDs)
