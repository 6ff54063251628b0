SELECT i.[IDInvoice] FROM [dbo].[Invoices] i
WHERE i.[AdvanceID] = (SELECT s.[AdvanceID] FROM [dbo].[Invoices] s WHERE s.[IDInvoice] = @IDInvoice) AND i.[IDInvoiceType] IN (22, 23)
  AND i.[IDInvoice] < @IDInvoice
ORDER BY i.[IDInvoice]
