SELECT TOP 1 [IDInvoice] FROM [dbo].[Invoices]
WHERE [Number] = @DocNr AND (@MagID IS NULL OR [IDWarehouse] = @MagID)
ORDER BY [IDInvoice] DESC
