SELECT DISTINCT [KsefSessionReferenceNumber] FROM [dbo].[Invoices]
WHERE [IDInvoice] IN (@IDs) AND [KsefSessionReferenceNumber] IS NOT NULL AND [IDUPO] IS NULL AND [Upo] IS NULL
