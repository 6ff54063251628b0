SELECT TOP 1 [IDInvoice] FROM [dbo].[Invoices]
WHERE [Number] = @DocNr AND (@MagID IS NULL OR [IDWarehouse] = @MagID) AND [IDInvoiceType] IN (@Types)
ORDER BY [IDInvoice] DESC
